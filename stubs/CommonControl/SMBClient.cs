// Stand-in for the Windows network-share connection, which can't be had here. It makes no
// connection: it refuses an empty user name, so that the login dialog shows, and accepts any other.
using System;

namespace DRADEVIO.CommonControl.Access
{
    /// <summary>
    /// ネットワーク共有への接続（代替品）
    /// </summary>
    public class SMBClient
    {
        /// <summary>
        /// 共有フォルダに接続する
        /// </summary>
        public void ConnectDisk(string path, string user, string pass)
        {
            if (string.IsNullOrEmpty(user))
            {
                throw new SMBClientException("ユーザー名が指定されていません。 path=" + path);
            }
        }
    }

    /// <summary>
    /// ネットワーク共有への接続の失敗
    /// </summary>
    public class SMBClientException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SMBClientException(string message)
            : base(message)
        {
        }
    }
}
