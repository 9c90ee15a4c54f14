/*
 * Shows a banknote counter's results on a Windows form and drives its serial link through
 * background threads. One thread keeps feeding received bytes to the serial port object. Another
 * sends a currency-list request and waits for the result. A 20 ms loop watches shared static
 * status fields and refresh flags, then redraws the grid, the serial-number box and the date-range
 * summary on the UI thread through Invoke. Button handlers mostly change shared state, such as the
 * selected currency index, and raise a flag for that loop to act on. Report files whose names are
 * held in static fields can be printed on demand.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace UpperMonitor
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Starts true to match the PDF check box, which starts checked; the check box handler
        /// flips it on every change so the two stay in step.
        /// </summary>
        public static bool IsNeedToSavePDF = true;
        /// <summary>
        /// Last request status written to the status box, so the refresh loop rewrites that text
        /// only when the status changes.
        /// </summary>
        private static CommState previousStatus = CommState.NoState;

        public MySerialPort serialPort;
        private enum communicateProcessIndex
        {
            None, GetCurrencyList
        }
        public Thread spBuffProcessThread;
        public Thread communicateThread;
        public Thread dgvCountListRefreshThread;
        public static string DetailListPdfName = null;
        public static string SnListPdfName = null;

        public MainForm()
        {
            InitializeComponent();
            serialPort = new MySerialPort(this);
            // Both threads are only created here; MainForm_Load starts them once the window handle
            // that their Invoke calls need exists, and IsBackground keeps them from holding the
            // process open.
            dgvCountListRefreshThread = new Thread(dgvCountListRefreshThreadProcess); dgvCountListRefreshThread.IsBackground = true;
            spBuffProcessThread = new Thread(spBuffHandle); spBuffProcessThread.IsBackground = true;
        }

        /// <summary>
        /// Runs forever on a background thread, one pass about every 20 ms. Each pass checks the
        /// shared status and refresh flags and marshals any UI work to the UI thread with Invoke,
        /// which blocks this thread until the work is done. Each flag is cleared only after its
        /// redraw, so each request is handled once.
        /// </summary>
        private void dgvCountListRefreshThreadProcess()
        {
            string message = null;

            while (true)
            {
                if (CommStateIndex.GetCurrencyList != CommState.NoState)
                {
                    this.Invoke(new System.EventHandler(delegate
                    {
                        // NoState never gets here because of the check above, so the switch only
                        // has to map the three finished states to text.
                        if (previousStatus != CommStateIndex.GetCurrencyList)
                        {
                            switch (CommStateIndex.GetCurrencyList)
                            {
                                case (CommState.Succeed):
                                    message = "Success";
                                    break;
                                case (CommState.Failed):
                                    message = "Fail";
                                    break;
                                case (CommState.Timeout):
                                    message = "Time Out";
                                    break;
                            }
                            txtBxStateMsg.Text = message;
                            previousStatus = CommStateIndex.GetCurrencyList;
                        }

                    }));
                }

                // The grid redraws only once the currency list request has succeeded; until then a
                // raised DgvCountList flag simply stays set.
                if (CommStateIndex.GetCurrencyList == CommState.Succeed)
                {                    
                    if (FormRefreshEnable.DgvCountList == true)
                    {
                        this.Invoke(new System.EventHandler(delegate
                        {
                            TimeTbx.Text = Time.tim;
                            dgvCountListRefresh();
                            FormRefreshEnable.DgvCountList = false;
                        }));
                    }
                }
                if (FormRefreshEnable.SNBox == true)
                {
                    this.Invoke(new System.EventHandler(delegate
                    {
                        // The whole list is rebuilt each time rather than appended. The caret is
                        // then moved to the end and scrolled there so the newest entry is visible.
                        string tbstring = "NO. \tDeno \tSN\r\n";
                        for (int i = 0; i < SNDisplyaList.Tab.Count; i++)
                        {
                            tbstring += $"{i + 1}\t{SNDisplyaList.Tab[i].deno}\t{SNDisplyaList.Tab[i].SN}\r\n";
                        }
                        tbxSN.Text = tbstring;
                        tbxSN.Focus();
                        tbxSN.Select(tbxSN.TextLength, 0);
                        tbxSN.ScrollToCaret();
                        FormRefreshEnable.SNBox = false;
                    }));
                }
                if (CommStateIndex.GetRangeData == CommState.Succeed)
                {                    
                    if (FormRefreshEnable.RangeData == true)
                    {
                        this.Invoke(new System.EventHandler(delegate
                        {

                            // The range summary takes over the window: the grid, the currency line
                            // and the time are cleared, and the serial-number box is reused for
                            // the summary text.
                            dgvCountListClear();
                            txtBxCurrency.Clear();
                            TimeTbx.Clear();
                            tbxSN.Text = "";
                            string m = $"Start:{RangeData.StartDate}\r\nEnd:  {RangeData.EndDate}\r\nCurrency:{CurrencyInfo.code}\r\n";
                            m += "Date      \tCount \tValue\r\n";
                            for (int i = 0; i < RangeData.Data.Count; i++)
                            {
                                m += $"{RangeData.Data[i].time}\t{RangeData.Data[i].totalCount}\t{RangeData.Data[i].totalValue}\r\n";
                            }
                            tbxSN.Text = m;
                            tbxSN.Focus();
                            tbxSN.Select(tbxSN.TextLength, 0);
                            tbxSN.ScrollToCaret();
                            // Saving runs only after the summary is shown, inside the same
                            // UI-thread delegate, and before the flag is cleared.
                            RangeData.Save();
                            FormRefreshEnable.RangeData = false;
                        }));
                    }
                }

                // DelayCnt is counted down by the sleep length on each pass, so it falls by 20
                // every 20 ms and stops at zero; for example 50 becomes 30, then 10, then 0.
                int reduceValue = 20;
                if (MultiCurrencyList.DelayCnt > reduceValue)
                {
                    MultiCurrencyList.DelayCnt -= reduceValue;
                }
                else
                {
                    MultiCurrencyList.DelayCnt = 0;
                }
                Thread.Sleep(reduceValue);

            }
        }

        /// <summary>
        /// Pairs with mainFormComm, which re-enables this same panel when a request ends.
        /// </summary>
        public void FormEnable(bool enable)
        {
            pnlSPSet.Enabled = enable;

        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            spBuffProcessThread.Start();
            dgvCountListRefreshThread.Start();
            // Row 11 becomes the Total row, which dgvCountListClear and dgvCountListRefresh always
            // relabel and rewrite.
            dgvCountList.Rows.Add(12);
            dgvCountList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCountList.ClearSelection();

            // Odd rows 1, 3, 5, 7, 9 and 11 are shaded gray; row 11 is recolored blue just after.
            for (ushort i = 1; i < 12; i++)
            {
                if ((i % 2) != 0)
                {
                    dgvCountList.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                }
            }

            dgvCountList.Rows[11].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
            dgvCountList.Rows[11].Cells[0].Value = "Total:";

            // btnPortSwitch_Click parses the selected text as an int, so only these two rates can
            // be chosen from the drop-down list.
            cboBaudRate.Items.Add("115200");
            cboBaudRate.Items.Add("9600");
        }


        /// <summary>
        /// Runs the request on its own background thread because mainFormComm blocks, polling for
        /// about 2.2 seconds at most.
        /// </summary>
        private void communicateThreadStart(communicateProcessIndex index)
        {
            communicateThread = new Thread(communicateThreadProcess);
            communicateThread.IsBackground = true;
            communicateThread.Start(index);


        }
        private void communicateThreadProcess(object index)
        {
            if ((communicateProcessIndex)index == communicateProcessIndex.GetCurrencyList)
            {
                // Sends the currency list command and checks every 100 ms whether another thread
                // has set CommStateIndex.GetCurrencyList to a finished state.
                mainFormComm(ref CommStateIndex.GetCurrencyList, 100, 20, CmdArr.GetCurrencyList, MsgSet.GetCurrencyList);
            }
        }
        private void dgvCountListClear()
        {
            // Blanks every cell in every row, the Total row included, so its label has to be
            // restored afterwards.
            for (ushort i = 0; i < dgvCountList.Columns.Count; i++)
            {
                for (ushort j = 0; j < dgvCountList.Rows.Count; j++)
                {
                    dgvCountList.Rows[j].Cells[i].Value = "";
                }
            }
            dgvCountList.Rows[11].Cells[0].Value = "Total:";
        }
        /// <summary>
        /// Shows the currency at DisplayRefreshIndex. Each row gets a denomination, its count and
        /// their product, for example 50 × 3 = 150. The Total row gets the sum of the counts and
        /// the sum of the amounts. When there are no currencies, only the cleared grid is shown.
        /// </summary>
        private void dgvCountListRefresh()
        {
            uint totalSum = 0;
            double totalValue = 0;
            double value = 0;
            dgvCountListClear();
            if ((MultiCurrencyList.SubCurrencyList.Count - 1) >= 0)
            {
                int currencyIndex = MultiCurrencyList.DisplayRefreshIndex;
                if (currencyIndex >= MultiCurrencyList.SubCurrencyList.Count)
                    currencyIndex = 0;
                CurrencyList list = MultiCurrencyList.SubCurrencyList[currencyIndex];
                // Stops at whichever is shorter, the grid rows or the currency's entries.
                for (ushort i = 0; (i < dgvCountList.Rows.Count) && (i < list.List.Count()); i++)
                {
                    value = list.List[i].Deno * list.List[i].Cnt;
                    dgvCountList.Rows[i].Cells[0].Value = list.List[i].Deno;
                    dgvCountList.Rows[i].Cells[1].Value = list.List[i].Cnt;
                    dgvCountList.Rows[i].Cells[2].Value = value;
                    totalValue += value;
                    totalSum += list.List[i].Cnt;
                }
                dgvCountList.Rows[11].Cells[0].Value = "Total:";
                dgvCountList.Rows[11].Cells[1].Value = totalSum;
                dgvCountList.Rows[11].Cells[2].Value = totalValue;
                // The status line joins the currency code, the ADD flag shown as ON or OFF, and
                // the mode text.
                txtBxCurrency.Text = "Currency:" + list.CurrencyCode;
                txtBxCurrency.Text += ("; ADD:" + (list.Add == true ? "ON" : "OFF"));
                txtBxCurrency.Text += ("; " + list.Mode);
            }


        }
        /// <summary>
        /// Hands buffered serial data to the port object every 5 ms for as long as the process
        /// runs.
        /// </summary>
        private void spBuffHandle()
        {
            while (true)
            {
                serialPort.SPBuffProcess();
                Thread.Sleep(5);
            }
        }
        internal string byteToString(byte[] data)
        {
            string str = null;
            for (ushort i = 0; i < data.Length; i++)
                str += (" " + string.Format("{0:X2}", data[i]));

            return str;
        }

        /// <summary>
        /// Sends one command, then sleeps sleepTime ms between checks of the ref status, which only
        /// another thread can change. The wait ends on Failed or Succeed. Otherwise it sets Timeout
        /// once cnt exceeds sleepCnt; with 100 and 20 that happens after the 22nd sleep, about 2.2
        /// s. The port panel is re-enabled on the UI thread in every case.
        /// </summary>
        private CommState mainFormComm(ref CommState state, ushort sleepTime, ushort sleepCnt, byte[] cmdArr, string[] msg)
        {
            // Reset before sending so that a status left over from an earlier request cannot end
            // this wait at once.
            state = CommState.NoState;
            serialPort.SendDataInAgreementFormat(cmdArr);

            ushort cnt = 0;
            while (true)
            {
                Thread.Sleep(sleepTime);
                if (state == CommState.Failed || state == CommState.Succeed)
                    break;
                if (cnt > sleepCnt)
                {

                    state = CommState.Timeout;
                    break;
                }
                cnt++;
            }
            this.Invoke(new System.EventHandler(delegate
            {
                pnlSPSet.Enabled = true;
            }));

            // Any state other than the three finished ones is reported as Failed.
            if (state == CommState.Succeed)
                return CommState.Succeed;
            else if (state == CommState.Failed)
                return CommState.Failed;
            else if (state == CommState.Timeout)
                return CommState.Timeout;
            else
                return CommState.Failed;
        }

        private void cboPort_Click(object sender, System.EventArgs e)
        {
            // The port list is rebuilt on every click so that newly attached ports appear.
            cboPort.Items.Clear();
            cboPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
        }

        private void btnPortSwitch_Click(object sender, System.EventArgs e)
        {
            if (serialPort.IsOpen == true)
            {
                try
                {
                    serialPort.Close();
                }
                catch (System.Exception ex)
                {
                    this.Invoke(new System.EventHandler(delegate
                    {
                        System.Windows.Forms.MessageBox.Show("Failed to close the serial port:" + ex.Message);
                    }));

                }
            }
            else
            {
                try
                {
                    // int.Parse throws when no baud rate is selected, and the catch shows that as
                    // an open failure.
                    serialPort.Open(cboPort.Text, int.Parse(cboBaudRate.Text));
                    FormEnable(false);
                    communicateThreadStart(communicateProcessIndex.GetCurrencyList);
                }
                catch (System.Exception ex)
                {
                    this.Invoke(new System.EventHandler(delegate
                    {
                        System.Windows.Forms.MessageBox.Show("Failed to open the serial port:" + ex.Message);
                    }));

                }
            }
            //操作完成之后，要判断串口是否已经开启
            if (serialPort.IsOpen == true)
            {
                //目前状态为已连接
                cboPort.Enabled = false;
                cboBaudRate.Enabled = false;
                btnPortSwitch.Text = "Close";
            }
            else
            {
                //目前状态未连接
                cboPort.Enabled = true;
                cboBaudRate.Enabled = true;
                btnPortSwitch.Text = "Open";
            }
        }


        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            // Cycles through the currencies and wraps to the first; with three currencies the
            // index goes 0, 1, 2, 0. The refresh loop redraws the grid on its next pass.
            if ((MultiCurrencyList.DisplayRefreshIndex + 1) < MultiCurrencyList.SubCurrencyList.Count)
                MultiCurrencyList.DisplayRefreshIndex++;
            else
                MultiCurrencyList.DisplayRefreshIndex = 0;

            FormRefreshEnable.DgvCountList = true;


        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            MultiCurrencyList.Clear();
            this.Invoke(new System.EventHandler(delegate
            {
                dgvCountListClear();
                tbxSN.Text = "";

            }));

        }

        private void dgvCountList_Validated(object sender, System.EventArgs e)
        {
            this.Invoke(new System.EventHandler(delegate
            {
                dgvCountList.ClearSelection();
            }));
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the log and closes CountData, then Environment.Exit ends the process at once,
            // background threads included.
            System.GC.Collect();
            GlobalObject.Log.Stop();
            CountData.Close();
            System.Environment.Exit(0);
        }

        private void btnDisplaySN_Click(object sender, System.EventArgs e)
        {

        }

        private void pdfCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Flips the field instead of reading Checked, so the field and the check box must
            // start in the same state.
            IsNeedToSavePDF = !IsNeedToSavePDF;
        }

        private void PrintBtn_Click(object sender, System.EventArgs e)
        {
            // One document object loads and prints each report whose name is set: the detail list
            // first, then the serial-number list. Null or blank names are skipped.
            using (var document = new Spire.Pdf.PdfDocument())
            {
                if (!string.IsNullOrWhiteSpace(DetailListPdfName))
                {
                    document.LoadFromFile(DetailListPdfName);
                    document.Print();
                    document.Close();
                }
                if (!string.IsNullOrWhiteSpace(SnListPdfName))
                {
                    document.LoadFromFile(SnListPdfName);
                    document.Print();
                    document.Close();
                }
            }

        }
    }
}
