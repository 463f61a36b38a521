/*
 * Builds .NET Remoting client proxies for the FAX log service from one shared instance. Callers
 * set Host and Port, then call CreateFaxLogDataAccess. The first call in the process registers a
 * named TCP client channel, and each call returns a proxy for the object published under
 * FAXLOG_OBJECT_NAME at that address.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace DRADEVIO.LogManager.DataAccess
{
    /// <summary>
    /// FAXログサーバーのリモートオブジェクトを作成する（シングルトン）
    /// </summary>
    public class RemoteDataAccessFactory
    {
        /// <summary>
        /// FAXログサーバーが公開するオブジェクト名
        /// </summary>
        public const string FAXLOG_OBJECT_NAME = "FaxLogDataAccess";

        private static readonly RemoteDataAccessFactory m_Instance = new RemoteDataAccessFactory();
        private static readonly object m_Lock = new object();
        /// <summary>
        /// Static, so the channel is registered once per process; m_Lock keeps concurrent first
        /// calls from registering it twice.
        /// </summary>
        private static bool m_ChannelRegistered;

        private RemoteDataAccessFactory()
        {
        }

        /// <summary>
        /// インスタンスを取得
        /// </summary>
        public static RemoteDataAccessFactory GetInstance()
        {
            return m_Instance;
        }

        private string m_Host;
        /// <summary>
        /// FAXログサーバーのホスト名またはIPアドレス
        /// </summary>
        public string Host
        {
            get { return m_Host; }
            set { m_Host = value; }
        }

        private int m_Port;
        /// <summary>
        /// FAXログサーバーのポート番号
        /// </summary>
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>
        /// tcp://Host:Port/ のFAXログアクセスのプロキシを作成する
        /// </summary>
        public IFaxLogDataAccess CreateFaxLogDataAccess()
        {
            lock (m_Lock)
            {
                if (!m_ChannelRegistered)
                {
                    // サーバーチャネルと同じプロセスでも登録できるよう名前を分ける
                    IDictionary properties = new Hashtable();
                    properties["name"] = "FaxLogClient";
                    ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
                    m_ChannelRegistered = true;
                }
            }
            return (IFaxLogDataAccess)Activator.GetObject(typeof(IFaxLogDataAccess),
                string.Format("tcp://{0}:{1}/{2}", m_Host, m_Port, FAXLOG_OBJECT_NAME));
        }
    }
}
