using System;

namespace DRADEVIO.LogManager.DataAccess
{
    /// <summary>
    /// 確認状態変更の結果
    /// </summary>
    [Serializable]
    public class ConfirmResult
    {
        /// <summary>結果コード（EnumConfirmResult）</summary>
        public int Result { get; set; }
    }

    /// <summary>
    /// 確認状態変更の結果コード
    /// </summary>
    public enum EnumConfirmResult
    {
        /// <summary>成功</summary>
        OK,
        /// <summary>更新失敗</summary>
        NG,
        /// <summary>ログなし</summary>
        NONE,
        /// <summary>その他エラー</summary>
        Other,
        /// <summary>DB接続エラー</summary>
        ErrorDBConnect,
        /// <summary>レコードロック</summary>
        ErrorDBRecordLock,
        /// <summary>接続タイムアウト</summary>
        ErrorDBConnectionTimeOut,
        /// <summary>過負荷</summary>
        ErrorDBOverLoad
    }

    /// <summary>
    /// FAXログの確認状態
    /// </summary>
    public enum EnumFaxLogStatus
    {
        /// <summary>未読</summary>
        Unconfirmed = 0,
        /// <summary>確認中</summary>
        Confirming = 1,
        /// <summary>既読</summary>
        Confirmed = 2
    }
}
