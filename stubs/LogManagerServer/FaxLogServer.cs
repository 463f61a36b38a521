// Stand-in for the FAX log server, a host that can't be had here. It serves IFaxLogDataAccess
// over .NET Remoting from a data file: the FaxLog rows and a HostGroup table (Host, Account,
// NoticeGroup) that says which notice groups each host and account gets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using DRADEVIO.LogManager.DataAccess;

namespace LogManagerServer
{
    /// <summary>
    /// データファイルを元にFAXログを提供するサーバー（代替品）
    /// </summary>
    public class FaxLogServer : MarshalByRefObject, IFaxLogDataAccess
    {
        private readonly string m_DataFile;
        private readonly FaxLogDataSet m_Data = NewData();

        /// <summary>
        /// データファイルを読み込む
        /// </summary>
        public FaxLogServer(string dataFile)
        {
            m_DataFile = dataFile;
            m_Data.ReadXml(dataFile, XmlReadMode.IgnoreSchema);
            m_Data.AcceptChanges();
        }

        private static FaxLogDataSet NewData()
        {
            FaxLogDataSet data = new FaxLogDataSet();
            DataTable hostGroup = data.Tables.Add("HostGroup");
            hostGroup.Columns.Add("Host", typeof(string));
            hostGroup.Columns.Add("Account", typeof(string));
            hostGroup.Columns.Add("NoticeGroup", typeof(string));
            return data;
        }

        /// <summary>
        /// リース期限で切断されないようにする
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// 127.0.0.1 の指定ポートでTCPのRemotingチャネルを開き、公開する
        /// </summary>
        public void Serve(int port)
        {
            IDictionary properties = new Hashtable();
            properties["name"] = "FaxLogServer";
            properties["port"] = port;
            properties["bindTo"] = "127.0.0.1";
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            provider.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new TcpServerChannel(properties, provider), false);
            RemotingServices.Marshal(this, RemoteDataAccessFactory.FAXLOG_OBJECT_NAME, typeof(IFaxLogDataAccess));
        }

        /// <summary>
        /// 条件で絞り込み、受信日時の新しい順で指定ページを返す
        /// </summary>
        public PageResult Find(string machineName, FaxLogCondition condition)
        {
            FaxLogDataSet.FaxLogDataTable table = m_Data.FaxLog;
            DateTime from = condition.ReceivedDataFrom.Date;
            DateTime to = condition.ReceivedDateTo.Date.AddDays(1);
            lock (m_Data)
            {
                List<DataRow> rows = table.Rows.Cast<DataRow>()
                    .Where(r => (DateTime)r[table.ReceivedDateColumn] >= from && (DateTime)r[table.ReceivedDateColumn] < to)
                    .Where(r => condition.Status == null || (byte)r[table.StatusColumn] == condition.Status)
                    .Where(r => Contains(r, table.ReceiverFaxIdColumn, condition.ReceiverFaxId))
                    .Where(r => Contains(r, table.SenderFaxIdColumn, condition.SenderFaxId))
                    .Where(r => Contains(r, table.SenderCompanyColumn, condition.SenderCompany))
                    .Where(r => condition.NoticeGroup == null || r[table.NoticeGroupColumn].ToString() == condition.NoticeGroup)
                    .OrderByDescending(r => (DateTime)r[table.ReceivedDateColumn])
                    .ThenByDescending(r => (int)r[table.LogNoColumn])
                    .ToList();

                PageResult result = new PageResult();
                result.Total = rows.Count;
                result.Page = condition.Page;
                result.CountParPage = condition.CountParPage;
                result.DataSet = new FaxLogDataSet();
                foreach (DataRow row in rows.Skip((condition.Page - 1) * condition.CountParPage).Take(condition.CountParPage))
                {
                    result.DataSet.FaxLog.ImportRow(row);
                }
                result.DataSet.AcceptChanges();
                Console.WriteLine("Find from {0}: page {1}, {2} of {3}", machineName, result.Page, result.DataSet.FaxLog.Rows.Count, result.Total);
                return result;
            }
        }

        private static bool Contains(DataRow row, DataColumn column, string value)
        {
            return value == null || row[column].ToString().Contains(value);
        }

