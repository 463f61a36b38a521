/*
 * Loads and holds the receiving application's settings: application settings, notification group
 * settings, fax log settings and fixed dialog messages, each read from XML with XmlSerializer. The
 * constructor runs the loads in a fixed order: application settings first, then
 * CheckApplicationSetting normalizes the log path and creates its folder, then messages, popup
 * settings and fax log settings. Most paths are built from GetApplicationDataPath, a folder at the
 * root of the system drive, while the message file comes from the executable's base folder. Loaded
 * objects stay in private fields exposed as properties; GetMessage and Output read them, and
 * DataSave and DataSaveFaxLogSetting write popup and fax log settings back.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Resources;
using RcvPopup.DataModels;
using DRADEVIO.CommonControl.Control;
using DRADEVIO.CommonControl;

namespace RcvPopup.Control
{
    /// <summary>
    /// 内部データ管理クラス
    /// ※シングルトン
    /// 以下の情報を管理する
    /// ・通知グループ設定情報 PopupSetting
    /// ・制御系情報設定情報ApplicationSetting
    /// ・FAXログ設定情報 FaxLogSetting
    /// </summary>
    public class InternalDataControl
    {
        #region 定数
        /// <summary>
        /// アプリケーションログ出力フォルダ
        /// </summary>
        private const string DEFAULT_APLOGFOLDER = "ApLog";

        /// <summary>
        /// アプリケーションデータフォルダ
        /// </summary>
        private const string APP_DATA_PATH = "仕分け名人 受信アプリケーション\\";

        /// <summary>
        /// FAXログ設定ファイルパス
        /// </summary>
        private const string FAXLOG_SETTING_FILE_PATH = "Data\\FaxLogSetting.xml";

        /// <summary>
        /// デフォルト設定ファイルパス
        /// </summary>
        private const string DEFAULT_SETTING_FILE_PATH = "Data\\DefaultSetting.xml";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InternalDataControl()
        {
            // Application settings are loaded before CheckApplicationSetting because that method
            // dereferences m_ApplicationSetting, which ApplicationSettingLoad assigns on every
            // path, falling back to a default instance on failure.
            bool ret;
            //************************* 設定ファイル読込 ******************************
            // アプリケーションフォルダ取得
            string appFld;
            // The data path already ends with a backslash, so names like
            // Data\ApplicationSetting.xml are appended directly; with SystemDrive C: this gives
            // C:\ plus the application folder plus Data\ApplicationSetting.xml.
            appFld = GetApplicationDataPath();

            // アプリケーション設定ファイル読込
            ApplicationSettingLoad(appFld + "Data\\ApplicationSetting.xml");

            //アプリケーション設定チェック
            CheckApplicationSetting();

            // API定型メッセージ読込
            PopupAPMessageLoad(System.AppDomain.CurrentDomain.BaseDirectory + "Message\\Jp\\PopupAPMessage.xml");

            // 通知グループ設定ファイル読込
            ret = PopupSettingLoad(appFld + "Data\\PopupSetting.xml");
            // PopupSettingLoad returns false only when something in its try block throws, such as
            // opening or deserializing an existing file; a missing file yields defaults and true,
            // so this second log line marks an unreadable file rather than an absent one.
            if (!ret)
            {
                string msg = "設定ファイルの読込に失敗しました。";
                LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, msg);
            }

            // Unlike the popup load, the fax log load returns false both for a missing file and
            // for a failed read, so this message is logged in either case; the outcome is also
            // kept in m_FaxLogSettingReadSuccess for IsFaxEnabled.
            ret = FaxLogSettingLoad(GetApplicationDataPath() + FAXLOG_SETTING_FILE_PATH);
            if (!ret)
            {
                string msg = "設定ファイルの読込に失敗しました。";
                LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, msg);
            }

            // リソース定型メッセージ用リソースマネージャー
            Assembly asm = Assembly.GetExecutingAssembly();
            // The resource base name is the assembly name plus .Properties.MyStrings;
            // ResourceManager does not check here that the resource exists, so a wrong name only
            // shows up when a string is looked up through RM.
            m_RM = new ResourceManager(asm.GetName().Name + ".Properties.MyStrings", asm);
        }
        #endregion

        #region プロパティ

        private ResourceManager m_RM;
        /// <summary>
        /// リソース定型メッセージ用リソースマネージャー
        /// </summary>
        public ResourceManager RM
        {
            get { return m_RM; }
            set { m_RM = value; }
        }

        /// <summary>
        /// ApplicationSettingLoad assigns this on every path, with a default instance when the file
        /// is missing or unreadable; CheckApplicationSetting and Output read it without a null
        /// check.
        /// </summary>
        private ApplicationSetting m_ApplicationSetting;
        /// <summary>
        /// アプリケーション設定
        /// </summary>
        public ApplicationSetting ApplicationSetting
        {
            get { return m_ApplicationSetting; }
            set { m_ApplicationSetting = value; }
        }

        /// <summary>
        /// Filled by PopupSettingLoad, replaced by a default instance when the file is missing or
        /// bad, and written out by DataSave.
        /// </summary>
        private PopupSetting m_PopupSetting;
        /// <summary>
        /// 通知グループ情報
        /// </summary>
        public PopupSetting PopupSetting
        {
            get { return m_PopupSetting; }
            set { m_PopupSetting = value; }
        }

        /// <summary>
        /// Within this class it is set only by PopupAPMessageLoad, which throws instead of falling
        /// back to a default; GetMessage enumerates it without a null check.
        /// </summary>
        private PopupAPMessageList m_PopupAPMessageList;
        /// <summary>
        /// API定型メッセージ
        /// </summary>
        public PopupAPMessageList PopupAPMessageList
        {
            get { return m_PopupAPMessageList; }
            set { m_PopupAPMessageList = value; }
        }

        /// <summary>
        /// The constructor loads this from the same Data\FaxLogSetting.xml path under the data
        /// folder that DataSaveFaxLogSetting writes to.
        /// </summary>
        private FaxLogSetting m_FaxLogSetting;
        /// <summary>
        /// 受信ログ設定
        /// </summary>
        public FaxLogSetting FaxLogSetting
        {
            get { return m_FaxLogSetting; }
            set { m_FaxLogSetting = value; }
        }

        /// <summary>
        /// FAXログ設定読込成功有無
        /// </summary>
        private bool m_FaxLogSettingReadSuccess;
        
        /// <summary>
        /// 通知グループ設定読込
        /// <para>戻り値 : true(読込みに成功), false(読込みに失敗)</para>
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public bool PopupSettingLoad(
            string filePath)        // ファイルパス名
        {
            // A missing file is not treated as an error: defaults are used and true is returned,
            // e.g. when PopupSetting.xml does not exist yet.
            bool result = true;

            // Attributes are reset before opening because FileStream with only a FileMode opens
            // for read and write, which fails on a read-only file; any exception from that, from
            // opening or from malformed XML falls to the catch, which logs, substitutes a default
            // and returns false.
            try
            {
                //ファイルが存在しない場合
                if (!File.Exists(filePath))
                {
                    // デバッグログ出力
                    LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, string.Format("設定ファイル読込に失敗しました。デフォルト設定で起動します。filePath={0}", filePath));
                    m_PopupSetting = new PopupSetting();
                    return result;
                }


                //読み取り専用属性があればはずしておく
                File.SetAttributes(filePath, FileAttributes.Normal);

                //XMLシリアライザオブジェクトを作成
                XmlSerializer serializer = new XmlSerializer(typeof(PopupSetting));
                //ファイルを開く
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    //XMLファイルから読み込み、逆シリアル化する
                    m_PopupSetting = (PopupSetting)serializer.Deserialize(fs);
                }

            }
            catch
            {
                result = false;
                LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, string.Format("設定ファイル読込に失敗しました。デフォルト設定で起動します。filePath={0}", filePath));
                // The default replaces whatever the field held before, so a failed reload also
                // discards earlier popup settings.
                m_PopupSetting = new PopupSetting();
            }

            return result;
        }

        /// <summary>
        /// API定型メッセージ読込
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void PopupAPMessageLoad(string filePath)
        {
            // Unlike the other loads there is no try/catch and no default: a missing file shows an
            // error box, logs and throws, and an unreadable or malformed file lets the
            // serializer's exception propagate, which in the constructor stops the instance from
            // being created.
            const string APP_ERROR_MSG = "メッセージファイルの読込に失敗しました。";
            const string APP_ERROR_MSG_TITLE = "エラー";

            // ファイルが存在しない場合
            if (!File.Exists(filePath))
            {
                // MessageBox.Show blocks until the user presses OK, so the log line and the
                // exception follow only after the box is dismissed.
                System.Windows.Forms.MessageBox.Show(APP_ERROR_MSG, APP_ERROR_MSG_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                // エラーログ出力
                LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, string.Format("メッセージファイル読込に失敗しました。filePath={0}", filePath));
                throw new System.ApplicationException(string.Format("メッセージファイル読込に失敗しました。filePath={0}", filePath));
            }

            //読み取り専用属性があればはずしておく
            File.SetAttributes(filePath, FileAttributes.Normal);

            //XMLシリアライザオブジェクトを作成
            XmlSerializer serializer = new XmlSerializer(typeof(PopupAPMessageList));
            //ファイルを開く
            using (FileStream fs = new FileStream(filePath, FileMode.Open))
            {
                //XMLファイルから読み込み、逆シリアル化する
                m_PopupAPMessageList = (PopupAPMessageList)serializer.Deserialize(fs);
            }
        }

        /// <summary>
        /// アプリケーション設定読込
        /// </summary>
        /// <param name="settingFilePath">ファイルパス</param>
        public void ApplicationSettingLoad(string settingFilePath)
        {
            // Every failure path ends with a default ApplicationSetting whose LogFilePath is the
            // relative name ApLog, which CheckApplicationSetting later turns into a full path.
            try
            {
                //ファイルが存在しない場合
                if (!File.Exists(settingFilePath))
                {
                    // デバッグログ出力
                    LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, string.Format("アプリケーション設定の読込に失敗しました。デフォルト設定で起動します。filePath={0}", settingFilePath));
                    m_ApplicationSetting = new ApplicationSetting();
                    return;
                }

                //読み取り専用属性があればはずしておく
                File.SetAttributes(settingFilePath, FileAttributes.Normal);

                //XMLシリアライザオブジェクトを作成
                XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSetting));
                //ファイルを開く
                using (FileStream fs = new FileStream(settingFilePath, FileMode.Open))
                {
                    //XMLファイルから読み込み、逆シリアル化する
                    m_ApplicationSetting = (ApplicationSetting)serializer.Deserialize(fs);
                    fs.Close();
                }
            }
            catch
            {
                // デバッグログ出力
                LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, string.Format("アプリケーション設定の読込に失敗しました。デフォルト設定で起動します。filePath={0}", settingFilePath));
                m_ApplicationSetting = new ApplicationSetting();
            }
        }


        /// <summary>
        /// FAXログ設定読込
        /// <para>戻り値 : true(読込みに成功), false(読込みに失敗)</para>
        /// </summary>
        /// <param name="settingFilePath">ファイルパス</param>
        public bool FaxLogSettingLoad(string settingFilePath)
        {
            // The flag is cleared up front so a failed reload also turns IsFaxEnabled off, not
            // only a failed first load.
            m_FaxLogSettingReadSuccess = false;

            try
            {
                //ファイルが存在しない場合
                if (!File.Exists(settingFilePath))
                {
                    m_FaxLogSettingReadSuccess = false;
                    // デバッグログ出力
                    LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, string.Format("アプリケーション設定の読込に失敗しました。デフォルト設定で起動します。filePath={0}", settingFilePath));
                    m_FaxLogSetting = new FaxLogSetting();
                    return m_FaxLogSettingReadSuccess;
                }

                //読み取り専用属性があればはずしておく
                File.SetAttributes(settingFilePath, FileAttributes.Normal);


                //XMLシリアライザオブジェクトを作成
                XmlSerializer serializer = new XmlSerializer(typeof(FaxLogSetting));
                //ファイルを開く
                using (FileStream fs = new FileStream(settingFilePath, FileMode.Open))
                {
                    //XMLファイルから読み込み、逆シリアル化する
                    m_FaxLogSetting = (FaxLogSetting)serializer.Deserialize(fs);
                    fs.Close();
                    // Set only after Deserialize returns, so a file that exists but fails to parse
                    // leaves the flag false.
                    m_FaxLogSettingReadSuccess = true;
                }
            }
            catch (Exception ex)
            {
                m_FaxLogSettingReadSuccess = false;
                // デバッグログ出力
                LogControl.Output(GetApplicationDataPath() + DEFAULT_APLOGFOLDER, string.Format("アプリケーション設定の読込に失敗しました。デフォルト設定で起動します。filePath={0}\r\n{1}", settingFilePath, ex.StackTrace));
                // The default has empty user, address and host name, port 9998 and an empty notice
                // group list, so callers get a usable object rather than null after a failed read.
                m_FaxLogSetting = new FaxLogSetting();
            }

            return m_FaxLogSettingReadSuccess;
        }

        /// <summary>
        /// Fax設定が正しく読込まれたかどうかを確認
        /// <para>戻り値 : true(接続設定正常あり), false(接続設定不正もしくは未）</para>
        /// </summary>
        /// <returns></returns>
        public bool IsFaxEnabled()
        {
            // FAXログ設定読込に成功かつデフォルト設定ファイルが存在する
            return (m_FaxLogSettingReadSuccess && File.Exists(GetApplicationDataPath() + DEFAULT_SETTING_FILE_PATH));
        }

        #endregion

        /// <summary>
        /// アプリケーション設定チェック
        /// </summary>
        /// <remarks>
        ///     「ログ出力先」がnullの場合はデフォルト設定を行い、
        ///      フォルダ名が記載されている場合(パスが含まれていない)はアプリケーションのパスを付加する。
        /// </remarks>
        private void CheckApplicationSetting()
        {
            
            // A file without a LogFilePath element keeps the ApplicationSetting default ApLog, so
            // this branch covers an explicit null value.
            if (m_ApplicationSetting.LogFilePath == null)
            {
                // 出力先が未設定の場合、デフォルトを設定
                m_ApplicationSetting.LogFilePath = GetApplicationDataPath() + DEFAULT_APLOGFOLDER;
            }

            // Example: Logs is not rooted and becomes the data folder path plus Logs; D:\Log is
            // rooted and kept, and so is \Log, because a leading backslash also counts as rooted.
            if (!Path.IsPathRooted(m_ApplicationSetting.LogFilePath))
            {
                // 出力先にルート(C:\～)が記載されていない場合、フォルダ名が設定されていると判断し、
                // アプリケーションフォルダを付加
                m_ApplicationSetting.LogFilePath = GetApplicationDataPath() + m_ApplicationSetting.LogFilePath;
            }

            // パスの末尾が￥が無い場合は付与
            string logFilePath = m_ApplicationSetting.LogFilePath;
            // The string cannot be empty here, since both a rooted value and the data path prefix
            // are non-empty; the added backslash goes only into the local variable used for the
            // directory test, and LogFilePath keeps the value set above.
            if (logFilePath.Substring(logFilePath.Length - 1) != "\\")
            {
                logFilePath = logFilePath + "\\";
            }

            //管理情報出力先フォルダが存在しない場合は作成する
            if (!Directory.Exists(logFilePath))
            {
                // CreateDirectory also creates missing parent folders; an exception here, e.g. for
                // an invalid or inaccessible path, is not caught and leaves the constructor.
                Directory.CreateDirectory(logFilePath);
            }
        }

        /// <summary>
        /// アプリケーションデータパスを取得
        /// </summary>
        public static string GetApplicationDataPath()
        {
            // SystemDrive is normally a drive like C:, giving C:\ plus the application folder,
            // which ends in a backslash; if the variable is unset, concatenation treats null as
            // empty and the result starts with a backslash.
            return System.Environment.GetEnvironmentVariable("SystemDrive") + @"\" + APP_DATA_PATH;
        }
        /// <summary>
        /// グループ設定情報保存
        /// </summary>
        /// <param name="filePath"></param>
        /// <remarks>XML形式で保存する</remarks>
        public bool DataSave(string filePath)
        {
            // FileMode.Create overwrites an existing file or creates a new one, but the folder
            // must already exist; otherwise the exception is caught, logged and false is returned.
            bool result = true;

            try
            {
                //XMLシリアライザオブジェクトを作成
                XmlSerializer serializer = new XmlSerializer(typeof(PopupSetting));
                //ファイルを開く
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    //XMLファイルに書き込む
                    serializer.Serialize(fs, m_PopupSetting);
                }
            }
            catch (Exception ex)
            {
                result = false;
                // スタックトレース出力
                LogControl.Output(EnumApLogOutputType.Error.ToString(), string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }

            return result;
        }
        /// <summary>
        /// FAXログ設定情報保存
        /// </summary>
        /// <remarks>XML形式で保存する</remarks>
        public bool DataSaveFaxLogSetting()
        {
            // Saves to the same path the constructor loads from, so a successful save is what the
            // next startup reads; the Data folder is not created here.
            string filePath = GetApplicationDataPath() + FAXLOG_SETTING_FILE_PATH;
            bool result = true;

            try
            {
                //XMLシリアライザオブジェクトを作成
                XmlSerializer serializer = new XmlSerializer(typeof(FaxLogSetting));
                //ファイルを開く
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    //XMLファイルに書き込む
                    serializer.Serialize(fs, m_FaxLogSetting);
                }
            }
            catch (Exception ex)
            {
                result = false;
                // スタックトレース出力
                LogControl.Output(EnumApLogOutputType.Error.ToString(), string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }

            return result;
        }

        /// <summary>
        /// メッセージ情報の取得
        /// </summary>
        /// <param name="ScreenID">画面ID</param>
        /// <param name="No">No</param>
        /// <param name="Type">種別</param>
        /// <returns>該当メッセージ情報</returns>
        public PopupAPMessage GetMessage(string ScreenID, string No, string Type)
        {
            // The result starts with all six fields empty, so when nothing matches the caller
            // receives an object with an empty Message rather than null.
            PopupAPMessage outMessage = new PopupAPMessage();

            // The loop does not stop at a match, so if several entries share ScreenID, No and
            // Type, the last one in list order wins; the string comparison is exact and
            // case-sensitive.
            foreach (PopupAPMessage item in m_PopupAPMessageList.PopupAPMsgList)
            {
                if (item.ScreenID == ScreenID && item.No == No && item.Type == Type)
                {
                    // Fields are copied into a new object, so changes the caller makes to the
                    // result do not alter the loaded message list.
                    outMessage.BtnType = item.BtnType;
                    outMessage.Message = item.Message;
                    outMessage.No = item.No;
                    outMessage.ScreenID = item.ScreenID;
                    outMessage.Title = item.Title;
                    outMessage.Type = item.Type;
                }
            }

            return outMessage;
        }

        /// <summary>
        /// 指定したタイプがログ出力対象か否かによってメッセージをログ出力する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="outputMsg"></param>
        public void Output(EnumApLogOutputType type, string outputMsg)
        {
            // A message is written when its type compares less than or equal to the configured
            // LogOutputType by the enum's underlying values, into the folder that
            // CheckApplicationSetting prepared at startup.
            string logFilePath = m_ApplicationSetting.LogFilePath;

            if (type <= m_ApplicationSetting.LogOutputType)
            {
                LogControl.Output(logFilePath, outputMsg);
            }
        }
    }
}
