using System;

namespace DRADEVIO.LogManager.DataAccess
{
    /// <summary>
    /// FAXログ検索条件（null の項目は条件なし）
    /// </summary>
    [Serializable]
    public class FaxLogCondition
    {
        /// <summary>通知グループ</summary>
        public string NoticeGroup { get; set; }
        /// <summary>1ページの件数</summary>
        public int CountParPage { get; set; }
        /// <summary>受信日（から）</summary>
        public DateTime ReceivedDataFrom { get; set; }
        /// <summary>受信日（まで）</summary>
        public DateTime ReceivedDateTo { get; set; }
        /// <summary>ページ番号（1から）</summary>
        public int Page { get; set; } = 1;
        /// <summary>確認状態</summary>
        public byte? Status { get; set; }
        /// <summary>受信FAX ID</summary>
        public string ReceiverFaxId { get; set; }
        /// <summary>送信元FAX番号</summary>
        public string SenderFaxId { get; set; }
        /// <summary>送信元会社名</summary>
        public string SenderCompany { get; set; }
    }
}
