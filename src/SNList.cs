/*
 * Holds the serial numbers read for the counted notes in shared static lists. SNList.Tab is the
 * list the export code writes to Excel and PDF; SNDisplyaList.Tab is a second list of the same
 * type with its own Clear.
 */
using System;
using System.Collections.Generic;

namespace UpperMonitor
{
    public class SNInfo
    {
        public  UInt16      index;
        public  Double      deno;
        public  string      SN;
    }


    /// <summary>
    /// SN List
    /// </summary>
    public static class SNList
    {
        /// <summary>
        /// 清除所有記錄
        /// </summary>
        public static void Clear()
        {
            Tab.Clear();
        }
        public static List<SNInfo> Tab = new List<SNInfo>();

    }



    public static class SNDisplyaList
    {
        /// <summary>
        /// 清除所有記錄
        /// </summary>
        public static void Clear()
        {
            Tab.Clear();
        }
        public static List<SNInfo> Tab = new List<SNInfo>();

    }
}
