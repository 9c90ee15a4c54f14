/*
 * Exports counting results to files in a dated Data folder under the program's startup folder.
 * Save writes the per-currency lists from MultiCurrencyList.SubCurrencyList and the serial numbers
 * in SNList.Tab into an Excel workbook through one shared Excel instance. SaveAsPDF writes the
 * same data as A4 tables with iTextSharp. Save keeps the last folder, the last file name and the
 * next SN row in static fields, so a call in append mode reopens the same workbook and continues
 * the SN sheet below earlier rows. A call in new mode starts a new file and resets that row. Close
 * quits the shared Excel instance, which is otherwise replaced only after a failed Save.
 */
using Microsoft.Office.Interop.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;

using System;
using System.IO;
using System.Windows.Forms;

namespace UpperMonitor
{
    public static class CountData
    {
        /// <summary>
        /// One Excel process is shared by every Save call; it is created on first use of the class
        /// and replaced in Save's catch block.
        /// </summary>
        private static Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
        /// <summary>
        /// File name of the workbook last created by Save; append mode reopens it while it still
        /// exists in prePathName.
        /// </summary>
        private static string preFileName = "";
        /// <summary>
        /// Folder of that workbook; append mode keeps it as long as it exists, even if the current
        /// date now gives a different dated folder.
        /// </summary>
        private static string prePathName = "";
        /// <summary>
        /// Row where the next serial-number entry goes on the SN sheet; below 2 means the title
        /// rows are not yet written in the current workbook.
        /// </summary>
        private static UInt32 snRowStart = 0;

        public static void Close()
        {
            app.Quit();
        }

