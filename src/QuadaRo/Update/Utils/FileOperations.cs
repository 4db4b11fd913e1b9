/*
 * Static logging helpers: callers set LogsFolder and LoggingLevel before calling Log, which
 * appends a timestamped line to one fixed file in that folder and silently drops any failure.
 * GetLogDateTimePart separately builds a time-stamped .log file name.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using QuadaRo.Updates;

namespace QuadaRo.Update.Utils
{
    internal static class FileOperations
    {
        public static string LogsFolder { get; set; }

        public static LogLevel LoggingLevel { get; set; }

        /// <summary>
        /// Gives day_Month_year_HH.mm.ss.log from local time. The day is not zero-padded, and the
        /// month name comes from the current culture.
        /// </summary>
        public static string GetLogDateTimePart()
        {
            DateTime currentDateTime = DateTime.Now;
            return currentDateTime.Date.Day
                + "_"
                + currentDateTime.Date.ToString("MMMM")
                + "_"
                + currentDateTime.Date.Year.ToString()
                + "_"
                + currentDateTime.ToString("HH.mm.ss")
                + ".log";
        }

        public static void Log(LogLevel level, string sErrorMsg)
        {
            try
            {

                // Errors are written even when LoggingLevel is None; otherwise only an exact level
                // match or All passes, so Info does not include Debug lines.
                if (LoggingLevel == LogLevel.All || LoggingLevel == level || level == LogLevel.Error)
                {
                    // Append mode adds each call to the existing file. If LogsFolder is null,
                    // Path.Combine throws and the empty catch hides it, so nothing is logged.
                    using (StreamWriter oFile = new StreamWriter(Path.Combine(LogsFolder, Constants.BITS_LOG), true))
                    {
                        oFile.WriteLine("{0}:==>{1}", DateTime.Now, sErrorMsg);
                        oFile.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
