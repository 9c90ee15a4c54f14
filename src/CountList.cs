/*
 * Holds the data model for counted notes. A CurrencyCnt pairs a denomination with its quantity,
 * and a CurrencyList groups these entries for one currency code together with mode, add flag and
 * time. MultiCurrencyList keeps the shared static list of CurrencyList records that the export
 * code reads.
 */
using System;
using System.Collections.Generic;


namespace UpperMonitor
{
    public class CurrencyCnt
    {
        public Double   Deno;
        public UInt32   Cnt;

        public CurrencyCnt(double deno, UInt32 cnt)
        {
            this.Deno = deno;
            this.Cnt = cnt;
        }
    }

    public class CurrencyList
    {
        public List<CurrencyCnt> List;
        public string CurrencyCode;
        public string Mode;
        public bool   Add;
        public string Time;

        public CurrencyList()
        {
            List = new List<CurrencyCnt>();
            CurrencyCode = "";
            Time = "";

        }

        /// <summary>
        /// 克隆一個副本
        /// </summary>
        /// <returns></returns>
        public CurrencyList Clone()
        {
            CurrencyList cl = new CurrencyList();

            // The new list holds the same CurrencyCnt objects, so changing an entry's fields
            // affects both copies, while adding or removing entries does not.
            cl.List     = new List<CurrencyCnt>(this.List);
            cl.CurrencyCode = this.CurrencyCode;
            cl.Mode     = this.Mode;
            cl.Add      = this.Add;
            cl.Time     = this.Time;

            return cl;
        }
        
        /// <summary>
        /// 清除item中的所有資料
        /// </summary>
        public void Clear()
        {
            // Mode and Add keep their values; only the code, the time and the entries are reset.
            CurrencyCode = "";
            Time = "";
            List.Clear();
        }
    }


    /// <summary>
    /// 连续动作处理
    /// </summary>
    public static class MultiCurrencyList
    {
        /// <summary>
        /// 清除所有記錄
        /// </summary>
        public static void Clear()
        {
            SubCurrencyList.Clear();
        }

        public static int DelayCnt = 0;
        public static int DisplayRefreshIndex = 0;

        /// <summary>
        /// Shared by all callers; Clear empties it in place, so references held elsewhere see the
        /// empty list.
        /// </summary>
        public static List<CurrencyList> SubCurrencyList = new List<CurrencyList>();
        public static bool SavedMark = false;
    };
}
