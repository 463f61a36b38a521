/*
 * Shows and edits the popup receiver settings and, when a fax log setting object is passed in, the
 * fax management settings as well. The constructor copies the given PopupSetting and FaxLogSetting
 * into the controls. btnOK_Click runs CheckValue, asks the user to confirm, and only then writes
 * the control values back into those same setting objects, which GetSetting returns to the caller.
 * The test button builds a TaskbarNotifier from the current, unsaved control values, and its fax
 * log link goes through the frmMain property, which the caller must set first. The group button
 * queries the remote fax log service and replaces the notice group list straight away.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Media;

using RcvPopup.Control;
using RcvPopup.DataModels;
using System.Net;

using DRADEVIO.LogManager.DataAccess;
using RcvPopup.UserControls.Custom;

namespace RcvPopup
{
    public partial class frmSetting : Form
    {
        //メンバ変数
        private int m_TestPopupSpeed = 300;
        /// <summary>
        /// Multipliers for the test popup: each trackbar step counts as 300 and each second typed
        /// into txtPopupTime as 1000 in the values passed to TaskbarNotifier.Show.
        /// </summary>
        private int m_TestPopupTime = 1000;

        /// <summary>
        /// Filled from the constructor argument; btnOK_Click writes into this object, and
        /// GetSetting returns it.
        /// </summary>
        private PopupSetting m_PopupSetting;
        /// <summary>
        /// Stays null in basic mode; it is only read or written where m_FaxMode is true, or from
        /// the fax group controls.
        /// </summary>
        private FaxLogSetting m_FaxLogSetting;
        /// <summary>
        /// True only when a FaxLogSetting was passed to the constructor. It decides whether
        /// CheckValue checks the host fields and whether btnOK_Click saves the fax values.
        /// </summary>
        private bool m_FaxMode;

        /// <summary>
        /// Owner form used by FaxLogClick to open the fax log window; it must be set through the
        /// frmMain property before a test popup's fax log link is clicked.
        /// </summary>
        private frmMain m_frmMain;
        public frmMain frmMain
        {
            get { return m_frmMain; }
            set { m_frmMain = value; }
        }

        /// <summary>
        /// Pass null for FaxLogSetting to get the basic layout: the form is narrowed and the fax
        /// controls are neither filled nor saved.
        /// </summary>
        public frmSetting(PopupSetting PopupSetting, FaxLogSetting FaxLogSetting)
        {
            //コンポーネント初期化
            InitializeComponent();
            // Set before LoadResource, which never touches the Version label, so the product
            // version stays visible.
            Version.Text = "Version " + Application.ProductVersion;

            //リソース初期値設定
            LoadResource();

            //ポップアップ設定取得
            m_PopupSetting = PopupSetting;

            //FAXログ設定取得
            if (FaxLogSetting != null)
            {
                //ログ設定モード
                m_FaxLogSetting = FaxLogSetting;
                // Fax mode: load the user name, the address or host name, and the notice groups
                // from the given setting.
                m_FaxMode = true;

                //初期値読み込み
                txtUserName.Text = m_FaxLogSetting.User;
                this.txtIPAddress.IPAddress = m_FaxLogSetting.IPAddress;
                // InitString is called right after the address is assigned, before anything reads
                // the control.
                this.txtIPAddress.InitString();
                // Group lookup needs an address; "..." is the same value the designer assigns to
                // the control at start, so the button stays disabled while it is unchanged.
                this.btnGetGroup.Enabled = (this.txtIPAddress.IPAddress != "...");
                foreach (NoticeGroup Group in m_FaxLogSetting.NoticeGroupList)
                {
                    // Each group is added checked or unchecked according to its own IsPopup flag.
                    clbNoticeGroup.Items.Add(Group, Group.IsPopup);
                }

                txtHostName.Text = m_FaxLogSetting.HostName;
                // The radio choice decides which of the two address inputs is enabled; the other
                // one is greyed out.
                if (m_FaxLogSetting.IsHostName)
                {
                    rdoHostName.Checked = true;
                    txtHostName.Enabled = true;
                    txtIPAddress.Enabled = false;
                }
                else
                {
                    rdoIPAddress.Checked = true;
                    txtHostName.Enabled = false;
                    txtIPAddress.Enabled = true;
                }

                // LoadResource has already replaced the title from resources, so this suffix goes
                // onto the localized title.
                this.Text = this.Text + "（FAX連携版）";
            }
            else
            {
                //通常モード

                //クライアントサイズ調整
                ClientSize = new System.Drawing.Size(ClientSize.Width * 391 / 764 - 1, ClientSize.Height);

                //初期値読み込み
                m_FaxMode = false;

                // Just before this, the width is cut to the left column: with the designer's 764
                // the result is 764 * 391 / 764 - 1 = 390, which hides the fax group box that
                // starts at x = 390.
                this.Text = this.Text + "（基本機能版）";
            }

            //ポップアップ速度
            trbSpeed.Value = m_PopupSetting.PopupSpeed;
            // The seconds box is enabled only when auto close is on, as
            // chkAutoClose_CheckedChanged also does later.
            if (m_PopupSetting.IsPopupAutoClose == true)
            {
                chkAutoClose.CheckState = CheckState.Checked;
                txtPopupTime.Enabled = true;
            }
            else
            {
                chkAutoClose.CheckState = CheckState.Unchecked;
                txtPopupTime.Enabled = false;
            }
            // The stored time is shown even when auto close is off, so it comes back unchanged on
            // save.
            txtPopupTime.Text = m_PopupSetting.PopupTime.ToString();

            //サウンド設定
            if (m_PopupSetting.IsSound == true)
            {
                // btnSound follows IsSound here, but txtSound stays enabled until
                // chkSound_CheckedChanged runs.
                chkSound.CheckState = CheckState.Checked;
                btnSound.Enabled = true;
            }
            else
            {
                chkSound.CheckState = CheckState.Unchecked;
                btnSound.Enabled = false;
            }
            txtSound.Text = m_PopupSetting.SoundFile.ToString();

            //ポート
            txtPort.Text = m_PopupSetting.Port.ToString();

            //ログ設定
            chkSaveLog.Checked = m_PopupSetting.IsSaveLog;
            // The designer checks chkSaveLog at start, so assigning false raises
            // chkSaveLog_CheckedChanged and disables txtLogSize.
            txtLogSize.Text = m_PopupSetting.LogSize.ToString();
        }

        /// <summary>
        /// リソース初期化
        /// </summary>
        public void LoadResource()
        {
            // Each label, group box, check box, button and radio text is replaced by the string at
            // its resource key, overwriting the designer text.
            ResourceManager rm = InternalDataControlSingleton.GetInstance().RM;
            lblSlow.Text = rm.GetString("STR3_LBL_1");
            lblFast.Text = rm.GetString("STR3_LBL_2");
            lblShowTime.Text = rm.GetString("STR3_LBL_3");
            lblShowSecond.Text = rm.GetString("STR3_LBL_4");
            lblPort.Text = rm.GetString("STR3_LBL_5");
            lblRcvDefault.Text = rm.GetString("STR3_LBL_6");
            lblLogFileSize.Text = rm.GetString("STR3_LBL_7");
            lblLog.Text = rm.GetString("STR3_LBL_8");

            grbSpeed.Text = rm.GetString("STR3_GRB_1");
            grbTime.Text = rm.GetString("STR3_GRB_2");
            grbPopup.Text = rm.GetString("STR3_GRB_3");
            grbSound.Text = rm.GetString("STR3_GRB_4");
            grbRcv.Text = rm.GetString("STR3_GRB_5");
            grbLog.Text = rm.GetString("STR3_GRB_6");

            chkAutoClose.Text = rm.GetString("STR3_CHK_1");
            chkSound.Text = rm.GetString("STR3_CHK_2");
            chkSaveLog.Text = rm.GetString("STR3_CHK_3");

            btnSound.Text = rm.GetString("STR3_BTN_1");
            btnTestRun.Text = rm.GetString("STR3_BTN_2");
            btnOK.Text = rm.GetString("STR3_BTN_3");
            btnCancel.Text = rm.GetString("STR3_BTN_4");

            grbFaxSetting.Text = rm.GetString("STR3_GRB_7");
            lblUserName.Text = rm.GetString("STR3_LBL_9");
            lblNoticeGroup.Text = rm.GetString("STR3_LBL_10");
            lblIPAddress.Text = rm.GetString("STR3_LBL_11");
            btnGetGroup.Text = rm.GetString("STR3_BTN_5");
            rdoIPAddress.Text = rm.GetString("STR3_RDB_1");
            rdoHostName.Text = rm.GetString("STR3_RDB_2");

            // Replaces the form title; the constructor appends the mode suffix after this.
            this.Text = rm.GetString("STR3_FRM_1");

        }

        /// <summary>
        /// 値検証処理
        /// </summary>         
        public bool CheckValue()
        {
            //コントロールクラスインスタンス取得
            InternalDataControl control = InternalDataControlSingleton.GetInstance();
            // Returns true only when every check passes. Each failure shows its own message and
            // returns at once, so only the first failing field is reported.
            bool result = true;
            // Stays null unless one of the checks picks an error message; the host name check
            // below relies on that.
            PopupAPMessage message = null;

            int length = Encoding.GetEncoding("Shift_JIS").GetByteCount(txtHostName.Text);
            // Characters that reject a host name, space included; a single one anywhere fails the
            // check.
            char[] c_illegel = {
                 '`', '~', '!', '@', '#', '$', '^', '&', '*', '(', ')',
            	 '=', '+', '[', ']', '{', '}', '\\', '|', ';', ':',
                 '\'', '"', '<', '>', '/', '?', ',', ' '};

            //ホスト名
            this.txtHostName.BackColor = System.Drawing.Color.Empty;

            // Int32.Parse throws on empty or non-numeric text, for example an empty port box. The
            // catch below then logs it and returns false without any message box.
            try
            {
                //FAXログ設定使用時
                if (m_FaxMode == true)
                {
                    // The two radio buttons share one container, so at most one of these branches
                    // runs.
                    if (this.rdoIPAddress.Checked == true)
                    {
                        //IPアドレスが空の場合
                        message = control.GetMessage("POP", "10", "ERR");
                        // The error message is handed to the address control's CheckError, and
                        // validation stops if that returns false.
                        if (this.txtIPAddress.CheckError(message) == false) 
                        { 
                            result = false;
                            return result;
                        }
                    }

                    if (this.rdoHostName.Checked == true)
                    {
                        // An empty host name takes error 20 and one with a rejected character
                        // takes error 21; either one colours the box red and moves focus to it.
                        if (string.IsNullOrEmpty(this.txtHostName.Text) == true)
                        {
                            //ホスト名が空の場合
                            message = control.GetMessage("POP", "20", "ERR");
                        }
                        else if (this.txtHostName.Text.IndexOfAny(c_illegel) >= 0)
                        {
                            message = control.GetMessage("POP", "21", "ERR");
                        }

                        if (message != null)
                        {
                            MessageBox.Show(message.Message, message.Title);
                            this.txtHostName.BackColor = System.Drawing.Color.Red;
                            this.txtHostName.Focus();
                            return false;
                        }
                    }
                }


                //ポップアップ速度
                if ((trbSpeed.Value > 7) || (trbSpeed.Value < 0))
                {
                    // The designer limits the trackbar to 1 to 7, and this check rejects anything
                    // above 7 or below 0.
                    message = control.GetMessage("POP", "2", "ERR");
                    MessageBox.Show(message.Message, message.Title);
                    result = false;
                    return result;
                }

                //ポップアップ表示時間
                // OK saves the seconds even when auto close is off, so they must parse either way.
                Int32.Parse(txtPopupTime.Text);
                if (chkAutoClose.Checked == true)
                {
                    // Seconds must be between 1 and 180 only while auto close is on; the box takes
                    // at most 3 digits, so 999 is the largest value typed.
                    if ((Int32.Parse(txtPopupTime.Text) > 180) || (Int32.Parse(txtPopupTime.Text) <= 0))
                    {
                        message = control.GetMessage("POP", "3", "ERR");
                        MessageBox.Show(message.Message, message.Title);
                        result = false;
                        return result;
                    }
                }

                //効果音ファイル
                if ((chkSound.Checked == true) && (File.Exists(txtSound.Text) == false))
                {
                    // Only checked while sound is on, so a missing file path is accepted when
                    // sound is off.
                    message = control.GetMessage("POP", "4", "ERR");
                    MessageBox.Show(message.Message, message.Title);
                    result = false;
                    return result;
                }

                //ポート番号
                if ((Int32.Parse(txtPort.Text) > 65535) || (Int32.Parse(txtPort.Text) <= 0))
                {
                    // Valid ports are 1 to 65535. The box takes at most 5 digits, so 99999 parses
                    // and then fails here.
                    message = control.GetMessage("POP", "5", "ERR");
                    MessageBox.Show(message.Message, message.Title);
                    result = false;
                    return result;
                }

                //最大ログファイルサイズ
                // OK saves the size even when log saving is off, so it must parse either way.
                Int32.Parse(txtLogSize.Text);
                // Between 0 and 10000, where the form's own label shows 0 as no limit; checked
                // only while log saving is on.
                if (chkSaveLog.Checked == true)
                {
                    if ((Int32.Parse(txtLogSize.Text) > 10000) || (Int32.Parse(txtLogSize.Text) < 0))
                    {
                        message = control.GetMessage("POP", "6", "ERR");
                        MessageBox.Show(message.Message, message.Title);
                        result = false;
                        return result;
                    }
                }

            }
            catch (Exception err)
            {
                // Any exception, mostly a parse failure, is written to the application log with
                // its stack trace and turns the result into false.
                InternalDataControlSingleton
                    .GetInstance()
                    .Output(EnumApLogOutputType.Error,
                    String.Format("[StackTrace] {0} [Message] {1}", err.StackTrace, err.Message)
                );
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 確定ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless CheckValue passes and the user answers Yes.
            InternalDataControl control = InternalDataControlSingleton.GetInstance();
            //値検証
            if (CheckValue() == true)
            {

                try
                {
                    //確認メッセージ
                    PopupAPMessage message;
                    // A changed port asks question 1 and an unchanged one asks question 2. The
                    // settings themselves are saved the same way in both cases.
                    if (m_PopupSetting.Port != Int32.Parse(txtPort.Text))
                    {
                        message = control.GetMessage("POP", "1" ,"QES");
                    }
                    else
                    {
                        message = control.GetMessage("POP", "2", "QES");
                    }

                    // On Yes, every popup value is copied from the controls into m_PopupSetting.
                    // The numbers were already parsed once by CheckValue.
                    if (DialogResult.Yes == MessageBox.Show(message.Message, message.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {

                        //速度設定
                        m_PopupSetting.PopupSpeed = trbSpeed.Value;

                        //時間自動調整
                        m_PopupSetting.IsPopupAutoClose = chkAutoClose.Checked;

                        //時間設定
                        m_PopupSetting.PopupTime = Int32.Parse(txtPopupTime.Text);

                        //サウンド設定
                        m_PopupSetting.IsSound = chkSound.Checked;

                        //ファイル設定
                        m_PopupSetting.SoundFile = txtSound.Text;

                        //ポート設定
                        m_PopupSetting.Port = Int32.Parse(txtPort.Text);

                        //ログ保存
                        m_PopupSetting.IsSaveLog = chkSaveLog.Checked;

                        //ログファイルサイズ
                        m_PopupSetting.LogSize = Int32.Parse(txtLogSize.Text);

                        //FAXログ設定使用時はオプションの値を設定
                        if (m_FaxMode == true)
                        {
                            // Fax values go back into the FaxLogSetting given to the constructor;
                            // the notice group list is rebuilt in the order shown in the list box.
                            m_FaxLogSetting.User = txtUserName.Text;
                            m_FaxLogSetting.IPAddress = txtIPAddress.IPAddress;
                            m_FaxLogSetting.NoticeGroupList = new List<NoticeGroup>();
                            for (int i = 0; i < clbNoticeGroup.Items.Count; i++)
                            {
                                NoticeGroup Group = (NoticeGroup)clbNoticeGroup.Items[i];
                                // Each group's IsPopup is set from its tick box, so unticked
                                // groups are kept with IsPopup false instead of being dropped.
                                if (clbNoticeGroup.GetItemChecked(i) == true)
                                {
                                    Group.IsPopup = true;
                                }
                                else
                                {
                                    Group.IsPopup = false;
                                }
                                m_FaxLogSetting.NoticeGroupList.Add(Group);
                            }
                            m_FaxLogSetting.IsHostName = rdoHostName.Checked;
                            m_FaxLogSetting.HostName = txtHostName.Text;
                        }

                        // Setting DialogResult before Close lets a ShowDialog caller see OK and
                        // then read GetSetting.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        // The form stays open when the user answers No.
                        this.DialogResult = DialogResult.None;
                    }

                }
                catch (Exception err)
                {
                    InternalDataControlSingleton
                        .GetInstance()
                        .Output(EnumApLogOutputType.Error,
                        String.Format("[StackTrace] {0} [Message] {1}", err.StackTrace, err.Message)
                    );
                    // A failure must not close the form as OK.
                    this.DialogResult = DialogResult.None;
                }
            }
            else
            {
                // Validation failed, so the form must not close.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// 設定値を返す
        /// </summary>
        /// <returns></returns>
        public PopupSetting GetSetting()
        {
            // Returns the object passed to the constructor, which holds the edited values only
            // after OK was confirmed.
            return m_PopupSetting;
        }


        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives btnCancel a Cancel DialogResult; nothing on the setting
            // objects has been changed at this point.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// ポップアップテスト実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestRun_Click(object sender, EventArgs e)
        {
            //ポップアップ実行
            TaskbarNotifier notifier = new TaskbarNotifier(m_FaxMode);
            // Only the content click and the fax log click do anything; CloseClick has an empty
            // body.
            notifier.CloseClick += new EventHandler(CloseClick);
            notifier.ContentClick += new EventHandler(ContentClick);
            notifier.FaxLogClick += new EventHandler(FaxLogClick);

            //FAXログからの呼び出し対応
            string sUser = InternalDataControlSingleton.GetInstance().FaxLogSetting.User;
            // Whether the fax log link can be clicked depends on the user saved in the shared
            // FaxLogSetting, not on the user name currently typed in the form.
            notifier.FaxLogClickable = !(string.IsNullOrEmpty(sUser));

            try
            {
                // Sound is only tried when it is ticked and the file exists. A failure while
                // playing is logged by the inner catch, and the popup is still shown.
                if (chkSound.Checked == true && File.Exists(txtSound.Text) == true)
                {
                    try
                    {
                        SoundPlayer ssound = new SoundPlayer(txtSound.Text);
                        ssound.Play();
                    }
                    catch (Exception err)
                    {
                        InternalDataControlSingleton
                            .GetInstance()
                            .Output(EnumApLogOutputType.Error,
                            String.Format("[StackTrace] {0} [Message] {1}", err.StackTrace, err.Message)
                        );
                  }
                }

                // Uses the unsaved control values. For example, speed 4 and time 15 pass 4 * 300 =
                // 1200 as both the third and fifth arguments and 15 * 1000 = 15000 as the fourth.
                // An empty time box throws here, and the outer catch logs it.
                notifier.Show("ここにタイトルが表示されます",
                    "ここにメッセージが表示されます。\r\n\r\nクリックすると、仕分けられたフォルダが表示されます。\r\n(テストとしてc:\\を開きます)\r\n※本ポップアップは自動的に閉じられます。",
                    trbSpeed.Value * m_TestPopupSpeed, Int32.Parse(txtPopupTime.Text) * m_TestPopupTime, trbSpeed.Value * m_TestPopupSpeed, true, "", "");

            }
            catch (Exception err)
            {
                InternalDataControlSingleton
                    .GetInstance()
                    .Output(EnumApLogOutputType.Error,
                    String.Format("[StackTrace] {0} [Message] {1}", err.StackTrace, err.Message)
                );
            }
        }
        
        /// <summary>
        /// サウンドファイルの参照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSound_Click(object sender, EventArgs e)
        {
            // Only .wav files are offered, because SoundPlayer is used for playback.
            fdSound.Filter = "サウンドファイル(wav)|*.wav";

            // Starts in the Windows media folder only if it exists; otherwise the dialog picks its
            // own start folder.
            if (Directory.Exists(@"c:\Windows\Media"))
            {
                fdSound.InitialDirectory = @"c:\Windows\Media";
            }

            // The path changes only when the dialog returns OK, so cancelling keeps the old value.
            if (fdSound.ShowDialog() == DialogResult.OK)
            {
                txtSound.Text = fdSound.FileName;
            }
        }

        /// <summary>
        /// Needed so the notifier's close event has a subscriber; nothing happens when the test
        /// popup is closed.
        /// </summary>
        private void CloseClick(object obj, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the folder named in the test popup's message through the shell. On failure, error
        /// 9 is shown with the path filled in and the exception is logged.
        /// </summary>
        private void ContentClick(object obj, EventArgs e)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo sp = new System.Diagnostics.ProcessStartInfo();
                sp.FileName = @"c:\";
                System.Diagnostics.Process.Start(sp);
            }
            catch (Exception err)
            {
                MessageBox.Show(
                    string.Format(InternalDataControlSingleton.GetInstance().GetMessage("POP", "9", "ERR").Message, @"c:\")
                );
                InternalDataControlSingleton
                    .GetInstance()
                    .Output(EnumApLogOutputType.Error,
                    String.Format("[StackTrace] {0} [Message] {1}", err.StackTrace, err.Message)
                );
            }
        }

        /// <summary>
        /// Connects to the fax log service using the address currently in the form, not the saved
        /// one, and opens the fax log window through the owner form.
        /// </summary>
        private void FaxLogClick(object obj, EventArgs e)
        {
            RemoteDataAccessFactory factory = RemoteDataAccessFactory.GetInstance();
            // The host name is used when its radio is checked, otherwise the typed IP address.
            string sHostAddress = this.rdoHostName.Checked == true ? this.txtHostName.Text : this.txtIPAddress.IPAddress;
            factory.Host = (!string.IsNullOrEmpty(sHostAddress) && Uri.IsWellFormedUriString("tcp://" + sHostAddress, UriKind.RelativeOrAbsolute))
                ? sHostAddress : "0.0.0.0";
            // The port always comes from the shared FaxLogSetting, because the form has no field
            // for it.
            factory.Port = InternalDataControlSingleton.GetInstance().FaxLogSetting.Port;
            IFaxLogDataAccess faxLogRDA = factory.CreateFaxLogDataAccess();


            //open faxlogform
            m_frmMain.OpenFrmFaxLog(faxLogRDA);

        }

        /// <summary>
        /// ポップアップ表示を自動的に閉じるチェック操作時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAutoClose_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the seconds box editable only while auto close is ticked; CheckValue checks
            // the range only in that case.
            if (chkAutoClose.Checked == true)
            {
                txtPopupTime.Enabled = true;
            }
            else
            {
                txtPopupTime.Enabled = false;
            }
        }

        /// <summary>
        /// 効果音を鳴らすチェック操作時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSound_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the constructor, this also switches the path box along with the browse
            // button.
            if (chkSound.Checked == true)
            {
                txtSound.Enabled = true;
                btnSound.Enabled = true;
            }
            else
            {
                txtSound.Enabled = false;
                btnSound.Enabled = false;
            }
        }

        /// <summary>
        /// 受信ログを保存チェック操作時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSaveLog_CheckedChanged(object sender, EventArgs e)
        {
            // The size box is editable only while log saving is ticked; CheckValue checks its
            // range only in that case.
            if (chkSaveLog.Checked == true)
            {
                txtLogSize.Enabled = true;
            }
            else
            {
                txtLogSize.Enabled = false;
            }
        }

        /// <summary>
        /// ポート番号入力制限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only the digits 0 to 9 and backspace. The designer also connects this
            // handler to txtPopupTime.
            if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 最大ログファイルサイズ入力制限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLogSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digits-and-backspace rule as the port box.
            if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        #region FAX管理設定
        /// <summary>
        /// Looks up the notice groups for the typed user, merges them without duplicates, and
        /// replaces both the list box and m_FaxLogSetting.NoticeGroupList at once, before OK is
        /// pressed.
        /// </summary>
        protected void btnGetGroup_Click(object sender, System.EventArgs e)
        {
            IFaxLogDataAccess rda;

            try
            {

                RemoteDataAccessFactory factory = RemoteDataAccessFactory.GetInstance();
                factory.Host = (this.rdoIPAddress.Checked == true) ? this.txtIPAddress.IPAddress : this.txtHostName.Text;

                factory.Port = InternalDataControlSingleton.GetInstance().FaxLogSetting.Port;
                rda = factory.CreateFaxLogDataAccess();

                string sAccount = this.txtUserName.Text;
                string sHostName = System.Net.Dns.GetHostName();
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.DebugTrace, "Hostnmae=" + sHostName);


                // Groups are looked up once by this machine's host name and again for each of its
                // IP addresses.
                List<string> grouplist = rda.FindNoticeGroup(sHostName, sAccount);
                List<string> IpLst = new List<string>();
                System.Net.IPAddress[] aryIPAddress = System.Net.Dns.GetHostAddresses(sHostName);
                foreach (System.Net.IPAddress ip in aryIPAddress)
                {
                    // Results for the IP addresses go in first, in the order the addresses are
                    // returned.
                    IpLst.AddRange(rda.FindNoticeGroup(ip.ToString(), sAccount));
                }

                foreach (string strHost in grouplist) 
                {
                    // Host name results are added only if not already present. For example, IP
                    // results [A, B] and host name results [B, C] give [A, B, C].
                    if (IpLst.Contains(strHost) == false)
                    {
                        IpLst.Add(strHost);
                    }
                }

                // The old list and its ticks are thrown away; every group found is added ticked,
                // with IsPopup true.
                clbNoticeGroup.Items.Clear();
                m_FaxLogSetting.NoticeGroupList = new List<NoticeGroup>();

                foreach (string groupname in IpLst)
                {
                    NoticeGroup Group = new NoticeGroup(groupname, true);
                    clbNoticeGroup.Items.Add(Group, true);
                    m_FaxLogSetting.NoticeGroupList.Add(Group);
                }

            }
            catch (Exception err)
            {
                // Any failure in the connection or the lookups shows error 18 and is logged, and
                // the list box keeps its previous items.
                MessageBox.Show(InternalDataControlSingleton.GetInstance().GetMessage("POP", "18", "ERR").Message);
                InternalDataControlSingleton
                    .GetInstance()
                    .Output(EnumApLogOutputType.Error,
                    String.Format("[StackTrace] {0} [Message] {1}", err.StackTrace, err.Message)
                );
            }

        }

        #endregion
        #region IPアドレス Leaveイベント
        private void txtIPAddress_Leave(object sender, EventArgs e)
        {
            // Checked again each time the address control loses focus, with the same rule as in
            // the constructor.
            this.btnGetGroup.Enabled = (this.txtIPAddress.IPAddress != "...");
        }
        #endregion

        private void rdoIPAddress_CheckedChanged(object sender, EventArgs e)
        {
            // Does not look at Checked, so it runs the same way when the button is ticked or
            // unticked. It also clears any earlier error marking on both address inputs.
            this.txtHostName.Enabled = false;
            this.txtIPAddress.Enabled = true;
            this.txtIPAddress.ResetError();
            this.txtHostName.BackColor = System.Drawing.Color.Empty;
        }

        private void rdoHostName_CheckedChanged(object sender, EventArgs e)
        {
            // The mirror of rdoIPAddress_CheckedChanged: enables the host name box, disables the
            // address control, and clears both error markings.
            this.txtHostName.Enabled = true;
            this.txtIPAddress.Enabled = false;
            this.txtIPAddress.ResetError();
            this.txtHostName.BackColor = System.Drawing.Color.Empty;
        }
    }
}
