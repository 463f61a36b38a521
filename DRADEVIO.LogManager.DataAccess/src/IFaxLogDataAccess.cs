using System.Collections.Generic;

namespace DRADEVIO.LogManager.DataAccess
{
    /// <summary>
    /// FAXログサーバーへのアクセス
    /// </summary>
    public interface IFaxLogDataAccess
    {
        /// <summary>
        /// 条件に合うFAXログを1ページ分取得する
        /// </summary>
        /// <param name="machineName">要求元PC名</param>
        /// <param name="condition">検索条件</param>
        /// <returns>取得結果</returns>
        PageResult Find(string machineName, FaxLogCondition condition);

        /// <summary>
        /// FAXログの確認状態を変更する
        /// </summary>
        /// <param name="machineName">要求元PC名</param>
        /// <param name="user">確認者名</param>
        /// <param name="logNo">ログ番号</param>
        /// <param name="status">変更後の状態</param>
        /// <returns>変更結果</returns>
        ConfirmResult Confirm(string machineName, string user, int logNo, EnumFaxLogStatus status);

        /// <summary>
        /// ホストとアカウントに割り当てられた通知グループを取得する
        /// </summary>
        /// <param name="host">ホスト名またはIPアドレス</param>
        /// <param name="account">アカウント</param>
        /// <returns>通知グループ名の一覧</returns>
        List<string> FindNoticeGroup(string host, string account);
    }
}