        /// <summary>
        /// 保存数据到excel，
        /// </summary>
        /// <param name="SaveMode">append mode or new create mode</param>
        /// <param name="sc">indicate write List to excel and write SN to excel
        ///  bit0 =1 --> write List
        ///  bit1 = 1 --> write SN
        /// </param>
        public static void Save(bool SaveMode, byte sc)
        {
            // Missing.Value fills the optional COM arguments of Workbooks.Open and Workbooks.Add.
            object MissObj = System.Reflection.Missing.Value;
            UInt32 cnt = 0;
            double amt = 0;
            double amt1 = 0;

            // Names the current stage so the error message in the catch block shows where the
            // failure happened.
            string step = "";
            app.Visible = false;
            try
            {
                //create data path

                step = "create path";
                // A folder is computed when not appending, or when the remembered folder is empty
                // or no longer exists.
                if (!SaveMode ||
                    ((prePathName == null) || (prePathName == "")||(!Directory.Exists(prePathName))))
                {
                    string dataPth = System.Windows.Forms.Application.StartupPath;

                    // A startup path without a trailing backslash gets one before Data\ and the
                    // yyyyMMdd folder name are appended.
                    if (dataPth.Substring(dataPth.Length - 1, 1) != "\\")
                    {
                        dataPth += "\\";
                    }
                    dataPth += "Data\\" + DateTime.Now.ToString("yyyyMMdd");

                    if (!Directory.Exists(dataPth))
                    {
                        Directory.CreateDirectory(dataPth);
                    }

                    prePathName = dataPth;
                }
                   
                step = "create file";
                //create data file name
                Workbook mybook = null;
                // Appending needs a remembered name and an existing file; the workbook is opened
                // with ReadOnly false so the later Save writes back into it.
                if ((SaveMode)&&(preFileName != null)&&(preFileName!="")&&(File.Exists(prePathName+"\\"+preFileName)))
                {
                    mybook  = app.Application.Workbooks.Open(prePathName + "\\" + preFileName, MissObj, false, MissObj, MissObj, MissObj, MissObj, MissObj, MissObj, true, MissObj, MissObj, MissObj, MissObj, MissObj);
                }
                else
                {
                    // A new workbook restarts the SN rows so the SN title is written again; the
                    // file name is the current time down to milliseconds.
                    snRowStart = 0;
                    preFileName = DateTime.Now.ToString("HHmmss_fff") + ".xls";

                    mybook = app.Workbooks.Add(MissObj);
                    // SaveAs right away puts the file on disk, so a later append call finds it
                    // through File.Exists.
                    mybook.SaveAs(prePathName + "\\" + preFileName);

                    // Ensures one sheet per currency plus one for SN: with 3 currencies and a
                    // 1-sheet workbook, the loop runs for i = 1, 2, 3 and adds three sheets,
                    // giving 4.
                    if (MultiCurrencyList.SubCurrencyList.Count + 1 > mybook.Sheets.Count)
                    {
                        for (int i = mybook.Sheets.Count; i < MultiCurrencyList.SubCurrencyList.Count + 1; i++)
                        {
                            mybook.Sheets.Add();
                        }   
                    }


                    // Each sheet gets a name starting with "Sheet"; the lookups below treat such
                    // names as free sheets that can be claimed.
                    for (int i = 1; i <= mybook.Sheets.Count; i++)
                    {
                        ((Worksheet)mybook.Sheets[i]).Name = "Sheet-DT-" + i;
                    }
                    mybook.Save();
                }

                /////////////////////////////////////////////////////////////////
                ///
                ///           write List order
                ///
                ///////////////////////////////////////////////////////////////
                step = "write list data";
                // Bit 0 of sc selects the currency list output; both bits may be set, and then the
                // lists are written before the SN sheet.
                if ((sc & 0x01)==0x01)
                {
                    for(ushort j=0;j<MultiCurrencyList.SubCurrencyList.Count;j++)
                    {
                        // When the first sheet already carries this currency's LIST name it is
                        // reused without searching.
                        Worksheet mysheet =(Worksheet)mybook.Sheets[1]; //new retrieve min sheet

                        bool found = false;
                        if (mysheet.Name != ("LIST-" + MultiCurrencyList.SubCurrencyList[j].CurrencyCode))
                        {
                            // Otherwise the first sheet in order that has this currency's name or
                            // still starts with "Sheet" is taken, whichever comes first; if none
                            // matches, a sheet is added and Sheets[1] is used.
                            for (int i = 1; i <= mybook.Sheets.Count; i++)
                            {
                                if (((Worksheet)mybook.Sheets[i]).Name == ("LIST-" + MultiCurrencyList.SubCurrencyList[j].CurrencyCode))
                                {
                                    mysheet = (Worksheet)mybook.Sheets[i];
                                    found = true;
                                    break;
                                }
                                else if (((Worksheet)mybook.Sheets[i]).Name.StartsWith("Sheet"))
                                {
                                    mysheet = (Worksheet)mybook.Sheets[i];
                                    found = true;
                                    break;
                                }
                            }
                            if (found == false)
                            {
                                mybook.Sheets.Add();
                                mysheet = (Worksheet)mybook.Sheets[1];
                            }
                            // Renaming claims the sheet, so later currencies and the SN lookup no
                            // longer see it as free.
                            mysheet.Name = "LIST-" + MultiCurrencyList.SubCurrencyList[j].CurrencyCode;
                        }
                        CurrencyList orgCurrencylist = MultiCurrencyList.SubCurrencyList[j];

                        //clear data
                        step = "write list data-clear data";
                        // Blanks A1:F30 so shorter rewrites in append mode do not keep old values;
                        // rows past 30 or columns past F are left untouched.
                        for (ushort i = 1; i <= 30; i++)
                        {
                            for (ushort k = 1; k <= 6; k++)
                            {
                                mysheet.Cells[i, k] = "";
                            }
                        }

                        //write header data
                        mysheet.Cells[1, 1] = "Currency";
                        mysheet.Cells[1, 2] = orgCurrencylist.CurrencyCode;
                        mysheet.Cells[2, 1] = "ADD";
                        mysheet.Cells[2, 2] = (orgCurrencylist.Add) ? "ON" : "OFF";
                        mysheet.Cells[3, 1] = "MODE";
                        mysheet.Cells[3, 2] = orgCurrencylist.Mode;
                        mysheet.Cells[4, 1] = "DENO";
                        mysheet.Cells[4, 2] = "QTY";
                        mysheet.Cells[4, 3] = "AMT";


                        //write list data
                        cnt = 0;
                        amt = 0;
                        step = "write list data-write";
                        int n;
                        for (n = 0; n < orgCurrencylist.List.Count; n++)
                        {
                            // Amount is denomination times count: Deno 20 with Cnt 5 gives 100.
                            // Entries start at row 5, under the four header rows.
                            amt1 = orgCurrencylist.List[n].Deno * orgCurrencylist.List[n].Cnt;
                            mysheet.Cells[n + 5, 1] = orgCurrencylist.List[n].Deno.ToString();
                            mysheet.Cells[n + 5, 2] = orgCurrencylist.List[n].Cnt.ToString();
                            mysheet.Cells[n + 5, 3] = amt1.ToString();
                            cnt += orgCurrencylist.List[n].Cnt;
                            amt += amt1;
                        }

                        // After the loop n equals List.Count, so the total row sits directly under
                        // the last entry; an empty list puts it on row 5 with 0 and 0.
                        mysheet.Cells[n + 5, 1] = "Total:";
                        mysheet.Cells[n + 5, 2] = cnt.ToString();
                        mysheet.Cells[n + 5, 3] = amt.ToString();
                    }
                }
                /////////////////////////////////////////////////////////////////
                ///
                ///           write SN order
                ///
                //////////////////////////////////////////////////////////////////
                step = "write SN data";
                // Bit 1 of sc selects the serial-number output.
                if ((sc & 0x02) == 0x02)
                {

                    step = "write SN data-worksheet refrence";
                    // Same lookup as for the list sheets: reuse the "SN" sheet or claim the first
                    // free "Sheet" one, adding a sheet if neither exists.
                    Worksheet mysheet = (Worksheet)mybook.Sheets[1];

                    if (mysheet.Name != "SN")
                    {
                        bool found = false;
                        for (int i = 1; i <= mybook.Sheets.Count; i++)
                        {
                            if (((Worksheet)mybook.Sheets[i]).Name == "SN")
                            {
                                mysheet = (Worksheet)mybook.Sheets[i];
                                found = true;
                                break;
                            }
                            else if (((Worksheet)mybook.Sheets[i]).Name.StartsWith("Sheet"))    //利用default sheet 使用
                            {
                                mysheet = (Worksheet)mybook.Sheets[i];
                                found = true;
                                break;
                            }
                        }
                        if (found == false)
                        {
                            mybook.Sheets.Add();
                            mysheet = (Worksheet)mybook.Sheets[1];
                        }
                    }


                    step = "write SN data-write title";
                    //change name
                    mysheet.Name = "SN";
                    // Text format "@" on every cell keeps serial numbers as typed text instead of
                    // letting Excel turn them into numbers.
                    mysheet.Cells.NumberFormatLocal = "@";

                    // The title is written only on the first SN write into this workbook;
                    // snRowStart then becomes 3, under the two title rows.
                    if(snRowStart<2)
                    {
                        //write title
                        mysheet.Cells[1, 1] = "Currency";
                        mysheet.Cells[1, 2] = CurrencyInfo.code;
                        mysheet.Cells[2, 1] = "NO.";
                        mysheet.Cells[2, 2] = "DENO";
                        mysheet.Cells[2, 3] = "SN";
                        snRowStart = 3;
                    }



                    step = "write SN data-write";
                    //write data from offset 3 position
                    int n;
                    // Each call appends all of SNList.Tab below earlier rows, and NO. is the row
                    // minus 2: a first call with 4 entries fills rows 3–6 numbered 1–4 and leaves
                    // snRowStart at 7, so the next append numbers from 5.
                    for (n = 0; n < SNList.Tab.Count; n++)
                    {
                        mysheet.Cells[n + snRowStart, 1] = (snRowStart + n - 2).ToString();
                        mysheet.Cells[n + snRowStart, 2] = SNList.Tab[n].deno.ToString();
                        mysheet.Cells[n + snRowStart, 3] = SNList.Tab[n].SN;
                    }
                    snRowStart += (UInt32)n;



                }
                /////////////////////////////////////////////////////////
                ///
                ///           save data into file
                ///
                /////////////////////////////////////////////////////////
                mybook.Save();

                // Turning alerts off suppresses Excel's prompts while all workbooks of the shared
                // instance are closed.
                app.DisplayAlerts = false;
                app.Workbooks.Close();
            }
            catch (Exception e)
            {
                // The message is the exception text followed by the stage; the Excel instance is
                // then quit and replaced so the next call gets a new process, while the remembered
                // file and SN row stay as they were.
                MessageBox.Show(e.Message+step);
                GC.Collect();
                app.Workbooks.Close();
                app.Quit();
                app = new Microsoft.Office.Interop.Excel.Application();
            }

        }

