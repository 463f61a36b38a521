/*
 * Holds one page of FAX log rows in a DataSet with a single table, whose fifteen columns and LogNo
 * primary key are fixed by the table constructor. For remote calls the set replaces the standard
 * DataSet serialization. GetObjectData writes only the row data, as schema-less XML, into one
 * string entry. The protected constructor first builds the empty typed table through the public
 * constructor, then reads that XML back into it and accepts the changes. Because the receiving
 * side rebuilds the schema itself, both ends must share this class definition.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

namespace DRADEVIO.LogManager.DataAccess
{
    /// <summary>
    /// FAXログの型付きデータセット（テーブル "FaxLog"）
    /// </summary>
    [Serializable]
    public class FaxLogDataSet : DataSet
    {
        /// <summary>
        /// Key of the single SerializationInfo entry; writer and reader must use the same name, or
        /// GetString throws on restore.
        /// </summary>
        private const string SERIALIZED_XML = "FaxLogXml";

        /// <summary>
        /// Created once in the constructor and returned by FaxLog, so the property and
        /// Tables["FaxLog"] refer to the same table.
        /// </summary>
        private FaxLogDataTable m_FaxLog;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FaxLogDataSet()
        {
            DataSetName = "FaxLogDataSet";
            m_FaxLog = new FaxLogDataTable();
            // The table must be in Tables before any ReadXml call, since reading with IgnoreSchema
            // only fills tables that already exist.
            Tables.Add(m_FaxLog);
        }

        /// <summary>
        /// リモート呼出しで受け取ったデータから復元する
        /// </summary>
        protected FaxLogDataSet(SerializationInfo info, StreamingContext context)
            : this()
        {
            // The this() call has already added the typed table; with IgnoreSchema the FaxLog
            // elements are matched to its columns, and data with no matching table or column is
            // dropped.
            using (StringReader reader = new StringReader(info.GetString(SERIALIZED_XML)))
            {
                ReadXml(reader, XmlReadMode.IgnoreSchema);
            }
            // Rows loaded by ReadXml are in the Added state; accepting them makes every row
            // Unchanged, so the receiver sees a plain page rather than pending inserts.
            AcceptChanges();
        }

        /// <summary>
        /// 型付きのテーブルのままリモート呼出しで渡せるよう、行をXMLで格納する
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            using (StringWriter writer = new StringWriter())
            {
                // Writes current row values only, without schema, row states or original values,
                // and the base serialization is not called, so this string is the whole payload.
                WriteXml(writer, XmlWriteMode.IgnoreSchema);
                info.AddValue(SERIALIZED_XML, writer.ToString());
            }
        }

        /// <summary>
        /// FAXログテーブル
        /// </summary>
        public FaxLogDataTable FaxLog
        {
            get { return m_FaxLog; }
        }

        /// <summary>
        /// FAXログテーブル
        /// </summary>
        public class FaxLogDataTable : DataTable
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public FaxLogDataTable()
                : base("FaxLog")
            {
                // Column order and types here define both the typed accessors and what the
                // deserializing side can read back from the XML.
                LogNoColumn = Columns.Add("LogNo", typeof(int));
                StatusColumn = Columns.Add("Status", typeof(byte));
                OpUserColumn = Columns.Add("OpUser", typeof(string));
                ConfirmDateColumn = Columns.Add("ConfirmDate", typeof(DateTime));
                ReceivedDateColumn = Columns.Add("ReceivedDate", typeof(DateTime));
                SortFilePathColumn = Columns.Add("SortFilePath", typeof(string));
                ReceiverMfpIPColumn = Columns.Add("ReceiverMfpIP", typeof(string));
                ReceiverFaxIdColumn = Columns.Add("ReceiverFaxId", typeof(string));
                SenderFaxIdColumn = Columns.Add("SenderFaxId", typeof(string));
                SenderCompanyColumn = Columns.Add("SenderCompany", typeof(string));
                SenderSectionColumn = Columns.Add("SenderSection", typeof(string));
                SenderNameColumn = Columns.Add("SenderName", typeof(string));
                FolderUserColumn = Columns.Add("FolderUser", typeof(string));
                FolderPassColumn = Columns.Add("FolderPass", typeof(string));
                NoticeGroupColumn = Columns.Add("NoticeGroup", typeof(string));
                // LogNo is the primary key, so adding a second row with an existing log number
                // fails, and Rows.Find can look rows up by log number.
                PrimaryKey = new DataColumn[] { LogNoColumn };
            }

            /// <summary>ログ番号</summary>
            public DataColumn LogNoColumn { get; private set; }
            /// <summary>確認状態（EnumFaxLogStatus）</summary>
            public DataColumn StatusColumn { get; private set; }
            /// <summary>確認者名</summary>
            public DataColumn OpUserColumn { get; private set; }
            /// <summary>確認日時</summary>
            public DataColumn ConfirmDateColumn { get; private set; }
            /// <summary>受信日時</summary>
            public DataColumn ReceivedDateColumn { get; private set; }
            /// <summary>仕分けファイルパス</summary>
            public DataColumn SortFilePathColumn { get; private set; }
            /// <summary>受信複合機IPアドレス</summary>
            public DataColumn ReceiverMfpIPColumn { get; private set; }
            /// <summary>受信FAX ID</summary>
            public DataColumn ReceiverFaxIdColumn { get; private set; }
            /// <summary>送信元FAX番号</summary>
            public DataColumn SenderFaxIdColumn { get; private set; }
            /// <summary>送信元会社名</summary>
            public DataColumn SenderCompanyColumn { get; private set; }
            /// <summary>送信元部署名</summary>
            public DataColumn SenderSectionColumn { get; private set; }
            /// <summary>送信元担当者名</summary>
            public DataColumn SenderNameColumn { get; private set; }
            /// <summary>仕分けフォルダのユーザー</summary>
            public DataColumn FolderUserColumn { get; private set; }
            /// <summary>仕分けフォルダのパスワード</summary>
            public DataColumn FolderPassColumn { get; private set; }
            /// <summary>通知グループ</summary>
            public DataColumn NoticeGroupColumn { get; private set; }
        }
    }
}
