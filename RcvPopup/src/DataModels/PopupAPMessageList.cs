/*
 * Holds the list of popup messages loaded from the message file; the list starts empty rather than
 * null, though the setter accepts any value, including null.
 */
using System.Collections.Generic;

namespace RcvPopup.DataModels
{
    /// <summary>
    /// メッセージ情報一覧（Message\Jp\PopupAPMessage.xml）
    /// </summary>
    public class PopupAPMessageList
    {
        private List<PopupAPMessage> m_PopupAPMsgList = new List<PopupAPMessage>();
        /// <summary>
        /// メッセージ一覧
        /// </summary>
        public List<PopupAPMessage> PopupAPMsgList
        {
            get { return m_PopupAPMsgList; }
            set { m_PopupAPMsgList = value; }
        }
    }
}
