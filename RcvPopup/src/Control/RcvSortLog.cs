/*
 * Appends one tab-separated line per sorted file to LogFile.txt in the application data folder.
 * When PopupSetting.LogSize is positive, it then trims the oldest lines until the file fits within
 * that many kilobytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RcvPopup.DataModels;

namespace RcvPopup.Control
{
    /// <summary>
    /// 受信ログ（データフォルダの LogFile.txt）
    /// </summary>
    public class RcvSortLog
    {
        private static readonly object m_Lock = new object();

        /// <summary>
        /// 受信ログを1行追記する。最大ログファイルサイズ（Kbyte、0は無制限）を超える場合は古い行から削除する
        /// </summary>
        /// <param name="setting">ポップアップ設定</param>
        /// <param name="title">タイトル</param>
        /// <param name="folder">仕分けフォルダ</param>
        /// <param name="file">仕分けファイル</param>
        public static void Output(PopupSetting setting, string title, string folder, string file)
        {
            string filePath = Path.Combine(InternalDataControl.GetApplicationDataPath(), "LogFile.txt");
            string line = string.Format("{0}\t{1}\t{2}\t{3}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), title, folder, file);
            lock (m_Lock)
            {
                File.AppendAllText(filePath, line + Environment.NewLine, new UTF8Encoding(false));
                // A LogSize of 0 or less means no limit; the append has already happened, so the
                // size check includes the new line.
                long limit = setting.LogSize * 1024L;
                long size = new FileInfo(filePath).Length;
                if (limit <= 0 || size <= limit)
                {
                    return;
                }
                List<string> lines = new List<string>(File.ReadAllLines(filePath, Encoding.UTF8));
                // Example: LogSize 2 gives 2048 bytes; a 2100-byte file whose first line takes 60
                // bytes with its line break drops to 2040, and the loop stops. At least one line
                // is always kept, even if it alone exceeds the limit.
                while (size > limit && lines.Count > 1)
                {
                    size -= Encoding.UTF8.GetByteCount(lines[0] + Environment.NewLine);
                    lines.RemoveAt(0);
                }
                // Written back without a byte order mark, the same encoding the append uses.
                File.WriteAllLines(filePath, lines.ToArray(), new UTF8Encoding(false));
            }
        }
    }
}
