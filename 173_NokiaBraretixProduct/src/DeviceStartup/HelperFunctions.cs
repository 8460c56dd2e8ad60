/*
 * Measures elapsed time in milliseconds for the startup trace. It also builds a clock-formatted
 * timestamp string for trace text.
 */
using System;

namespace Nokia.Braretix.Product.DeviceStartup
{
    static class HelperFunctions
    {
        /// <summary>
        /// Returns the absolute gap between endTime and now in milliseconds, so argument order does
        /// not matter: a time 1.5 s earlier gives 15,000,000 ticks and 1500.0.
        /// </summary>
        public static double GetTimeSpan(DateTime endTime)
        {
            DateTime start = DateTime.Now;
            TimeSpan span = endTime - start;       
            var ticks = Math.Abs(span.Ticks);
            return ticks / 10000.0;            
        }

        public static DateTime StartTimer()
        {
            return DateTime.Now;
        }


        public static void AppendTraceText(string strText)
        {
            DateTime myDateTime = System.DateTime.Now;
            string strDate = string.Format("{0:00}{1:00}{2:00}.{3:000000}",
                                           myDateTime.Hour, myDateTime.Minute, myDateTime.Second, myDateTime.Millisecond);
        } 
    }
}
