/*
 * Plain settings object read from XML by XmlSerializer, which calls the parameterless constructor
 * before filling the elements it finds, so any element absent from the file keeps the defaults
 * here: log folder ApLog, log level Error and 10 retries.
 */
namespace RcvPopup.DataModels
{
    /// <summary>
    /// アプリケーション設定情報
    /// </summary>
    public class ApplicationSetting
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ApplicationSetting()
        {
            m_RetryCount = 10;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ApplicationSetting()
        {

        }

        /// <summary>
        /// リソースの解放
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Relative by default; at startup CheckApplicationSetting turns it into a path under the
        /// application data folder and creates that folder.
        /// </summary>
        private string m_LogFilePath = "ApLog";
        /// <summary>
        /// ログ出力先
        /// </summary>
        public string LogFilePath
        {
            get
            {
                return m_LogFilePath;
            }
            set
            {
                m_LogFilePath = value;
            }
        }

        /// <summary>
        /// InternalDataControl.Output writes a message only when its type compares less than or
        /// equal to this value.
        /// </summary>
        private EnumApLogOutputType m_LogOutputType = EnumApLogOutputType.Error;
        /// <summary>
        /// ログ出力タイプ
        /// </summary>
        public EnumApLogOutputType LogOutputType
        {
            get
            {
                return m_LogOutputType;
            }
            set
            {
                m_LogOutputType = value;
            }
        }

        private int m_RetryCount;
        /// <summary>
        /// リトライ回数
        /// </summary>
        public int RetryCount
        {
            get
            {
                return m_RetryCount;
            }
            set
            {
                m_RetryCount = value;
            }
        }

    }
}
