/*
 * Runs a resident tray process that accepts line-based notices over TCP, shows each one as a
 * popup, and opens the folder or file a notice points to when it is clicked. Main holds a named
 * mutex so only one instance runs, builds the form without showing it, and runs a message loop
 * that ends in menClose_Click. The constructor starts a TcpListener, then a BackgroundWorker
 * accepts one connection per run; its completion handler restarts it, parses the text with
 * SplitSendData and adds a TaskbarNotifier. A timer posted to the UI thread prunes hidden popups
 * and resets cntNowShow, which must equal the list's Count before each Add. In FAX mode, group
 * names from notices are saved to settings and used to filter popups.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Media;
using DRADEVIO.LogManager.DataAccess;
using DRADEVIO.CommonControl.Control;
using RcvPopup.Control;

namespace RcvPopup
{
    /// <summary>
    /// メインプログラム
    /// </summary>
    public partial class frmMain : Form
    {
        #region メンバ定義

        /// <summary>RCV受信用TCPリスナー</summary>
        private TcpListener listener;

        /// <summary>RCV仕分けフォルダーパス</summary>
        private string rcvSortFolderPath;

        /// <summary>
        /// RCV仕分けファイル名
        /// </summary>
        private string rcvSortFileName;

        /// <summary>デフォルトポート番号</summary>
        private const Int32 DEFAULT_PORT = 9999;

        /// <summary>デフォルトタイマー</summary>
        private const Int32 DEFAULT_TIMER = 5 * 60 * 1000;

        /// <summary> 最大通知件数 </summary>
        private const Int32 MAX_SHOW_COUNT = 50;

        /// <summary>現在表示ポップアップ数</summary>
        private Int32 cntNowShow = 0;

        /// <summary>定周期タイマー</summary>
        System.Threading.Timer timer;        

        #endregion

        #region Main

        /// <summary>
        /// mainメソッド
        /// </summary>
        [STAThread]
        static void Main()
        {
            // WaitOne with a zero timeout returns at once; false means another process already
            // holds the mutex named after Application.ProductName, so this instance reports it and
            // quits.
            try
            {
                // Mutexの生成。
                System.Threading.Mutex mutex =
                    new System.Threading.Mutex(false,
                    Application.ProductName);
                // ハンドルを取得できるか調べる。
                if (mutex.WaitOne(0, true))
                {
                    // ハンドルを取得できた場合は、普通にアプリケーションを
                    // 実行する。
                    Application.EnableVisualStyles();
                    // The form is built only for what its constructor sets up (tray icon,
                    // listener, worker, timer); Application.Run is called with no form, so the
                    // loop keeps running until Application.Exit and the form window itself is not
                    // shown here.
                    new frmMain();
                    Application.Run();
                    // Keeps the mutex reachable until the message loop ends, so the garbage
                    // collector cannot reclaim it and let a second instance start while this one
                    // is still running.
                    GC.KeepAlive(mutex);
                    // Mutexを閉じる。
                    mutex.Close();
                }
                else
                {
                    // ハンドルを取得できなかった場合は、すでに二重起動している
                    // ので、メッセージを表示して終了する。
                    MessageBox.Show(InternalDataControlSingleton.GetInstance().GetMessage("POP", "7", "ERR").Message);   /* 二重起動防止 */
                    // The duplicate-start message comes from the message table entry POP/7/ERR,
                    // and the event is also written to the application log before quitting.
                    InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[Message] 二重起動の為、アプリケーションを終了します。"
                        ));
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                //このログ出力が呼ばれることはないと思われます。
                LogControl.Output(InternalDataControl.GetApplicationDataPath() + "ApLog", string.Format("[StackTrace] {0} [Message] {1} ",ex.StackTrace, ex.Message)); 
                // This catch logs through LogControl straight into the ApLog path, not through the
                // singleton, so it can still record failures that happen inside the singleton
                // itself.
                Application.Exit();
            }
        }

        #endregion
        #region 仕分けお知らせポップアップ
        /// <summary>
        /// Popups in the order they were created; taskbarNotifier[cntNowShow] names the newest
        /// entry right after an Add only because cntNowShow is kept equal to Count beforehand.
        /// </summary>
        List < TaskbarNotifier > taskbarNotifier;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// FAX受信通知アプリケーションの初期化を行います。
        /// </summary>
        public frmMain()
        {
            // Created before anything else, since the timer and the worker's completion handler
            // both read this list.
            taskbarNotifier = new List<TaskbarNotifier>();
            // Order matters: Init sets texts on menu items that InitializeComponent creates, and
            // the tray icon attaches menMenu, so both must follow it.
            InitializeComponent();
            Init();//表示用初期化
            InitializeComponent_NotifyIcon(); // タスクバー常駐アイコンの構築
            // Sets m_FaxMode, which SplitSendData reads; it runs before the worker starts at the
            // end of the constructor, so the first notice is parsed in the right mode.
            InitializeFaxLogSearchComponent();   //FAX受信ログ閲覧用通信
            // Handlers are attached here in code because menShowSetting_Click swaps in a new
            // worker on a port change and attaches the same two handlers again.
            bgWorker.DoWork += new DoWorkEventHandler(this.bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
           
            //出来た瞬間に作る
            //定周期タイマー構築
            //ポップアップの一覧と画面はUIスレッドで扱うため、定周期処理はUIスレッドへ渡す
            SynchronizationContext uiContext = SynchronizationContext.Current;
            // Timer callbacks run on a pool thread; Post sends OnTimer to the UI context captured
            // above, which exists because controls were already created on this thread, so the
            // list is never touched from two threads.
            TimerCallback method = new TimerCallback(o => uiContext.Post(OnTimer, o));
            // Both the first due time and the period are DEFAULT_TIMER, 5 * 60 * 1000 = 300000 ms,
            // so pruning happens every five minutes.
            timer = new System.Threading.Timer(method, null, DEFAULT_TIMER, DEFAULT_TIMER);

            try
            {
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();

                // Binds to every local address on the configured port; if the port is taken or
                // invalid, the catch below picks another one.
                listener = new TcpListener(IPAddress.Any, internalData.PopupSetting.Port);
                listener.Start();
            }
            catch
            {
                // Tries ports upward from DEFAULT_PORT (9999) until one starts. Example:
                // configured port 8000 and port 9999 both busy, 10000 free, so the listener runs
                // on 10000 and the message shows 10000 and 8000.
                Int32 cntPort = DEFAULT_PORT;
                while (true)
                {
                    if (ListenerStart(cntPort))
                    {
                        break;
                    }
                    ++cntPort;
                }
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();
                // Message POP/1/ERR takes {0} as the port now in use and {1} as the configured
                // port, and the same text is shown and logged.
                var messageItem = internalData.GetMessage("POP", "1", "ERR");
                MessageBox.Show(
                    string.Format(messageItem.Message, cntPort, internalData.PopupSetting.Port),
                    messageItem.Title
                    );
                internalData.Output(EnumApLogOutputType.Info, string.Format(messageItem.Message, cntPort, internalData.PopupSetting.Port));

                // Only the in-memory setting is changed, so later settings dialogs and port
                // comparisons start from the port actually in use.
                internalData.PopupSetting.Port = cntPort;

            }
            // Starts the first blocking accept; every later accept is started from
            // bgWorker_RunWorkerCompleted.
            bgWorker.RunWorkerAsync();
        }        
        #endregion

        #region メソッド

        /// <summary>
        /// 定周期処理
        /// </summary>
        /// <param name="o"></param>
        public void OnTimer(object o)
        {
            // Runs on the UI thread through Post, so it cannot interleave with
            // bgWorker_RunWorkerCompleted, which also edits this list on that thread.
            try
            {
                // Indexes of hidden popups are collected first because removing items while a
                // foreach runs over the same list would throw.
                int index = 0;
                List<int> removeIndexList = new List<int>();
                foreach (TaskbarNotifier tn in taskbarNotifier)
                {
                    if(tn.TaskbarState == TaskbarNotifier.TASKBARSTATES.HIDDEN)
                    {
                        removeIndexList.Add(index);
                    }
                    ++index;
                }
                // 後ろから削除してインデックスのずれを防ぐ
                removeIndexList.Reverse();
                // Removal goes from the highest index down. Example: four popups with 0 and 2
                // hidden gives [2, 0]; removing 2 first leaves index 0 unchanged, and two popups
                // remain.
                foreach (int id in removeIndexList)
                {
                    // Each hidden popup is disposed before it leaves the list, since nothing else
                    // holds a reference that would dispose it later.
                    taskbarNotifier[id].Dispose();
                    taskbarNotifier.RemoveAt(id);
                }
                // Restores the rule that cntNowShow equals Count, so the next Add in the
                // completion handler lands at index cntNowShow.
                cntNowShow = taskbarNotifier.Count;
            }
            catch (Exception ex)
            {
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();
                internalData.Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}",ex.StackTrace, ex.Message));
            }
        }
        
        /// <summary>
        /// リスナー開始.
        /// </summary>
        /// <param name="cntPort">接続ポート</param>
        /// <returns>State True=成功 False = 失敗</returns>
        private bool ListenerStart(Int32 cntPort)
        {
            // Returns false on any exception from building or starting the listener; the field is
            // overwritten on each try, so after a success it holds the started listener.
            bool State = true;
            try
            {
                InternalDataControlSingleton.GetInstance();
                listener = new TcpListener(IPAddress.Any, cntPort);
                listener.Start();
            }
            catch
            {
                State = false;
            }
            return State;
        }
        /// <summary>
        /// 表示用初期化
        /// </summary>
        public void Init()
        {
            // Replaces the designer's fixed menu texts with strings from the resource manager,
            // keys STR3_TOL_1 to STR3_TOL_5 in menu order.
            System.Resources.ResourceManager rm = InternalDataControlSingleton.GetInstance().RM;
            menAllClose.Text = rm.GetString("STR3_TOL_1");
            menShowLog.Text = rm.GetString("STR3_TOL_2");
            menShowSetting.Text = rm.GetString("STR3_TOL_3");
            menClose.Text = rm.GetString("STR3_TOL_4");
            menFaxLogApp.Text = rm.GetString("STR3_TOL_5");
        }

        #region イベント

        /// <summary>
        /// RCV仕分け情報通知の受取時のイベント.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // 受信用バイト数
            var bytes = new byte[4096];

            // 文字列格納用
            string data = null;

            // 受信したバイト配列サイズ
            int rcvSize;

            // TCP Listenerで受信用データ
            TcpClient client = null;

            // Runs on the worker thread and serves exactly one connection per run; AcceptTcpClient
            // blocks until a sender connects or the listener is stopped.
            try
            {
                client = listener.AcceptTcpClient();
                var clientEp = (IPEndPoint)client.Client.RemoteEndPoint;
                // The sender's address and host name are stored for AddNoticeGroup, which runs
                // later on the UI thread in the completion handler and may copy them into the FAX
                // log setting.
                m_LastAccessIPAddress = clientEp.Address.ToString();
                try
                {
                    // Reverse DNS lookup of the sender; if it fails, the IP address text is used
                    // as the host name instead.
                    m_LastAccessHostName = Dns.GetHostEntry(clientEp.Address).HostName;
                }
                catch
                {
                    m_LastAccessHostName = m_LastAccessIPAddress;
                }
                NetworkStream stream = client.GetStream();

                // Disposing the stream at the end of the block releases the connection after
                // reading.
                using (stream)
                {
                    // バイトデータを文字列に変換する
                    data = null;
                    // Reads until Read returns 0, which happens only when the sender closes its
                    // side, so one message is the whole byte stream of one connection.
                    while ((rcvSize = stream.Read(bytes, 0, bytes.Length)) != 0)
                    {
                        // Each chunk of up to 4096 bytes is decoded as UTF-8 and appended, so a
                        // long message arrives as one joined string.
                        data += Encoding.UTF8.GetString(bytes, 0, rcvSize);
                    }
                }

                //何も送らずに閉じられた場合も空データとして次の受信を続ける
                e.Result = data ?? string.Empty;
            }
            catch
            {
                //受付後の切断も空データとし、受付できない(リスナー停止)ときだけnullで受信を終える
                e.Result = client == null ? null : string.Empty;
                // Reached when accept, lookup or read throws; client is null only if the accept
                // itself failed, and that null result is what stops the completion handler from
                // starting another run.
                client?.Close();
            }
        }

        /// <summary>
        /// Asyncメソッドの実行完了ときのイベント.
        /// </summary>
        /// <param name="sender">処理を呼び出したオブジェクト</param>
        /// <param name="e">処理結果</param>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //RCVの仕分け情報通知からの情報が入ってくることを想定
            //  タイトル
            //  フォルダパス
            //  ファイル名(複数送信対応。|で区切る)
            string title = null;
            // Runs on the UI thread after each accept. All outputs start null or false and are
            // filled by SplitSendData through ref parameters.
            string body = null;
            string user = null;
            string pass = null;
            string logNo = null;
            // Stays null in non-FAX mode, because SplitSendData only fills it when m_FaxMode is
            // set.
            List<string> noticeGroup = null;
            bool isErrorNotice = false;

            // A non-null result restarts the worker before parsing, so the next connection can be
            // accepted while this notice is shown; a null result means the listener was stopped
            // and the loop ends.
            try
            {
                //リスナー
                if (e.Result != null)
                {
                    //新たにThread開始
                    bgWorker.RunWorkerAsync();


                    // An empty result still goes to SplitSendData, which finds no title and
                    // returns false, so an empty connection only produces log lines.
                    InternalDataControl internalData = InternalDataControlSingleton.GetInstance();

                    //送られてきた仕分け情報から通知用メッセージを作成
                    if (SplitSendData(e.Result.ToString(), ref title, ref body, ref user, ref pass, ref logNo, ref noticeGroup, ref isErrorNotice))
                    {
                        // cntNowShow only grows by one per shown popup and is reset by the timer
                        // or close-all, so an equality test with MAX_SHOW_COUNT (50) catches the
                        // cap; further notices are only logged until popups are pruned.
                        if (cntNowShow == MAX_SHOW_COUNT)
                        {
                            //表示が最大件数の場合は最大件数と通知しない旨のログを出して終了
                            //ダイアログ表示してしまうと、後続の通知が表示できないのでログ参照しか見る手段がないと思われる
                            string messageSrc = internalData.GetMessage("POP", "11", "ERR").Message;
                            internalData.Output(EnumApLogOutputType.Info, string.Format(messageSrc, MAX_SHOW_COUNT)
                                );
                        }
                        else if (IsNotNoticeGroup(noticeGroup))
                        {
                            // Reached when IsNotNoticeGroup finds every group in the notice
                            // registered with popups turned off.
                            internalData.Output(EnumApLogOutputType.Info, string.Format("[Message] ポップアップ通知しないグループなので表示しません。groupName={0}",noticeGroup));
                        }
                        else
                        {
                            //通知の設定
                            if(!isErrorNotice)
                            {
                                // Normal notices get the FAX mode flag and both click handlers;
                                // ContentClick opens the target and FaxLogClick opens the FAX log
                                // window like the tray menu does.
                                taskbarNotifier.Add(new TaskbarNotifier(m_FaxMode));
                                taskbarNotifier[cntNowShow].ContentClick += new EventHandler(ContentClick);
                                taskbarNotifier[cntNowShow].FaxLogClick += new EventHandler(menFaxLogApp_Click);
                                // The FAX log link is clickable only when a FAX log user is
                                // configured, the same test menMenu_Opening uses for the menu
                                // item.
                                taskbarNotifier[cntNowShow].FaxLogClickable = !string.IsNullOrEmpty(
                                    InternalDataControlSingleton.GetInstance().FaxLogSetting.User);
                            }
                            else
                            {
                                // Error notices (the dummy.swk case in SplitSendData) are built
                                // with false and get no content or FAX log click handler, so
                                // clicking them opens nothing.
                                taskbarNotifier.Add(new TaskbarNotifier(false));
                            }
                            // Every popup gets CloseClick, whose body is empty.
                            taskbarNotifier[cntNowShow].CloseClick += new EventHandler(CloseClick);

                            //音を鳴らす
                            if (internalData.PopupSetting.IsSound && File.Exists(internalData.PopupSetting.SoundFile))
                            {
                                // A sound plays only when enabled and the file exists; any
                                // playback error is logged and the popup is still shown.
                                try
                                {
                                    SoundPlayer player = new SoundPlayer(internalData.PopupSetting.SoundFile);
                                    player.Play();
                                }
                                catch (Exception ex)
                                {
                                    InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}",ex.StackTrace, ex.Message));
                                }                                
                            }

                            //通知を設定の情報で作成
                            taskbarNotifier[cntNowShow].Show(title, body
                                        , internalData.PopupSetting.PopupSpeed * 300
                                        , internalData.PopupSetting.PopupTime * 1000
                                        , internalData.PopupSetting.PopupSpeed * 300
                                        , internalData.PopupSetting.IsPopupAutoClose
                                        , user
                                        , pass);

                            // Show above receives PopupSpeed * 300 twice and PopupTime * 1000
                            // once; with speed 2 and time 5 that is 600, 5000 and 600. The count
                            // is raised after Show so it again equals Count.
                            ++cntNowShow;
                        }

                        // Groups are recorded even when the popup was skipped for the cap or a
                        // disabled group, so new groups still reach the settings.
                        if (noticeGroup != null && noticeGroup.Count > 0 )
                        {
                            AddNoticeGroup(noticeGroup);
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>  
        /// clientからの送信データを、各文字列単位に分解し通知用メッセージを作成
        /// </summary> 
        /// <param name="data">整形前データ</param>
        /// <param name="title">タイトル</param>
        /// <param name="body">通知本文</param>
        /// <param name="user">SMBユーザー名</param>
        /// <param name="pass">SMBユーザーのパスワード</param>
        /// <param name="logNo">ログ番号</param>
        /// <param name="noticeGroup">お知らせグループ</param>
        /// <param name="isErrorNotice">エラー通知かどうか</param>
        /// <returns>整形成功 true:成功 false:失敗</returns> 
        public bool SplitSendData(string data, ref string title, ref string body, ref string  user, ref string  pass, ref string logNo, ref List<string> noticeGroup, ref bool isErrorNotice)
        {
            // Expected text is line-based: title, folder path, file names split by '|', user,
            // password, and in FAX mode a log number and notice groups split by '|'. Results go
            // out through the ref parameters and the two path fields.
            char[] splitData = new char[] { '|' };
            // サブメッセージ作成もここで実施
            bool State = true;
            // Set when the file line holds several names; it selects the body that lists files
            // instead of one full path.
            bool isMultiFile = false;

            //パスワード(5行目)はログに残さない
            string[] logLines = data.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            // Line index 4 is the fifth line, the password; it is masked before the whole text is
            // logged, and an empty fifth line stays empty.
            if (logLines.Length > 4 && logLines[4].Length > 0)
            {
                logLines[4] = "********";
            }
            string messageLog = "PopupData=" + string.Join("\r\n", logLines);
            InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Info, messageLog);

            try
            {
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();
                using (StringReader sr = new StringReader(data))
                {
                    //データ仕様: 1行目=title,2行目=path,3行目=file,4行目=user,5行目=pass(FAXモード時は6行目=logNo,7行目=noticeGroup)
                    title = sr.ReadLine();
                    // Folder path and file names are kept in fields, not locals, and are changed
                    // in place by the FTP handling below.
                    rcvSortFolderPath = sr.ReadLine();
                    rcvSortFileName = sr.ReadLine();
                    user = sr.ReadLine();
                    pass = sr.ReadLine();
                    // In FAX mode two more lines are read; if the seventh line is missing,
                    // ReadLine returns null, the Split throws, and the catch below returns false.
                    if(m_FaxMode)
                    {
                        logNo = sr.ReadLine();
                        noticeGroup = new List<string>(sr.ReadLine().Split(splitData));
                    }


                    //Dataに欠損がある時処理しない
                    if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(rcvSortFolderPath) || string.IsNullOrEmpty(rcvSortFileName))
                    {
                        // Title, folder path and file name are all required; the other lines may
                        // be missing or empty.
                        State = false;
                    }
                    if(!State)
                    {
                        InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error,
                            string.Format( "[Message] " +  "受信文字列が不正です。title={0},rcvSortFolderPath={1},rcvSortFileName={2}"
                            ,title
                            ,rcvSortFolderPath
                            ,rcvSortFileName));
                        State = false;
                    }
                    else
                    {
                        //FTPのための文字列置換
                        if (rcvSortFolderPath.Substring(0, 3) == "ftp")
                        {
                            //"ftp:/"で始まる場合は"ftp://"に補正する
                            if (rcvSortFolderPath.Substring(0, 6) != "ftp://")
                            {
                                rcvSortFolderPath = rcvSortFolderPath.Replace("ftp:/", "ftp://");
                            }

                            if (user == null || user == "")
                            {
                                // An FTP notice with no user or password falls back to anonymous
                                // for both, and these values are stored in the popup and used in
                                // the URL built by ContentClick.
                                user = "anonymous";
                            }
                            if (pass == null || pass == "")
                            {
                                pass = "anonymous";
                            }
                        }

                        if (rcvSortFileName.Contains("|"))
                        {
                            isMultiFile = true;
                        }

                        // With log saving on, one sort-log row is written per file name. Example:
                        // "a.pdf|b.pdf" writes two rows with the same title and folder.
                        if (internalData.PopupSetting.IsSaveLog)
                        {
                            if (rcvSortFileName.Contains("|"))
                            {
                                foreach (string value in rcvSortFileName.Split(splitData))
                                {
                                    RcvSortLog.Output(internalData.PopupSetting, title, rcvSortFolderPath, value);
                                }

                            }
                            else
                            {
                                RcvSortLog.Output(internalData.PopupSetting, title, rcvSortFolderPath, rcvSortFileName);
                            }
                        }


                        var instance = InternalDataControlSingleton.GetInstance();

                        // Message 1 is the prefix before the path in the body, and ContentClick
                        // searches for that exact text to read the path back out, so the body
                        // format and ContentClick must change together.
                        var messageItem3 = instance.GetMessage("POP", "3", "WND");
                        var messageItem1 = instance.GetMessage("POP", "1", "WND");
                        var messageItem2 = instance.GetMessage("POP", "2", "WND");
                        var messageItem5 = instance.GetMessage("POP", "5", "WND");

                        // This file name marks an error notice: the body is message 5 plus the
                        // folder, and the popup gets no content click.
                        if(rcvSortFileName == "dummy.swk")
                        {
                            body = messageItem5.Message + "\r\n\r\n"
                                + rcvSortFolderPath;
                            isErrorNotice = true;
                        }
                        else if (isMultiFile)//複数
                        {
                            // Multi-file body: the path line is followed by a message 2 line
                            // listing names with commas, e.g. "a.pdf|b.pdf" becomes "a.pdf,b.pdf";
                            // ContentClick sees the extra line and opens only the folder.
                            body = messageItem3.Message + "\r\n\r\n"
                                + messageItem1.Message
                                + rcvSortFolderPath + "\r\n"
                                + messageItem2.Message
                                + rcvSortFileName.Replace('|', ',');
                        }
                        else if (rcvSortFolderPath.Substring(0, 3) == "ftp")//FTPの場合は/で接続すること
                        {
                            body = messageItem3.Message + "\r\n\r\n"
                                + messageItem1.Message
                                + rcvSortFolderPath + "/" + rcvSortFileName;
                        }
                        else
                        {
                            // Other paths are joined with a backslash, e.g. "\\srv\box" and
                            // "a.pdf" give "\\srv\box\a.pdf".
                            body = messageItem3.Message + "\r\n\r\n"
                                    + messageItem1.Message
                                    + rcvSortFolderPath + "\\" + rcvSortFileName;
                        }

                        State = true;
                    }              
                }
            }catch(Exception e)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}"
                    , e.StackTrace, e.Message));
                // Any exception in parsing, including short FTP paths that make Substring throw,
                // is logged and turned into false.
                State = false;
            }
            // 整形成功
            return State;
        }
        #region クリック
        /// <summary>
        /// Closeボタンをクリックしたときのメッセージ
        /// </summary>
        private void CloseClick(object obj, EventArgs e)
        {
        }

        /// <summary>
        /// Contentsボタンをクリックしたときのメッセージ
        /// </summary>
        private void ContentClick(object obj, EventArgs e)
        {
            // Reads the target back out of the popup's text: pCopyPath becomes the folder or file
            // path, csFlag says whether more lines follow it, and openFile holds the full file
            // path for the single-file case.
            string pCopyPath = "";
            bool csFlag = true;
            string openFile = "";
            try
            {
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();
                string messageSrc = internalData.GetMessage("POP", "1", "WND").Message;

                // Cuts the popup text at the first occurrence of the message 1 prefix, so the
                // first line read is "prefix + path"; if the prefix is absent, IndexOf gives -1
                // and Substring throws, which the outer catch logs.
                using (StringReader sr = new StringReader(((TaskbarNotifier)obj).ContentText.Substring(((TaskbarNotifier)obj).ContentText.IndexOf(messageSrc))))
                {
                    pCopyPath = sr.ReadLine();
                    // No more lines means a single-file body, whose path line already includes the
                    // file name; a multi-file body still has its message 2 line left.
                    if(sr.Peek() == -1)
                    {
                        csFlag = false;
                    }
                    //メッセージ内の改行でなく実データから、プレフィックス削除処理を行う
                    pCopyPath = pCopyPath.Substring(messageSrc.Length);


                    if(!csFlag)
                    {
                        openFile = pCopyPath;
                        // Single file: keep the full path for opening and reduce pCopyPath to its
                        // folder with a trailing backslash.
                        pCopyPath = Path.GetDirectoryName(pCopyPath);
                        pCopyPath += @"\";
                        if (pCopyPath.Substring(0, 3) == "ftp")
                        {
                            pCopyPath = pCopyPath.Insert(5, "/").Replace('\\', '/');
                        }
                    }
                    else
                    {
                        pCopyPath += @"\";
                    }
                    if (pCopyPath.Substring(0, 3) == "ftp")
                    {
                        pCopyPath = "ftp://" + ((TaskbarNotifier)obj).User + ":" + ((TaskbarNotifier)obj).Pass + "@" + pCopyPath.Substring(6);
                    }
                    else
                    {
                        // パスが"\\"で始まる場合はパスワード付きのネットワークパスなためSMB接続を試みる
                        if (pCopyPath.Substring(0, 2) == @"\\")
                        {
                            DRADEVIO.CommonControl.Access.SMBClient smbClient = new DRADEVIO.CommonControl.Access.SMBClient();

                            try
                            {
                                // The trailing backslash is made sure before the check and the
                                // connect, so both see the same folder form.
                                if (pCopyPath.Substring(pCopyPath.Length - 1) != @"\")
                                {
                                    pCopyPath = pCopyPath + @"\";
                                }

                                try
                                {
                                    // ディレクトリが存在しない場合はディレクトリが存在しないなどの原因でSMB接続に失敗したと仮定し
                                    // ログイン画面を表示するため、例外を発生させる。
                                    if(!Directory.Exists(pCopyPath))
                                    {
                                        // Connects with the credentials from the notice only when
                                        // the folder is not already reachable; a folder that is
                                        // already reachable is used as it is.
                                        smbClient.ConnectDisk(pCopyPath, ((TaskbarNotifier)obj).User, ((TaskbarNotifier)obj).Pass);
                                    }
                                }
                                catch (DRADEVIO.CommonControl.Access.SMBClientException)
                                {
                                    // On an SMB connect failure the user can enter credentials in
                                    // SMBLoginForm; anything but OK shows a failure message and
                                    // stops without opening anything.
                                    using (SMBLoginForm login = new SMBLoginForm(smbClient, pCopyPath))
                                    {                                        
                                        if (login.ShowDialog() != DialogResult.OK) { MessageBox.Show("ログインに失敗しました"); return; }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("SMB接続失敗 [StackTrace] {0} [Message] {1}"
                                    , ex.StackTrace, ex.Message));
                                // The debug trace records the path and user name but not the
                                // password.
                                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.DebugTrace, string.Format( "path={0}, user={1}"
                                    , pCopyPath, ((TaskbarNotifier)obj).User));
                                MessageBox.Show(
                                    string.Format(InternalDataControlSingleton.GetInstance().GetMessage("POP", "10", "ERR").Message,
                                    pCopyPath, "\r\n")
                                    );
                                return;
                            }
                        }
                        else if (!Directory.Exists(pCopyPath))
                        {
                            //仕分け先のフォルダが見つからない場合
                            MessageBox.Show(
                                string.Format(InternalDataControlSingleton.GetInstance().GetMessage("POP", "9", "ERR").Message,
                                pCopyPath, "\r\n")
                            );
                            return;
                        }
                    }
                    // Opening runs on a new thread each time so starting Explorer does not block
                    // the UI thread that runs popups and the accept loop.
                    if (!csFlag)
                    {
                        if (internalData.PopupSetting.IsOpenFile)
                        {
                            // With IsOpenFile set, a single-file notice opens the file itself;
                            // openFile is the path without the FTP credentials added above.
                            System.Threading.Thread thShowNetwork = new System.Threading.Thread(
                                new System.Threading.ParameterizedThreadStart(ShowFiles));
                            thShowNetwork.Start(openFile);
                        }
                        else
                        {
                            System.Threading.Thread thShowNetwork = new System.Threading.Thread(
                                new System.Threading.ParameterizedThreadStart(ShowExplorer));
                            thShowNetwork.Start(pCopyPath);
                        }
                    }
                    else
                    {
                        // Multi-file notices always open the folder, since there is no single file
                        // to pick.
                        System.Threading.Thread thShowNetwork = new System.Threading.Thread(
                            new System.Threading.ParameterizedThreadStart(ShowExplorer));
                        thShowNetwork.Start(pCopyPath);
                    }
                }
            }catch(Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
        }

        #endregion
        #endregion
        #endregion

        #region FAX受信ログ一覧制御

        /// <summary> アクセスIPアドレス </summary>
        string m_LastAccessIPAddress;
        /// <summary> 最後に受信したグループ名 </summary>
        string m_LastReceivedGroup;
        /// <summary> FAXモードであるか </summary>
        bool m_FaxMode = false;
        /// <summary> FAXログ閲覧アプリケーションが開かれているか </summary>
        bool m_IsfaxLogAppShow;
        /// <summary> アクセスホスト名 </summary>
        string m_LastAccessHostName;
        /// <summary>FAXログ取得DataAccessクラス</summary>
        IFaxLogDataAccess faxLogDataAccess;


        /// <summary>
        /// FAXシリーズのログデータにアクセスするクラスを取得
        /// </summary>
        private void InitializeFaxLogSearchComponent()
        {
            // m_FaxMode comes from the settings singleton and is read once here; settings changes
            // later do not switch it.
            var instance = InternalDataControlSingleton.GetInstance();
            m_FaxMode = instance.IsFaxEnabled();
            if (m_FaxMode)
            {
                var factory = RemoteDataAccessFactory.GetInstance();
                // The data access object is created only when both an IP address and a nonzero
                // port are set; otherwise it stays null and OpenFrmFaxLog receives null.
                if(!string.IsNullOrEmpty(instance.FaxLogSetting.IPAddress) && instance.FaxLogSetting.Port != 0)
                {
                    // IsHostName chooses whether the factory connects by host name or by IP
                    // address; the settings dialog path uses the same rule.
                    factory.Host = instance.FaxLogSetting.IsHostName ? instance.FaxLogSetting.HostName : instance.FaxLogSetting.IPAddress;
                    factory.Port = instance.FaxLogSetting.Port;
                    faxLogDataAccess = factory.CreateFaxLogDataAccess();
                }
            }
        }


        #region フォーム制御

        /// <summary>
        /// FAXログ検索画面
        /// </summary>
        /// <returns></returns>
        public void OpenFrmFaxLog(IFaxLogDataAccess dataAccess)
        {
            // Allows one FAX log window at a time; the flag and the disabled menu item are reset
            // in FaxLogClosed.
            if(m_IsfaxLogAppShow)
            {
                return;
            }
            menFaxLogApp.Enabled = false;
            m_IsfaxLogAppShow = true;
            // The window opens on the group of the most recent notice, as recorded by
            // AddNoticeGroup.
            frmFaxLog frmFax = new frmFaxLog(dataAccess, m_LastReceivedGroup);
            frmFax.FormClosed += FaxLogClosed;
            frmFax.Show();
        }

        /// <summary>
        /// FAXログ検索画面終了時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FaxLogClosed(object sender, EventArgs e)
        {
            // Clears the single-window flag, enables the menu again and disposes the closed
            // window, since a window opened with Show is not disposed by the caller.
            m_IsfaxLogAppShow = false;
            menFaxLogApp.Enabled = true;
            ((Form)sender).Dispose();
        }

        #endregion フォーム制御

        #region お知らせグループ・お知らせ対象グループ処理
        /// <summary>
        /// お知らせグループを設定に差分追加
        /// </summary>
        /// <param name="noticeGroup"></param>
        /// <returns></returns>
        protected bool AddNoticeGroup(List<string> noticeGroup)
        {
            // Only acts in FAX mode. Fills in a blank log server address and host name from the
            // last sender, adds any unseen group with popups enabled, saves when anything changed,
            // and returns whether the last group in the list was new.
            bool isNewGroup = false;
            bool state = true;
            bool isSetChanged = false;
            //FAXの時のみ
            if(m_FaxMode)
            {
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();
                var faxLogSetting = internalData.FaxLogSetting;

                //送信元のアドレスは未設定のときだけ登録する(設定済みのログサーバーは設定画面で変更する)
                if (string.IsNullOrEmpty(faxLogSetting.IPAddress))
                {
                    // Uses the address recorded in bgWorker_DoWork for this same connection, since
                    // the completion handler runs only after that work has finished.
                    faxLogSetting.IPAddress = m_LastAccessIPAddress;
                    isSetChanged = true;
                }
                if (string.IsNullOrEmpty(faxLogSetting.HostName))
                {
                    faxLogSetting.HostName = m_LastAccessHostName;
                    isSetChanged = true;
                }
                List<RcvPopup.DataModels.NoticeGroup> groupList = faxLogSetting.NoticeGroupList;
                foreach (string item in noticeGroup)
                {
                    // isNewGroup is reset for each incoming name, so after the loop it reflects
                    // only the last name, while isSetChanged keeps any earlier change.
                    isNewGroup = true;
                    foreach(var localItem in groupList)
                    {
                        // Names match only on exact, case-sensitive equality.
                        if(localItem.NoticeGroupName == item)
                        {
                            isNewGroup = false;
                            break;
                        }
                    }
                    if(isNewGroup)
                    {
                        var newGroupItem = new RcvPopup.DataModels.NoticeGroup();
                        newGroupItem.NoticeGroupName = item;
                        newGroupItem.IsPopup = true;
                        // Example: settings hold A with popups off and the notice carries [A, B];
                        // B is added with popups on, A keeps its setting, the settings are saved
                        // and m_LastReceivedGroup becomes B.
                        groupList.Add(newGroupItem);
                        isSetChanged = true;
                    }
                    // After the loop this is the last name in the incoming list, which
                    // OpenFrmFaxLog passes to the log window.
                    m_LastReceivedGroup = item;
                }
                if (isNewGroup |isSetChanged)
                {
                    state = internalData.DataSaveFaxLogSetting();
                    if(!state)
                    {
                        InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("お知らせグループを更新失敗しました。noticeGroup = [{0}]",noticeGroup));
                    }
                }
            }

            // The "new group" info line is written only when the last name was new and the save
            // did not fail.
            if (isNewGroup && state)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Info, string.Format("お知らせグループを新規登録しました。noticeGroup = [{0}]", noticeGroup));
            }
            return isNewGroup;
        }
        
        /// <summary>
        /// まだ表示が許可されていないグループの場合はTrueを返す
        /// </summary>
        /// <param name="noticeGroup"></param>
        /// <returns></returns>
        private bool IsNotNoticeGroup(List<string> noticeGroup)
        {
            // Returns true, meaning do not show, only when every incoming group is registered with
            // popups off. Non-FAX mode always shows.
            bool result;
            if(!m_FaxMode)
            {
                return false;
            }
            // Example: A off and B on in settings; [A] gives true, [A, B] gives false because B is
            // on, and [C] gives false because C is not registered yet.
            foreach (string item in noticeGroup)
            {
                result = false;
                foreach (var localItem in InternalDataControlSingleton.GetInstance().FaxLogSetting.NoticeGroupList)
                {
                    if (item == localItem.NoticeGroupName)
                    {
                        //グループを許可してあれば表示処理
                        if(localItem.IsPopup)
                        {
                            return false;
                        }
                        result = true;
                        break;
                    }
                }
                //設定ファイルが動いている場合はグループが追加されていないこともあるため
                //未登録のグループだったら通知する。
                if(!result)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion お知らせグループ・お知らせ対象グループ処理

        #endregion FAX受信ログ閲覧制御

        #region Threadで非同期実行する処理。

        /// <summary>  
        /// エクスプローラに表示を実施 
        /// </summary> 
        /// <param name="o">表示対象フォルダパス</param>
        private void ShowExplorer(object o)
        {
            // Trailing backslashes are trimmed before quoting so the argument does not end in \" ;
            // a failure to start Explorer is logged only at the debug trace level.
            try
            {
                //末尾の\は閉じるダブルクォーテーションのエスケープと解釈されるため除く。
                System.Diagnostics.Process.Start("EXPLORER.EXE", ExplorerArgument(((string)o).TrimEnd('\\')));
            }
            catch (System.ComponentModel.Win32Exception Ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.DebugTrace, string.Format("[StackTrace] {0} [Message] {1}"
                    , Ex.StackTrace, Ex.Message));
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}"
                    , ex.StackTrace, ex.Message));
            }
        }

        /// <summary>  
        /// ネットワークパスへの表示を実施 
        /// </summary> 
        /// <param name="o">表示対象ファイルパス</param>
        private void ShowFiles(object o)
        {
            // Opens a file in Explorer when it is an FTP path or an existing local file; a missing
            // local file throws, and the general catch below logs it without opening anything.
            try
            {
                string filepath = (string)o;
                if (filepath.Substring(0, 3) == "ftp" || File.Exists(filepath))
                {
                    System.Diagnostics.Process.Start("EXPLORER.EXE", ExplorerArgument(filepath));
                }
                else
                {
                    throw new ApplicationException(
                            string.Format("仕分けファイルが存在しないため、ファイルを開きません。filePath = {0}", filepath)
                        );
                }
            }
            catch (System.ComponentModel.Win32Exception Ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.DebugTrace, string.Format("[StackTrace] {0} [Message] {1}"
                    , Ex.StackTrace, Ex.Message));
                string folderPath = (string)o;
                folderPath = Path.GetDirectoryName(folderPath);
                if (folderPath.Substring(0, 3) == "ftp")
                {
                    folderPath = folderPath.Insert(5, "/").Replace('\\', '/');
                }
                System.Diagnostics.Process.Start("EXPLORER.EXE", ExplorerArgument(folderPath));
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}"
                    , ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// エクスプローラに渡す引数を作成
        /// </summary>
        /// <param name="path">表示対象パス</param>
        /// <returns>1つの引数としてダブルクォーテーションで囲んだパス</returns>
        private static string ExplorerArgument(string path)
        {
            //日本語を含むパスを処理するとOSの文字コードに合わせて文字化けすることがあるため、一応ダブルクォーテーションで囲む。
            //パスに"を含めて引数を分けられないよう、"は%22にする。
            return string.Format("\"{0}\"", path.Replace("\"", "%22"));
        }

        #endregion

        #region ポップアップのコンテキストメニュー ClickEvent

        /// <summary>
        /// ログファイルメニューをクリックしたときのイベント
        /// </summary>
        private void menShowLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens LogFile.txt under the application data path in Notepad, quoted as one
                // argument; menMenu_Opening disables this item when the file does not exist.
                System.Diagnostics.Process.Start("Notepad", string.Format("\"{0}\"", Path.Combine(InternalDataControl.GetApplicationDataPath(),"LogFile.txt")));
            }
            catch (Exception ex)
            {
                MessageBox.Show(InternalDataControlSingleton.GetInstance().GetMessage("POP", "8", "ERR").Message);
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// 設定メニューをクリックしたときのイベント
        /// </summary>
        private void menShowSetting_Click(object sender, EventArgs e)
        {
            // The Enabled flag guards against a second settings dialog, since the tray icon's
            // double-click also calls this method.
            if(!menShowSetting.Enabled)
            {
                return;
            }
            try
            {
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();
                frmSetting frmSet;
                if(m_FaxMode)
                {
                    // In FAX mode the dialog also gets the FAX log setting, which is saved and
                    // used to rebuild the data access object after OK.
                    frmSet = new frmSetting(internalData.PopupSetting, internalData.FaxLogSetting);
                }
                else
                {
                    frmSet = new frmSetting(internalData.PopupSetting, null);
                }
                menShowSetting.Enabled = false;

                // The port is saved before the dialog so a change can be detected and the listener
                // moved.
                int oldPort = internalData.PopupSetting.Port;
                frmSet.frmMain = this;
                if (frmSet.ShowDialog() == DialogResult.OK)
                {
                    menShowSetting.Enabled = true;
                    internalData.PopupSetting = frmSet.GetSetting();

                    int newPort = internalData.PopupSetting.Port;

                    // General settings are written to Data\PopupSetting.xml under the application
                    // data path.
                    string settingPath = Path.Combine(InternalDataControl.GetApplicationDataPath(), @"Data\PopupSetting.xml");

                    RcvPopup.Control.InternalDataControlSingleton.GetInstance().DataSave(settingPath);
                    
                    //FaxLogSettingが変更された場合用
                    if(m_FaxMode)
                    {
                        if(!InternalDataControlSingleton.GetInstance().DataSaveFaxLogSetting())
                        {
                            InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("FaxLogSetting更新失敗しました。"));
                        }
						//Faxログの読取先も更新
                        faxLogDataAccess = null;
                        RemoteDataAccessFactory factory = RemoteDataAccessFactory.GetInstance();
                        factory.Host = InternalDataControlSingleton.GetInstance().FaxLogSetting.IsHostName ? InternalDataControlSingleton.GetInstance().FaxLogSetting.HostName : InternalDataControlSingleton.GetInstance().FaxLogSetting.IPAddress;
                        factory.Port = InternalDataControlSingleton.GetInstance().FaxLogSetting.Port;
                        faxLogDataAccess = factory.CreateFaxLogDataAccess();
                    }


                    //ポート番号が異なるならリスナーも再登録する
                    if (oldPort != newPort)
                    {
                        try
                        {
                            // そもそもCancelできるようになっていない場合はCancelできないのでできるようにする
                            if (!bgWorker.WorkerSupportsCancellation)
                            {
                                bgWorker.WorkerSupportsCancellation = true;
                            }
                            // The old worker's blocked AcceptTcpClient ends when listener.Stop
                            // runs below; its DoWork then returns null, so its completion handler
                            // does not start it again.
                            bgWorker.CancelAsync();
                            bgWorker.Dispose();
                            bgWorker = null;
                            // A new worker replaces the old one, and the handlers for it are
                            // attached in the finally block whatever the outcome of the rebind.
                            bgWorker = new System.ComponentModel.BackgroundWorker();

                            listener.Stop();
                            // A short pause between stopping the old listener and binding the new
                            // port.
                            Thread.Sleep(500);

                            listener = new TcpListener(IPAddress.Any, internalData.PopupSetting.Port);
                            listener.Start();
                        }
                        catch
                        {
                            // Same fallback as the constructor: scan upward from 9999, show and
                            // log the port change, and store the port in use in the in-memory
                            // setting.
                            int cntPort = DEFAULT_PORT;
                            while (true)
                            {
                                if (ListenerStart(cntPort))
                                {
                                    break;
                                }
                                ++cntPort;
                            }
                            var messageItem = internalData.GetMessage("POP", "1", "ERR");
                            MessageBox.Show(
                                string.Format(messageItem.Message, cntPort, internalData.PopupSetting.Port),
                                messageItem.Title
                                );
                            internalData.Output(EnumApLogOutputType.Info, string.Format(messageItem.Message, cntPort, internalData.PopupSetting.Port));

                            internalData.PopupSetting.Port = cntPort;
                        }
                        finally
                        {
                            bgWorker.DoWork += new DoWorkEventHandler(this.bgWorker_DoWork);
                            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
                            // Restarts the accept loop on the new worker, whether the configured
                            // port worked or a fallback port was chosen.
                            bgWorker.RunWorkerAsync();
                        }
                    }
                }
                // Disposed only when no exception occurred; the finally block always re-enables
                // the menu item.
                frmSet.Dispose();
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
            finally
            {
                menShowSetting.Enabled = true;
            }
        }

        /// <summary>
        /// 終了メニューをクリックしたときのイベントを実施
        /// </summary>
        private void menClose_Click(object sender, EventArgs e)
        {
            // Removes the tray icon, stops the listener so the pending accept ends with a null
            // result, then ends the message loop so Main can close the mutex.
            try
            {
                notifyIcon.Dispose();
                listener.Stop();
                bgWorker.Dispose();
                Application.Exit();
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// 全て閉じるクリック時.
        /// </summary>
        private void menAllClose_Click(object sender, EventArgs e)
        {
            // Hides each popup that is still visible, disposes every one and resets cntNowShow to
            // 0, which keeps it equal to the now empty list.
            try
            {
                foreach (TaskbarNotifier tn in taskbarNotifier)
                {
                    if(tn.TaskbarState != TaskbarNotifier.TASKBARSTATES.HIDDEN)
                    {
                        tn.Hide();
                    }
                    tn.Dispose();
                }
                taskbarNotifier.Clear();
                cntNowShow = 0;
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// ポップアップお知らせアイコンのコンテキストメニュー表示時に実行
        /// </summary>
        /// <param name="sender">処理を呼び出したオブジェクト</param>
        /// <param name="e">処理結果</param>
        private void menMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Recomputed each time the menu opens: the log item is enabled only when LogFile.txt
            // exists.
            if (!File.Exists(Path.Combine(InternalDataControl.GetApplicationDataPath(),"LogFile.txt")))
            {
                menShowLog.Enabled = false;
            }
            else
            {
                menShowLog.Enabled = true;
            }

            //FAXモードの場合に有効化
            if(m_FaxMode)
            {
                menFaxLogApp.Visible = true;
                InternalDataControl internalData = InternalDataControlSingleton.GetInstance();
                string user = internalData.FaxLogSetting.User;
                // The FAX log item is enabled only when no log window is open and a FAX log user
                // is set.
                menFaxLogApp.Enabled = !m_IsfaxLogAppShow && (user != null && user.Length > 0);
            }
            else
            {
                menFaxLogApp.Visible = false;
            }


            //待機している通知テキストがあるか確認
            foreach (TaskbarNotifier tn in taskbarNotifier)
            {
                // Close-all is enabled as soon as one popup is not hidden; hidden ones waiting for
                // the timer do not count.
                if(tn.TaskbarState != TaskbarNotifier.TASKBARSTATES.HIDDEN)
                {
                    menAllClose.Enabled = true;
                    return;
                }
            }
            menAllClose.Enabled = false;

        }
        #endregion
        #region タスクバー上のアイコン ClickEvent
        /// <summary>
        /// Forwards to menShowSetting_Click, so its Enabled guard applies to this path as well.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            menShowSetting_Click(sender, e);
        }
        #endregion
        #region FAXログ出力用イベント
        /// <summary>
        /// Also used as the popups' FaxLogClick handler; it passes the current data access object,
        /// which is null if no log server address and port were set at start-up and settings were
        /// not saved since.
        /// </summary>
        private void menFaxLogApp_Click(object sender, EventArgs e)
        {
            OpenFrmFaxLog(faxLogDataAccess);
        }
        #endregion

    }
}
