/*
 * Stand-in for Microsoft.Office.Interop.Excel, which is not served here and drives Excel, a host
 * program. It holds only the members that CountData calls and hands the work on to NPOI, so each
 * save writes a real .xls workbook. Indexes are 1-based, as in Excel.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The application's members. The interop declares them on _Application, so Application can
    /// offer a member named Application, which C# forbids on a class of that name.
    /// </summary>
    public class _Application
    {
        private readonly Workbooks workbooks = new Workbooks();
        private bool quit;

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// The open workbooks; like Excel once it has quit, an application that has quit serves
        /// no more.
        /// </summary>
        public Workbooks Workbooks
        {
            get
            {
                if (quit)
                {
                    throw new COMException("The application has quit.");
                }
                return workbooks;
            }
        }

        public _Application Application
        {
            get { return this; }
        }

        public void Quit()
        {
            Workbooks.Close();
            quit = true;
        }
    }

    public class Application : _Application
    {
    }

    public class Workbooks
    {
        private readonly List<Workbook> openBooks = new List<Workbook>();

        /// <summary>
        /// A new workbook holding one empty sheet, as Excel makes it.
        /// </summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook(new HSSFWorkbook(), null);
            book.Sheets.Add();
            openBooks.Add(book);
            return book;
        }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read))
            {
                Workbook book = new Workbook(new HSSFWorkbook(stream), Filename);
                openBooks.Add(book);
                return book;
            }
        }

        /// <summary>
        /// Closes every open workbook without saving it.
        /// </summary>
        public void Close()
        {
            openBooks.Clear();
        }
    }

    public class Workbook
    {
        private readonly HSSFWorkbook book;
        private string fileName;

        internal Workbook(HSSFWorkbook book, string fileName)
        {
            this.book = book;
            this.fileName = fileName;
            Sheets = new Sheets(book);
        }

        public Sheets Sheets { get; }

        public void SaveAs(object Filename)
        {
            fileName = (string)Filename;
            Save();
        }

        public void Save()
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }
    }

    public class Sheets
    {
        private readonly HSSFWorkbook book;

        internal Sheets(HSSFWorkbook book)
        {
            this.book = book;
        }

        public int Count
        {
            get { return book.NumberOfSheets; }
        }

        /// <summary>
        /// Puts a new sheet in front of the first one, named SheetN with the first free N.
        /// </summary>
        public object Add()
        {
            int n = Count + 1;
            while (book.GetSheet("Sheet" + n) != null)
            {
                n++;
            }
            ISheet sheet = book.CreateSheet("Sheet" + n);
            book.SetSheetOrder(sheet.SheetName, 0);
            return new Worksheet(sheet);
        }

        public object this[object Index]
        {
            get { return new Worksheet(book.GetSheetAt(Convert.ToInt32(Index) - 1)); }
        }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
            Cells = new Range(sheet);
        }

        public string Name
        {
            get { return sheet.SheetName; }
            set { sheet.Workbook.SetSheetName(sheet.Workbook.GetSheetIndex(sheet), value); }
        }

        public Range Cells { get; }
    }

    /// <summary>
    /// All the cells of one sheet.
    /// </summary>
    public class Range
    {
        private readonly ISheet sheet;

        internal Range(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Writes one cell, found by its row and column in any integer type, with the format of
        /// its column where NumberFormatLocal set one.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                int row = Convert.ToInt32(RowIndex) - 1;
                int column = Convert.ToInt32(ColumnIndex) - 1;
                ICell cell = (sheet.GetRow(row) ?? sheet.CreateRow(row)).GetCell(column, MissingCellPolicy.CREATE_NULL_AS_BLANK);
                cell.SetCellValue(Convert.ToString(value));
                ICellStyle style = sheet.GetColumnStyle(column);
                if (style != null)
                {
                    cell.CellStyle = style;
                }
            }
        }

        /// <summary>
        /// Gives every column of the sheet this number format; "@" is text.
        /// </summary>
        public string NumberFormatLocal
        {
            set
            {
                ICellStyle style = sheet.Workbook.CreateCellStyle();
                style.DataFormat = sheet.Workbook.CreateDataFormat().GetFormat(value);
                for (int column = 0; column < 256; column++)
                {
                    sheet.SetDefaultColumnStyle(column, style);
                }
            }
        }
    }
}
