using System;
using System.IO;

namespace MultiLingual
{
    public class SimpleLog
    {
        private static string LogFile = AppDomain.CurrentDomain.BaseDirectory + "Log.txt";

        /// <summary>
        /// 记录异常
        /// Append an exception's full text to the log.
        /// </summary>
        /// <param name="ex"></param>
        public static void Log(Exception ex)
        {
            // ToString carries the exception type, message, stack trace and inner exceptions.
            Log(ex.ToString());
        }

        /// <summary>
        /// 记录信息
        /// Append one line, the date and time and the message, to the log.
        /// </summary>
        /// <param name="message"></param>
        public static void Log(string message)
        {
            // AppendAllText creates the file when it is missing, and each entry is stamped in
            // local time.
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