        /// <summary>
        /// Writes either the currency detail report or the SN report, depending on isNeedSaveSn;
        /// the path of the written file comes back in the matching out parameter and the other is
        /// set to "". On an exception both are "" and a message box shows the error.
        /// </summary>
        public static void SaveAsPDF(bool isNeedSaveSn, out String detailFileName, out String snListFileName)
        {
            try
            {
                ///load font.ttf file
                iTextSharp.text.Font font = new iTextSharp.text.Font(BaseFont.CreateFont(System.Windows.Forms.Application.StartupPath + "\\font.ttf", BaseFont.IDENTITY_H, BaseFont.EMBEDDED), 11f);

                if (!isNeedSaveSn)
                {
                    //create data path
                    string pdfPath = System.Windows.Forms.Application.StartupPath + "\\Data\\" + DateTime.Now.ToString("yyyyMMdd");
                    if (!Directory.Exists(pdfPath))
                    {
                        Directory.CreateDirectory(pdfPath);
                    }

                    //create data file name
                    string pdfFileName = pdfPath + "\\" + DateTime.Now.ToString("HHmmss_fff") + ".pdf";
                    detailFileName = pdfFileName;
                    snListFileName = "";

                    Document doc = new Document(PageSize.A4);
                    using FileStream pdfStream = new FileStream(pdfFileName, FileMode.Create);
                    PdfWriter pdfWrite = PdfWriter.GetInstance(doc, pdfStream);

                    doc.Open();

                    foreach (CurrencyList currencyList in MultiCurrencyList.SubCurrencyList)
                    {
                        // Three columns with relative widths 10:10:20, so the third takes half the
                        // width; cells fill row by row, so each three AddCell calls make one row,
                        // and header rows pad the third cell with a blank.
                        PdfPTable table = new PdfPTable(new[] { 10f, 10f,20f });
                        //write header
                        table.AddCell(new PdfPCell(new Phrase("Currency", font)));
                        table.AddCell(new PdfPCell(new Phrase(currencyList.CurrencyCode, font)));
                        table.AddCell(new PdfPCell(new Phrase(" ")));
                        table.AddCell(new PdfPCell(new Phrase("ADD", font)));
                        table.AddCell(new PdfPCell(new Phrase((currencyList.Add)? "ON" : "OFF", font)));
                        table.AddCell(new PdfPCell(new Phrase(" ")));
                        table.AddCell(new PdfPCell(new Phrase("MODE", font)));
                        table.AddCell(new PdfPCell(new Phrase(currencyList.Mode, font)));
                        table.AddCell(new PdfPCell(new Phrase(" ", font)));

                        //write header name
                        table.AddCell(new PdfPCell(new Phrase("DENO", font)));
                        table.AddCell(new PdfPCell(new Phrase("QTY", font)));
                        table.AddCell(new PdfPCell(new Phrase("AMT", font)));
                        double totalValue = 0;
                        UInt32 totalCount = 0;
                        //write list data
                        foreach (CurrencyCnt cnt in currencyList.List)
                        {
                            // Same per-entry amount and running totals as the Excel list output.
                            double dat = cnt.Deno * cnt.Cnt;

                            totalValue += dat;
                            totalCount += cnt.Cnt;

                            table.AddCell(new PdfPCell(new Phrase(cnt.Deno.ToString(), font)));
                            table.AddCell(new PdfPCell(new Phrase(cnt.Cnt.ToString(), font)));
                            table.AddCell(new PdfPCell(new Phrase(dat.ToString(), font)));

                        }
                        table.AddCell(new PdfPCell(new Phrase("TOTAL", font)));
                        table.AddCell(new PdfPCell(new Phrase(totalCount.ToString(), font)));
                        table.AddCell(new PdfPCell(new Phrase(totalValue.ToString(), font)));


                        doc.Add(table);
                        // A blank paragraph separates one currency's table from the next.
                        doc.Add(new Paragraph(" ", font));
                    }

                    // Closing the document finishes the PDF content before the using statement
                    // disposes the stream.
                    doc.Close();
                    pdfWrite.Close();
                }
                else
                {
                    //create data path
                    string pdfPath = System.Windows.Forms.Application.StartupPath + "\\Data\\" + DateTime.Now.ToString("yyyyMMdd");
                    if (!Directory.Exists(pdfPath))
                    {
                        Directory.CreateDirectory(pdfPath);
                    }

                    //create data file name
                    string pdfFileName = pdfPath + "\\" + DateTime.Now.ToString("HHmmss_fff") + "_SN.pdf";
                    snListFileName = pdfFileName;
                    detailFileName = "";

                    Document doc = new Document(PageSize.A4);
                    using FileStream pdfStream = new FileStream(pdfFileName, FileMode.Create);
                    PdfWriter pdfWrite = PdfWriter.GetInstance(doc, pdfStream);

                    doc.Open();


                    PdfPTable table = new PdfPTable(new[] { 10f, 10f, 20f });
                    //write header
                    table.AddCell(new PdfPCell(new Phrase("Currency", font)));
                    table.AddCell(new PdfPCell(new Phrase(CurrencyInfo.code, font)));
                    table.AddCell(new PdfPCell(new Phrase(" ")));

                    //write header name
                    table.AddCell(new PdfPCell(new Phrase("NO.", font)));
                    table.AddCell(new PdfPCell(new Phrase("DENO", font)));
                    table.AddCell(new PdfPCell(new Phrase("SN", font)));

                    //write list data

                    for (int i = 0; i < SNList.Tab.Count; i++)
                        {

                        // NO. restarts at 1 for every call, unlike the running numbering on the
                        // Excel SN sheet.
                        table.AddCell(new PdfPCell(new Phrase((i + 1).ToString(), font)));
                        table.AddCell(new PdfPCell(new Phrase((SNList.Tab[i].deno).ToString(), font)));
                        table.AddCell(new PdfPCell(new Phrase(SNList.Tab[i].SN, font)));

                        }

                    doc.Add(table);

                    doc.Close();
                    pdfWrite.Close();
                }
            }
            catch (Exception ex)
            {
                detailFileName = "";
                snListFileName = "";

                MessageBox.Show(ex.Message);
            }
        }


    }
}
