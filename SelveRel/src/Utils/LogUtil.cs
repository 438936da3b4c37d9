/*
 * Appends error and debug entries to daily files in a Log folder beside the program, each named by
 * its kind and the yyyyMMdd date. Write holds one lock while it creates the folder and appends,
 * and drops any exception, so logging never throws to its caller.
 */
using System;
using System.IO;

namespace SelveRel.Utils
{
    /// <summary>
    /// 日志：写入程序目录下的 Log 文件夹
    /// </summary>
    public static class LogUtil
    {
        private static readonly object locker = new object();

        private static string LogPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        public static void WriteErrLog(string message, string detail)
        {
            Write("Err", message, detail);
        }

        public static void WriteDebugLog(string message)
        {
            Write("Debug", message, string.Empty);
        }

        private static void Write(string kind, string message, string detail)
        {
            try
            {
                lock (locker)
                {
                    Directory.CreateDirectory(LogPath);
                    string file = Path.Combine(LogPath, kind + DateTime.Now.ToString("yyyyMMdd") + ".log");
                    // Each entry is the time, the message, a line break, the detail and another
                    // line break, so a debug entry ends in an empty line.
                    File.AppendAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}{3}{2}", DateTime.Now, message, Environment.NewLine, detail));
                }
            }
            catch
            {
            }
        }
    }
}
