/*
 * Carries the popup application settings, with the constructor supplying the defaults shown on the
 * settings screen. LogSize is read by the receive log, where 0 turns trimming off.
 */
namespace RcvPopup.DataModels
{
    /// <summary>
    /// ポップアップ設定情報（Data\PopupSetting.xml）
    /// </summary>
    public class PopupSetting
    {
        /// <summary>
        /// コンストラクタ（設定画面の初期値）
        /// </summary>
        public PopupSetting()
        {
            // Defaults are port 9999, speed 4 of the 0 to 7 range, 15 seconds on screen, auto
            // close on, no sound, and log saving on with no size limit; a click opens the folder
            // rather than the file.
            Port = 9999;
            PopupSpeed = 4;
            PopupTime = 15;
            IsPopupAutoClose = true;
            IsSound = false;
            SoundFile = "";
            IsSaveLog = true;
            LogSize = 0;
            IsOpenFile = false;
        }

        /// <summary>受信ポート番号</summary>
        public int Port { get; set; }

        /// <summary>ポップアップ速度（0～7）</summary>
        public int PopupSpeed { get; set; }

        /// <summary>ポップアップ表示時間（秒）</summary>
        public int PopupTime { get; set; }

        /// <summary>ポップアップを自動的に閉じるか</summary>
        public bool IsPopupAutoClose { get; set; }

        /// <summary>効果音を鳴らすか</summary>
        public bool IsSound { get; set; }

        /// <summary>
        /// Null assignments are stored as an empty string, so SoundFile never returns null.
        /// </summary>
        private string m_SoundFile = "";
        /// <summary>効果音ファイル</summary>
        public string SoundFile
        {
            get { return m_SoundFile; }
            set { m_SoundFile = value ?? ""; }
        }

        /// <summary>受信ログを保存するか</summary>
        public bool IsSaveLog { get; set; }

        /// <summary>最大ログファイルサイズ（Kbyte、0は無制限）</summary>
        public int LogSize { get; set; }

        /// <summary>通知クリック時にファイルを開くか（false はフォルダを開く）</summary>
        public bool IsOpenFile { get; set; }
    }
}
