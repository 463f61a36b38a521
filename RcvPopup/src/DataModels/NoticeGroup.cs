/*
 * One notification group: a name and whether it shows a popup, kept in the NoticeGroupList of
 * FaxLogSetting.
 */
namespace RcvPopup.DataModels
{
    /// <summary>
    /// 通知グループ
    /// </summary>
    public class NoticeGroup
    {
        private string m_NoticeGroupName;
        private bool m_IsPopup;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NoticeGroup()
        {
            // XmlSerializer needs this parameterless constructor to rebuild list items, so
            // elements missing from the XML leave an empty name and popups on.
            NoticeGroupName = "";
            IsPopup = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">通知グループ名</param>
        /// <param name="isPopup">ポップアップ有無</param>
        public NoticeGroup(string name, bool isPopup)
        {
            NoticeGroupName = name;
            IsPopup = isPopup;
        }

        /// <summary>
        /// 通知グループ名
        /// </summary>
        public string NoticeGroupName
        {
            get
            {
                return m_NoticeGroupName;
            }
            set
            {
                m_NoticeGroupName = value;
            }
        }

        /// <summary>
        /// ポップアップ有無
        /// </summary>
        public bool IsPopup
        {
            get
            {
                return m_IsPopup;
            }
            set
            {
                m_IsPopup = value;
            }
        }

        public override string ToString()
        {
            // List and combo box controls display items through ToString, so returning the name
            // shows each group by its name.
            return NoticeGroupName;
        }
    }
}
