using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UpperMonitor.Tests
{
    [Collection("App")]
    public class CountDataTests
    {
        /// <summary>
        /// Two currency lists plus two serial-number lines, so the workbook gets an SN sheet
        /// besides one LIST sheet per currency.
        /// </summary>
        private const string CountWithSerialNumbers = MainFormTests.TwoCurrencies + "sn 100 AB12345678\nsn 50 CD00000001\n";
        private readonly AppFixture app;

        public CountDataTests(AppFixture app)
        {
            this.app = app;
        }

        private static string[] Files(string pattern)
        {
            return AppFixture.Files(AppFixture.DataDir, pattern);
        }

        private static string[] Row(ISheet sheet, int row, int cells)
        {
            return Enumerable.Range(0, cells).Select(c => sheet.GetRow(row).GetCell(c).StringCellValue).ToArray();
        }

        [Fact]
        public void CountIsSavedToAWorkbookWithListAndSNSheets()
        {
            string[] before = Files("*.xls");
            app.Count(CountWithSerialNumbers);
            // Single fails unless the count added exactly one workbook.
            string file = Files("*.xls").Except(before).Single();
            HSSFWorkbook book;
            using (FileStream stream = File.OpenRead(file))
            {
                book = new HSSFWorkbook(stream);
            }
            // Sheets are added in front of one another, so their order depends on the order of
            // adding; the names are sorted before comparing.
            Assert.Equal(new[] { "LIST-CNY", "LIST-USD", "SN" }, Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)).OrderBy(n => n));
            ISheet cny = book.GetSheet("LIST-CNY");
            Assert.Equal(new[] { "Currency", "CNY" }, Row(cny, 0, 2));
            Assert.Equal(new[] { "ADD", "ON" }, Row(cny, 1, 2));
            Assert.Equal(new[] { "MODE", "MIX" }, Row(cny, 2, 2));
            Assert.Equal(new[] { "DENO", "QTY", "AMT" }, Row(cny, 3, 3));
            // Rows 4 to 6 hold the denominations 100, 50 and 0.5, and 0.5 x 4 gives 2; the total
            // row sums 3+2+4 = 9 pieces and 300+100+2 = 402.
            Assert.Equal(new[] { "0.5", "4", "2" }, Row(cny, 6, 3));
            Assert.Equal(new[] { "Total:", "9", "402" }, Row(cny, 7, 3));
            // USD has one denomination, 20 x 5, so its total comes right after it on row 5: 5
            // pieces, 100.
            Assert.Equal(new[] { "Total:", "5", "100" }, Row(book.GetSheet("LIST-USD"), 5, 3));
            ISheet sn = book.GetSheet("SN");
            Assert.Equal(new[] { "NO.", "DENO", "SN" }, Row(sn, 1, 3));
            Assert.Equal(new[] { "2", "50", "CD00000001" }, Row(sn, 3, 3));
            Assert.Equal("@", sn.GetRow(3).GetCell(2).CellStyle.GetDataFormatString());
        }

        /// <summary>
        /// A save that fails, here because a file stands where the day's data folder goes, leaves
        /// the next count saved all the same.
        /// </summary>
        [Fact]
        public void CountAfterAFailedSaveIsSaved()
        {
            string data = AppFixture.DataDir;
            CheckBox pdf = app.Find<CheckBox>("pdfCheckBox");
            app.Ui(() => pdf.Checked = false);
            // Creating the folder first gives Move a source even before the day's first save; the
            // folder is then set aside and an empty file takes its name, so making the folder for
            // the save fails.
            Directory.CreateDirectory(data);
            Directory.Move(data, data + ".aside");
            File.WriteAllText(data, "");
            try
            {
                using (Counter counter = new Counter(MainFormTests.TwoCurrencies))
                {
                    app.OpenPort(counter.Port);
                    // TakeMessageBox fails the test if the failed save shows no box.
                    app.TakeMessageBox();
                    app.ClosePort();
                }
            }
            finally
            {
                // Puts the real folder back and ticks the box again even if the failing count
                // throws, since later tests use both.
                File.Delete(data);
                Directory.Move(data + ".aside", data);
                app.Ui(() => pdf.Checked = true);
            }
            string[] before = Files("*.xls");
            app.Count(MainFormTests.TwoCurrencies);
            Assert.Single(Files("*.xls").Except(before));
        }

        [Fact]
        public void PdfReportsAreSavedOnlyWhileThePdfBoxIsTicked()
        {
            string[] before = Files("*.*");
            app.Count(CountWithSerialNumbers);
            // Report names may hold backslashes, which Path.GetFileName on Linux does not split,
            // so they become slashes first; the new PDFs are sorted by length to match the
            // expected order, the SN name being the longer.
            Assert.Equal(new[] { MainForm.DetailListPdfName, MainForm.SnListPdfName }.Select(n => Path.GetFileName(n.Replace('\\', '/'))),
                Files("*.pdf").Except(before).Select(Path.GetFileName).OrderBy(n => n.Length));
            Assert.EndsWith("_SN.pdf", MainForm.SnListPdfName);

            CheckBox pdf = app.Find<CheckBox>("pdfCheckBox");
            app.Ui(() => pdf.Checked = false);
            try
            {
                before = Files("*.*");
                app.Count(CountWithSerialNumbers);
                // With the box unticked the count's only new file is the workbook.
                Assert.Equal(new[] { ".xls" }, Files("*.*").Except(before).Select(Path.GetExtension));
            }
            finally
            {
                app.Ui(() => pdf.Checked = true);
            }
        }

        [Fact]
        public void PrintSendsTheSavedReportsToThePrinter()
        {
            // Printed jobs are expected to appear as files in the PDF folder under HOME, so they
            // are counted there.
            string printed = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(printed);
            int before = Directory.GetFiles(printed).Length;
            // With no report names, Print must send nothing; after three seconds the folder still
            // holds the same number of files.
            MainForm.DetailListPdfName = null;
            MainForm.SnListPdfName = null;
            app.Click("PrintBtn");
            System.Threading.Thread.Sleep(3000);
            Assert.Equal(before, Directory.GetFiles(printed).Length);

            app.Count(CountWithSerialNumbers);
            app.Click("PrintBtn");
            foreach (string report in new[] { MainForm.DetailListPdfName, MainForm.SnListPdfName })
            {
                // lp titles each job with the report's file name, so each print must show up as
                // one file starting with that title; the print queue gets up to 30 seconds.
                string title = Path.GetFileNameWithoutExtension(report.Replace('\\', '/'));
                Assert.True(AppFixture.WaitFor(() => Directory.GetFiles(printed, title + "*").Length == 1, 30000), title + " was not printed");
            }
        }
    }
}
