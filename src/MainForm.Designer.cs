using System.ComponentModel;
using System.Windows.Forms;

namespace UpperMonitor
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label labelPort;
        private ComboBox cboPort;
        private Label labelBaudRate;
        private Button btnPortSwitch;
        private ComboBox cboBaudRate;
        private Button btnBeeoOFF;
        private Button btnBeepON;
        private Panel pnlSPSet;
        private DataGridView dgvCountList;
        private Panel pnlStatus;
        private Button btnQuery;
        private TextBox txtBxCurrency;
        private TextBox txtBxStateMsg;
        private Button btnClear;
        private DataGridViewTextBoxColumn Denomination;
        private DataGridViewTextBoxColumn Quanty;
        private DataGridViewTextBoxColumn Amount;
        private TextBox tbxSN;
        private TextBox TimeTbx;
        private CheckBox pdfCheckBox;
        private Button PrintBtn;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.labelPort = new System.Windows.Forms.Label();
            this.cboPort = new System.Windows.Forms.ComboBox();
            this.labelBaudRate = new System.Windows.Forms.Label();
            this.btnPortSwitch = new System.Windows.Forms.Button();
            this.cboBaudRate = new System.Windows.Forms.ComboBox();
            this.btnBeeoOFF = new System.Windows.Forms.Button();
            this.btnBeepON = new System.Windows.Forms.Button();
            this.pnlSPSet = new System.Windows.Forms.Panel();
            this.PrintBtn = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.dgvCountList = new System.Windows.Forms.DataGridView();
            this.Denomination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quanty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.pdfCheckBox = new System.Windows.Forms.CheckBox();
            this.TimeTbx = new System.Windows.Forms.TextBox();
            this.txtBxCurrency = new System.Windows.Forms.TextBox();
            this.txtBxStateMsg = new System.Windows.Forms.TextBox();
            this.tbxSN = new System.Windows.Forms.TextBox();
            this.pnlSPSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCountList)).BeginInit();
            this.pnlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(3, 8);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 12);
            this.labelPort.TabIndex = 1;
            this.labelPort.Text = "Port";
            // 
            // cboPort
            // 
            this.cboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPort.FormattingEnabled = true;
            this.cboPort.Location = new System.Drawing.Point(38, 5);
            this.cboPort.Name = "cboPort";
            this.cboPort.Size = new System.Drawing.Size(55, 20);
            this.cboPort.TabIndex = 2;
            this.cboPort.Click += new System.EventHandler(this.cboPort_Click);
            // 
            // labelBaudRate
            // 
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(99, 8);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(59, 12);
            this.labelBaudRate.TabIndex = 3;
            this.labelBaudRate.Text = "Baud Rate";
            // 
            // btnPortSwitch
            // 
            this.btnPortSwitch.Location = new System.Drawing.Point(237, 2);
            this.btnPortSwitch.Name = "btnPortSwitch";
            this.btnPortSwitch.Size = new System.Drawing.Size(46, 23);
            this.btnPortSwitch.TabIndex = 5;
            this.btnPortSwitch.Text = "Open";
            this.btnPortSwitch.UseVisualStyleBackColor = true;
            this.btnPortSwitch.Click += new System.EventHandler(this.btnPortSwitch_Click);
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate.FormattingEnabled = true;
            this.cboBaudRate.Location = new System.Drawing.Point(164, 5);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(67, 20);
            this.cboBaudRate.TabIndex = 4;
            // 
            // btnBeeoOFF
            // 
            this.btnBeeoOFF.Location = new System.Drawing.Point(128, 14);
            this.btnBeeoOFF.Name = "btnBeeoOFF";
            this.btnBeeoOFF.Size = new System.Drawing.Size(72, 23);
            this.btnBeeoOFF.TabIndex = 4;
            this.btnBeeoOFF.Text = "OFF";
            this.btnBeeoOFF.UseVisualStyleBackColor = true;
            // 
            // btnBeepON
            // 
            this.btnBeepON.Location = new System.Drawing.Point(33, 14);
            this.btnBeepON.Name = "btnBeepON";
            this.btnBeepON.Size = new System.Drawing.Size(72, 23);
            this.btnBeepON.TabIndex = 5;
            this.btnBeepON.Text = "ON";
            this.btnBeepON.UseVisualStyleBackColor = true;
            // 
            // pnlSPSet
            // 
            this.pnlSPSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSPSet.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pnlSPSet.Controls.Add(this.PrintBtn);
            this.pnlSPSet.Controls.Add(this.btnClear);
            this.pnlSPSet.Controls.Add(this.btnQuery);
            this.pnlSPSet.Controls.Add(this.btnPortSwitch);
            this.pnlSPSet.Controls.Add(this.cboPort);
            this.pnlSPSet.Controls.Add(this.cboBaudRate);
            this.pnlSPSet.Controls.Add(this.labelPort);
            this.pnlSPSet.Controls.Add(this.labelBaudRate);
            this.pnlSPSet.Location = new System.Drawing.Point(-1, 1);
            this.pnlSPSet.Name = "pnlSPSet";
            this.pnlSPSet.Size = new System.Drawing.Size(459, 29);
            this.pnlSPSet.TabIndex = 11;
            // 
            // PrintBtn
            // 
            this.PrintBtn.Location = new System.Drawing.Point(387, 2);
            this.PrintBtn.Name = "PrintBtn";
            this.PrintBtn.Size = new System.Drawing.Size(45, 23);
            this.PrintBtn.TabIndex = 16;
            this.PrintBtn.Text = "Print";
            this.PrintBtn.UseVisualStyleBackColor = true;
            this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(336, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(45, 23);
            this.btnClear.TabIndex = 15;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(289, 2);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(41, 23);
            this.btnQuery.TabIndex = 14;
            this.btnQuery.Text = "Next";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvCountList
            // 
            this.dgvCountList.AllowUserToAddRows = false;
            this.dgvCountList.AllowUserToResizeColumns = false;
            this.dgvCountList.AllowUserToResizeRows = false;
            this.dgvCountList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCountList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(200)))), ((int)(((byte)(169)))));
            this.dgvCountList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCountList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Denomination,
            this.Quanty,
            this.Amount});
            this.dgvCountList.Location = new System.Drawing.Point(-1, 31);
            this.dgvCountList.Name = "dgvCountList";
            this.dgvCountList.RowHeadersVisible = false;
            this.dgvCountList.RowTemplate.Height = 23;
            this.dgvCountList.Size = new System.Drawing.Size(455, 299);
            this.dgvCountList.TabIndex = 12;
            this.dgvCountList.Validated += new System.EventHandler(this.dgvCountList_Validated);
            // 
            // Denomination
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Denomination.DefaultCellStyle = dataGridViewCellStyle1;
            this.Denomination.HeaderText = "Denomination";
            this.Denomination.Name = "Denomination";
            this.Denomination.ReadOnly = true;
            this.Denomination.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Denomination.Width = 150;
            // 
            // Quanty
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Quanty.DefaultCellStyle = dataGridViewCellStyle2;
            this.Quanty.HeaderText = "Quantity";
            this.Quanty.Name = "Quanty";
            this.Quanty.ReadOnly = true;
            this.Quanty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Quanty.Width = 150;
            // 
            // Amount
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Amount.DefaultCellStyle = dataGridViewCellStyle3;
            this.Amount.HeaderText = "Amount";
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            this.Amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Amount.Width = 150;
            // 
            // pnlStatus
            // 
            this.pnlStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStatus.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pnlStatus.Controls.Add(this.pdfCheckBox);
            this.pnlStatus.Controls.Add(this.TimeTbx);
            this.pnlStatus.Controls.Add(this.txtBxCurrency);
            this.pnlStatus.Controls.Add(this.txtBxStateMsg);
            this.pnlStatus.Location = new System.Drawing.Point(-1, 557);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(457, 27);
            this.pnlStatus.TabIndex = 13;
            // 
            // pdfCheckBox
            // 
            this.pdfCheckBox.AutoSize = true;
            this.pdfCheckBox.Checked = true;
            this.pdfCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pdfCheckBox.Location = new System.Drawing.Point(402, 6);
            this.pdfCheckBox.Name = "pdfCheckBox";
            this.pdfCheckBox.Size = new System.Drawing.Size(42, 16);
            this.pdfCheckBox.TabIndex = 16;
            this.pdfCheckBox.Text = "PDF";
            this.pdfCheckBox.UseVisualStyleBackColor = true;
            this.pdfCheckBox.CheckedChanged += new System.EventHandler(this.pdfCheckBox_CheckedChanged);
            // 
            // TimeTbx
            // 
            this.TimeTbx.Location = new System.Drawing.Point(270, 4);
            this.TimeTbx.Name = "TimeTbx";
            this.TimeTbx.ReadOnly = true;
            this.TimeTbx.Size = new System.Drawing.Size(126, 21);
            this.TimeTbx.TabIndex = 15;
            // 
            // txtBxCurrency
            // 
            this.txtBxCurrency.Location = new System.Drawing.Point(85, 4);
            this.txtBxCurrency.Name = "txtBxCurrency";
            this.txtBxCurrency.ReadOnly = true;
            this.txtBxCurrency.Size = new System.Drawing.Size(181, 21);
            this.txtBxCurrency.TabIndex = 1;
            // 
            // txtBxStateMsg
            // 
            this.txtBxStateMsg.Location = new System.Drawing.Point(5, 4);
            this.txtBxStateMsg.Name = "txtBxStateMsg";
            this.txtBxStateMsg.ReadOnly = true;
            this.txtBxStateMsg.Size = new System.Drawing.Size(76, 21);
            this.txtBxStateMsg.TabIndex = 0;
            // 
            // tbxSN
            // 
            this.tbxSN.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(200)))), ((int)(((byte)(169)))));
            this.tbxSN.Location = new System.Drawing.Point(4, 336);
            this.tbxSN.Multiline = true;
            this.tbxSN.Name = "tbxSN";
            this.tbxSN.ReadOnly = true;
            this.tbxSN.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxSN.Size = new System.Drawing.Size(444, 219);
            this.tbxSN.TabIndex = 14;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(200)))), ((int)(((byte)(169)))));
            this.ClientSize = new System.Drawing.Size(454, 585);
            this.Controls.Add(this.tbxSN);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.dgvCountList);
            this.Controls.Add(this.pnlSPSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(460, 39);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Currency List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.pnlSPSet.ResumeLayout(false);
            this.pnlSPSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCountList)).EndInit();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
