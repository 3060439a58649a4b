/*
 * Appends timestamped messages to a log file, and all three overloads funnel into
 * WriteToLog(logFile, message). When no path is known, it creates the default file in
 * Common.CommonDataFolder, overwriting it with the current time, and caches that path in
 * Common.logFile for later calls. Failures return false instead of throwing.
 */
using System;
using System.IO;

namespace alraFen.liveChord.liveLib.Classes
{
    public class Logger
    {
        public static bool WriteToLog(string message)
        {
            return WriteToLog(Common.logFile, message);
        }

        public static bool WriteToLog(Exception ex)
        {
            return WriteToLog(Common.logFile, Utils.FormatExceptionMessage(ex, true));
        }

        public static bool WriteToLog(string logFile, string message)
        {
            if (string.IsNullOrEmpty(logFile))
            {
                try
                {
                    logFile = Path.Combine(Common.CommonDataFolder, Common.DefaultLogFile);
                    File.WriteAllText(logFile, DateTime.Now.ToString());
                    if (File.Exists(logFile))
                    {
                        Common.logFile = logFile;
                    }
                }
                catch { }
            }

            if (string.IsNullOrEmpty(logFile))
                return false;
            if (string.IsNullOrEmpty(message))
                return false;
            if (!Directory.Exists(Path.GetDirectoryName(logFile)))
                return false;

            try
            {
                // Each entry is the time, a tab, the message, then a blank line as a separator.
                File.AppendAllText(logFile, DateTime.Now.ToString() + "\t" + message + Environment.NewLine + Environment.NewLine);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
