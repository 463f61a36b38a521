/*
 * A fixed dialog message entry, keyed by screen ID, number and type, with button type, title and
 * text; PopupAPMessageList holds these after XmlSerializer reads the message file, and
 * InternalDataControl.GetMessage copies a matching entry into a new instance.
 */
using System;

namespace RcvPopup.DataModels
{
    /// <summary>
    /// メッセージ情報
    /// </summary>
    public class PopupAPMessage
    {
        /// <summary>
        /// Every field starts as an empty string, not null, so the fresh instance GetMessage
        /// returns when nothing matches has empty texts that callers can test.
        /// </summary>
        private string m_ScreenID = "";
        private string m_No = "";
        private string m_Type = "";
        private string m_BtnType = "";
        private string m_Title = "";
        private string m_Message = "";

        public PopupAPMessage()
        {
            m_ScreenID = "";
            m_No = "";
            m_Type = "";
            m_BtnType = "";
            m_Title = "";
            m_Message = "";

        }

        /// <summary>
        /// 画面ID
        /// </summary>
        public string ScreenID
        {
            get
            {
                return m_ScreenID;
            }
            set
            {
                m_ScreenID = value;
            }
        }

        /// <summary>
        /// メッセージNo
        /// </summary>
        public string No
        {
            // Stored as a string, so GetMessage matches numbers as text: 1 and 01 are different
            // keys.
            get
            {
                return m_No;
            }
            set
            {
                m_No = value;
            }
        }

        /// <summary>
        /// 種別
        /// </summary>
        public string Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        /// <summary>
        /// 使用ボタン
        /// </summary>
        public string BtnType
        {
            // Kept as plain text; how it maps to dialog buttons is decided outside this class.
            get
            {
                return m_BtnType;
            }
            set
            {
                m_BtnType = value;
            }
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public string Message
        {
            get
            {
                return m_Message;
            }
            set
            {
                m_Message = value;
            }
        }

    }
}
