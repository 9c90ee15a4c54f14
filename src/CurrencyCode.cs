/*
 * Holds one process-wide string that any code can read or replace.
 */
using System;

namespace UpperMonitor
{
    public static class CurrencyCode
    {
        /// <summary>
        /// Not readonly, so one assignment changes it for every reader.
        /// </summary>
        public static String code = "";
    }
}
