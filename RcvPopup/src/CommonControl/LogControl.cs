/*
 * Appends timestamped lines to a per-day log file in a folder chosen by the caller, creating the
 * folder as needed; a static lock serializes writers within the process.
 */
using System;
using System.IO;
using System.Text;

namespace DRADEVIO.CommonControl.Control
{
    /// <summary>
    /// ログ出力
    /// </summary>
    public class LogControl
    {
        private static readonly object m_Lock = new object();

        /// <summary>
        /// 指定フォルダの日付別ログファイルに時刻付きで1行追記する（フォルダが無ければ作成）
        /// </summary>
        /// <param name="folder">ログ出力フォルダ</param>
        /// <param name="message">メッセージ</param>
        public static void Output(string folder, string message)
        {
            lock (m_Lock)
            {
                Directory.CreateDirectory(folder);
                // The file name is the local date as yyyyMMdd plus .log, so a new file starts each
                // day.
                string filePath = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log");
                File.AppendAllText(filePath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + message + Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
