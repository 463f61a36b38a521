namespace RcvPopup
{
    /// <summary>
    /// アプリケーションログ出力タイプ（設定値以下のタイプを出力する）
    /// </summary>
    public enum EnumApLogOutputType
    {
        /// <summary>エラー</summary>
        Error,
        /// <summary>情報</summary>
        Info,
        /// <summary>デバッグトレース</summary>
        DebugTrace
    }
}
