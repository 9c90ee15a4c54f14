/*
 * Collects per-date count and value totals for a date range and writes them to a CSV file. The
 * file goes under Data\Range\yyyyMMdd in the startup folder, with a new time-stamped name on each
 * Save. It starts with the start and end dates and the currency code, followed by one line per
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace UpperMonitor
{
    public class RangeDataInfo
    {
        public string time;
        public   UInt32 totalValue;
        public UInt32 totalCount;
    }
    public static class RangeData
    {
       
        public static string StartDate;
        public static string EndDate;

        /// <summary>
        /// 清除所有記錄
        /// </summary>
        public static void Clear()
        {
            Data.Clear();
        }

        /// <summary>
        /// 保存到csv file
        ///  header info:  start, end, currency
        ///  
        /// </summary>
        public static void Save()
        {
            // Directory creation runs outside the try block, so a failure there is not caught by
            // the message-box handler.
            string dataPth = Application.StartupPath;

            //create save path file
            if (dataPth.Substring(dataPth.Length - 1, 1) != "\\")
            {
                dataPth += "\\";
            }
            dataPth += "Data\\Range\\" + DateTime.Now.ToString("yyyyMMdd")+ "\\";
            if (!Directory.Exists(dataPth))
            {
                Directory.CreateDirectory(dataPth);
            }
            //create save file name
            dataPth = dataPth + DateTime.Now.ToString("HHmmss_fff") + ".csv";
            //write to file
            try
            {
                using FileStream fs = new FileStream(dataPth, FileMode.Create);
                using StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine("Start," + StartDate);
                sw.WriteLine("End," + EndDate);                
                sw.WriteLine("Currency," + CurrencyInfo.code);
                // Column order here is Date, Count, Value, matching the fields written in the loop
                // below.
                sw.WriteLine("Date,Count,Value");
                for (Int32 i = 0; i < Data.Count; i++)
                {
                    // Values are joined with commas without quoting, so a time string containing a
                    // comma would shift the columns.
                    sw.WriteLine(String.Format("{0},{1},{2}", Data[i].time, Data[i].totalCount, Data[i].totalValue));
                    
                }

                sw.Flush();
                sw.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }



        public static List<RangeDataInfo>   Data = new List<RangeDataInfo>();

    
    }
}