        /// <summary>
        /// 確認状態・確認者・確認日時を更新してデータファイルに保存する
        /// </summary>
        public ConfirmResult Confirm(string machineName, string user, int logNo, EnumFaxLogStatus status)
        {
            ConfirmResult result = new ConfirmResult();
            lock (m_Data)
            {
                DataRow row = m_Data.FaxLog.Rows.Find(logNo);
                if (row == null)
                {
                    result.Result = (int)EnumConfirmResult.NONE;
                    return result;
                }
                row[m_Data.FaxLog.StatusColumn] = (byte)status;
                row[m_Data.FaxLog.OpUserColumn] = user;
                row[m_Data.FaxLog.ConfirmDateColumn] = DateTime.Now;
                m_Data.AcceptChanges();
                m_Data.WriteXml(m_DataFile, XmlWriteMode.IgnoreSchema);
            }
            Console.WriteLine("Confirm from {0}: log {1} -> {2} by {3}", machineName, logNo, status, user);
            result.Result = (int)EnumConfirmResult.OK;
            return result;
        }

        /// <summary>
        /// ホスト（名前またはアドレス）とアカウントに割り当てられた通知グループ
        /// </summary>
        public List<string> FindNoticeGroup(string host, string account)
        {
            lock (m_Data)
            {
                return m_Data.Tables["HostGroup"].Rows.Cast<DataRow>()
                    .Where(r => string.Equals(r["Host"].ToString(), host, StringComparison.OrdinalIgnoreCase) && r["Account"].ToString() == account)
                    .Select(r => r["NoticeGroup"].ToString())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// 今日の日付のサンプルデータファイルを書き、ローカルパスの行のファイルも作る
        /// </summary>
        public static void WriteSample(string dataFile, string account)
        {
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), "faxfiles");
            Directory.CreateDirectory(folder);
            FaxLogDataSet data = NewData();
            string[] groups = { "営業部", "総務部", "経理部" };
            DateTime today = DateTime.Now.Date;
            for (int i = 1; i <= 160; i++)
            {
                // 130 rows in the first group, so that its list has more than one page.
                string group = i <= 130 ? groups[0] : groups[1 + i % 2];
                string file = string.Format("fax{0:0000}.pdf", i);
                string path;
                string user = "scan";
                switch (i % 3)
                {
                    case 0:
                        path = "ftp://127.0.0.1/fax/" + file;
                        break;
                    case 1:
                        path = @"\\fileserver\fax\" + file;
                        user = i % 2 == 0 ? "scan" : "";
                        break;
                    default:
                        File.WriteAllText(Path.Combine(folder, file), "%PDF-1.4 sample " + i);
                        path = Path.Combine(folder, file).Replace('/', '\\');
                        break;
                }
                DataRow row = data.FaxLog.NewRow();
                row[data.FaxLog.LogNoColumn] = i;
                row[data.FaxLog.StatusColumn] = (byte)(i % 3 == 1 ? (i / 3) % 3 : i % 3 == 0 ? 1 : 0);
                row[data.FaxLog.ReceivedDateColumn] = today.AddHours(8).AddMinutes(i * 3);
                row[data.FaxLog.SortFilePathColumn] = path;
                row[data.FaxLog.ReceiverMfpIPColumn] = "127.0.0.1";
                row[data.FaxLog.ReceiverFaxIdColumn] = "FAX" + (i % 4 + 1);
                row[data.FaxLog.SenderFaxIdColumn] = string.Format("03-1234-{0:0000}", 5000 + i % 20);
                row[data.FaxLog.SenderCompanyColumn] = new[] { "株式会社サンプル", "テスト商事", "見本工業" }[i % 3];
                row[data.FaxLog.SenderSectionColumn] = "営業課";
                row[data.FaxLog.SenderNameColumn] = "担当" + (i % 7);
                row[data.FaxLog.FolderUserColumn] = user;
                row[data.FaxLog.FolderPassColumn] = "pass";
                row[data.FaxLog.NoticeGroupColumn] = group;
                data.FaxLog.Rows.Add(row);
            }
            DataTable hostGroup = data.Tables["HostGroup"];
            hostGroup.Rows.Add(Environment.MachineName, account, groups[0]);
            hostGroup.Rows.Add(Environment.MachineName, account, groups[1]);
            hostGroup.Rows.Add("127.0.0.1", account, groups[2]);
            foreach (System.Net.IPAddress address in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
            {
                hostGroup.Rows.Add(address.ToString(), account, groups[2]);
            }
            data.WriteXml(dataFile, XmlWriteMode.IgnoreSchema);
        }
    }
}
