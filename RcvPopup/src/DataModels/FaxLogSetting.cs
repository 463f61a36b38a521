/*
 * Fax log settings, holding connection fields and a list of notice groups, loaded from and saved
 * to XML by InternalDataControl through XmlSerializer. The constructor gives every member a
 * non-null default: empty user, IP address and host name, IsHostName false, port 9998 and an empty
 * list; the same default instance is used when the file is missing or unreadable.
 */
using System.Collections.Generic;

namespace RcvPopup.DataModels
{
    /// <summary>
    /// FAXログ設定情報
    /// </summary>
    public class FaxLogSetting
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FaxLogSetting()
        {
            User = "";
            IPAddress = "";
            HostName = "";
            IsHostName = false;
            // Port stays 9998 when the XML has no Port element, since the serializer only
            // overwrites members present in the file.
            Port = 9998;
            // Starting with an empty list rather than null lets callers enumerate NoticeGroupList
            // without a check, as long as the XML does not set it to null.
            NoticeGroupList = new List<NoticeGroup>();
        }

        private string m_User;
        /// <summary>
        /// 送信元ユーザ名
        /// </summary>
        public string User
        {
            get
            {
                return m_User;
            }
            set
            {
                m_User = value;
            }
        }

        private string m_IPAddress;
        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IPAddress
        {
            get
            {
                return m_IPAddress;
            }
            set
            {
                m_IPAddress = value;
            }
        }


        private string m_HostName;
        /// <summary>
        /// ホスト名
        /// </summary>
        public string HostName
        {
            get
            {
                return m_HostName;
            }
            set
            {
                m_HostName = value;
            }
        }

        private bool m_IsHostName;
        /// <summary>
        /// アドレス接続先の指定
        /// </summary>
        public bool IsHostName
        {
            get
            {
                return m_IsHostName;
            }
            set
            {
                m_IsHostName = value;
            }
        }

        private int m_Port;
        /// <summary>
        /// ポート番号
        /// </summary>
        public int Port
        {
            get
            {
                return m_Port;
            }
            set
            {
                m_Port = value;
            }
        }

        private List<NoticeGroup> m_NoticeGroupList;
        /// <summary>
        /// 通知グループリスト
        /// </summary>
        public List<NoticeGroup> NoticeGroupList
        {
            get
            {
                return m_NoticeGroupList;
            }
            set
            {
                m_NoticeGroupList = value;
            }
        }
    }
}
