using System;

namespace DRADEVIO.LogManager.DataAccess
{
    /// <summary>
    /// FAXログ検索結果（1ページ分）
    /// </summary>
    [Serializable]
    public class PageResult
    {
        /// <summary>条件に合う全件数</summary>
        public int Total { get; set; }
        /// <summary>ページ番号</summary>
        public int Page { get; set; }
        /// <summary>1ページの件数</summary>
        public int CountParPage { get; set; }
        /// <summary>このページのログ</summary>
        public FaxLogDataSet DataSet { get; set; }
    }
}
