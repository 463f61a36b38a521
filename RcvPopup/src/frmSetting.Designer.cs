namespace RcvPopup
{
    partial class frmSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetting));
            this.lblPort = new System.Windows.Forms.Label();
            this.grbRcv = new System.Windows.Forms.GroupBox();
            this.lblRcvDefault = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.chkAutoClose = new System.Windows.Forms.CheckBox();
            this.lblLogFileSize = new System.Windows.Forms.Label();
            this.txtLogSize = new System.Windows.Forms.TextBox();
            this.lblLog = new System.Windows.Forms.Label();
            this.chkSaveLog = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grbLog = new System.Windows.Forms.GroupBox();
            this.trbSpeed = new System.Windows.Forms.TrackBar();
            this.grbPopup = new System.Windows.Forms.GroupBox();
            this.grbSound = new System.Windows.Forms.GroupBox();
            this.btnSound = new System.Windows.Forms.Button();
            this.txtSound = new System.Windows.Forms.TextBox();
            this.chkSound = new System.Windows.Forms.CheckBox();
            this.grbTime = new System.Windows.Forms.GroupBox();
            this.lblShowSecond = new System.Windows.Forms.Label();
            this.lblShowTime = new System.Windows.Forms.Label();
            this.txtPopupTime = new System.Windows.Forms.TextBox();
            this.grbSpeed = new System.Windows.Forms.GroupBox();
            this.lblFast = new System.Windows.Forms.Label();
            this.lblSlow = new System.Windows.Forms.Label();
            this.btnTestRun = new System.Windows.Forms.Button();
            this.fdSound = new System.Windows.Forms.OpenFileDialog();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.btnGetGroup = new System.Windows.Forms.Button();
            this.grbFaxSetting = new System.Windows.Forms.GroupBox();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.rdoHostName = new System.Windows.Forms.RadioButton();
            this.rdoIPAddress = new System.Windows.Forms.RadioButton();
            this.txtIPAddress = new RcvPopup.UserControls.Custom.UserControlIPAddressTextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.clbNoticeGroup = new System.Windows.Forms.CheckedListBox();
            this.lblNoticeGroup = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.Version = new System.Windows.Forms.Label();
            this.grbRcv.SuspendLayout();
            this.grbLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSpeed)).BeginInit();
            this.grbPopup.SuspendLayout();
            this.grbSound.SuspendLayout();
            this.grbTime.SuspendLayout();
            this.grbSpeed.SuspendLayout();
            this.grbFaxSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(21, 23);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(63, 12);
            this.lblPort.TabIndex = 0;
            this.lblPort.Text = "ポート番号：";
            // 
            // grbRcv
            // 
            this.grbRcv.Controls.Add(this.lblRcvDefault);
            this.grbRcv.Controls.Add(this.lblPort);
            this.grbRcv.Controls.Add(this.txtPort);
            this.grbRcv.Location = new System.Drawing.Point(16, 298);
            this.grbRcv.Name = "grbRcv";
            this.grbRcv.Size = new System.Drawing.Size(358, 49);
            this.grbRcv.TabIndex = 3;
            this.grbRcv.TabStop = false;
            this.grbRcv.Text = "受信設定";
            // 
            // lblRcvDefault
            // 
            this.lblRcvDefault.AutoSize = true;
            this.lblRcvDefault.Location = new System.Drawing.Point(233, 23);
            this.lblRcvDefault.Name = "lblRcvDefault";
            this.lblRcvDefault.Size = new System.Drawing.Size(87, 12);
            this.lblRcvDefault.TabIndex = 2;
            this.lblRcvDefault.Text = "(デフォルト：9999)";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(164, 18);
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(63, 19);
            this.txtPort.TabIndex = 8;
            this.txtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_KeyPress);
            // 
            // chkAutoClose
            // 
            this.chkAutoClose.AutoSize = true;
            this.chkAutoClose.Location = new System.Drawing.Point(15, 18);
            this.chkAutoClose.Name = "chkAutoClose";
            this.chkAutoClose.Size = new System.Drawing.Size(183, 16);
            this.chkAutoClose.TabIndex = 2;
            this.chkAutoClose.Text = "ポップアップ表示を自動的に閉じる";
            this.chkAutoClose.UseVisualStyleBackColor = true;
            this.chkAutoClose.CheckedChanged += new System.EventHandler(this.chkAutoClose_CheckedChanged);
            // 
            // lblLogFileSize
            // 
            this.lblLogFileSize.AutoSize = true;
            this.lblLogFileSize.Location = new System.Drawing.Point(26, 46);
            this.lblLogFileSize.Name = "lblLogFileSize";
            this.lblLogFileSize.Size = new System.Drawing.Size(116, 12);
            this.lblLogFileSize.TabIndex = 1;
            this.lblLogFileSize.Text = "最大ログファイルサイズ：";
            // 
            // txtLogSize
            // 
            this.txtLogSize.Location = new System.Drawing.Point(164, 43);
            this.txtLogSize.MaxLength = 5;
            this.txtLogSize.Name = "txtLogSize";
            this.txtLogSize.Size = new System.Drawing.Size(63, 19);
            this.txtLogSize.TabIndex = 10;
            this.txtLogSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLogSize_KeyPress);
            // 
            // lblLog
            // 
            this.lblLog.AutoSize = true;
            this.lblLog.Location = new System.Drawing.Point(233, 46);
            this.lblLog.Name = "lblLog";
            this.lblLog.Size = new System.Drawing.Size(90, 12);
            this.lblLog.TabIndex = 3;
            this.lblLog.Text = "(0Kbyte：無制限)";
            // 
            // chkSaveLog
            // 
            this.chkSaveLog.AutoSize = true;
            this.chkSaveLog.Checked = true;
            this.chkSaveLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveLog.Location = new System.Drawing.Point(19, 18);
            this.chkSaveLog.Name = "chkSaveLog";
            this.chkSaveLog.Size = new System.Drawing.Size(118, 16);
            this.chkSaveLog.TabIndex = 9;
            this.chkSaveLog.Text = "受信ログを保存する";
            this.chkSaveLog.UseVisualStyleBackColor = true;
            this.chkSaveLog.CheckedChanged += new System.EventHandler(this.chkSaveLog_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(607, 431);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 25);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "設定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(681, 431);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 25);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grbLog
            // 
            this.grbLog.Controls.Add(this.lblLog);
            this.grbLog.Controls.Add(this.lblLogFileSize);
            this.grbLog.Controls.Add(this.txtLogSize);
            this.grbLog.Controls.Add(this.chkSaveLog);
            this.grbLog.Location = new System.Drawing.Point(16, 353);
            this.grbLog.Name = "grbLog";
            this.grbLog.Size = new System.Drawing.Size(358, 74);
            this.grbLog.TabIndex = 4;
            this.grbLog.TabStop = false;
            this.grbLog.Text = "ログ設定";
            // 
            // trbSpeed
            // 
            this.trbSpeed.LargeChange = 1;
            this.trbSpeed.Location = new System.Drawing.Point(35, 18);
            this.trbSpeed.Maximum = 7;
            this.trbSpeed.Minimum = 1;
            this.trbSpeed.Name = "trbSpeed";
            this.trbSpeed.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.trbSpeed.Size = new System.Drawing.Size(250, 45);
            this.trbSpeed.TabIndex = 1;
            this.trbSpeed.Value = 4;
            // 
            // grbPopup
            // 
            this.grbPopup.Controls.Add(this.grbSound);
            this.grbPopup.Controls.Add(this.grbTime);
            this.grbPopup.Controls.Add(this.grbSpeed);
            this.grbPopup.Controls.Add(this.btnTestRun);
            this.grbPopup.Location = new System.Drawing.Point(16, 17);
            this.grbPopup.Name = "grbPopup";
            this.grbPopup.Size = new System.Drawing.Size(358, 275);
            this.grbPopup.TabIndex = 0;
            this.grbPopup.TabStop = false;
            this.grbPopup.Text = "ポップアップ表示";
            // 
            // grbSound
            // 
            this.grbSound.Controls.Add(this.btnSound);
            this.grbSound.Controls.Add(this.txtSound);
            this.grbSound.Controls.Add(this.chkSound);
            this.grbSound.Location = new System.Drawing.Point(13, 160);
            this.grbSound.Name = "grbSound";
            this.grbSound.Size = new System.Drawing.Size(328, 74);
            this.grbSound.TabIndex = 2;
            this.grbSound.TabStop = false;
            this.grbSound.Text = "効果音";
            // 
            // btnSound
            // 
            this.btnSound.Location = new System.Drawing.Point(254, 37);
            this.btnSound.Name = "btnSound";
            this.btnSound.Size = new System.Drawing.Size(68, 25);
            this.btnSound.TabIndex = 6;
            this.btnSound.Text = "参照...";
            this.btnSound.UseVisualStyleBackColor = true;
            this.btnSound.Click += new System.EventHandler(this.btnSound_Click);
            // 
            // txtSound
            // 
            this.txtSound.Location = new System.Drawing.Point(15, 40);
            this.txtSound.Name = "txtSound";
            this.txtSound.Size = new System.Drawing.Size(233, 19);
            this.txtSound.TabIndex = 5;
            // 
            // chkSound
            // 
            this.chkSound.AutoSize = true;
            this.chkSound.Checked = true;
            this.chkSound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSound.Location = new System.Drawing.Point(15, 18);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(171, 16);
            this.chkSound.TabIndex = 4;
            this.chkSound.Text = "ポップアップ表示時に音を鳴らす";
            this.chkSound.UseVisualStyleBackColor = true;
            this.chkSound.CheckedChanged += new System.EventHandler(this.chkSound_CheckedChanged);
            // 
            // grbTime
            // 
            this.grbTime.Controls.Add(this.lblShowSecond);
            this.grbTime.Controls.Add(this.chkAutoClose);
            this.grbTime.Controls.Add(this.lblShowTime);
            this.grbTime.Controls.Add(this.txtPopupTime);
            this.grbTime.Location = new System.Drawing.Point(13, 89);
            this.grbTime.Name = "grbTime";
            this.grbTime.Size = new System.Drawing.Size(328, 65);
            this.grbTime.TabIndex = 1;
            this.grbTime.TabStop = false;
            this.grbTime.Text = "表示時間";
            // 
            // lblShowSecond
            // 
            this.lblShowSecond.AutoSize = true;
            this.lblShowSecond.Location = new System.Drawing.Point(149, 41);
            this.lblShowSecond.Name = "lblShowSecond";
            this.lblShowSecond.Size = new System.Drawing.Size(17, 12);
            this.lblShowSecond.TabIndex = 3;
            this.lblShowSecond.Text = "秒";
            // 
            // lblShowTime
            // 
            this.lblShowTime.AutoSize = true;
            this.lblShowTime.Location = new System.Drawing.Point(33, 41);
            this.lblShowTime.Name = "lblShowTime";
            this.lblShowTime.Size = new System.Drawing.Size(59, 12);
            this.lblShowTime.TabIndex = 1;
            this.lblShowTime.Text = "表示時間：";
            // 
            // txtPopupTime
            // 
            this.txtPopupTime.Location = new System.Drawing.Point(98, 38);
            this.txtPopupTime.MaxLength = 3;
            this.txtPopupTime.Name = "txtPopupTime";
            this.txtPopupTime.Size = new System.Drawing.Size(42, 19);
            this.txtPopupTime.TabIndex = 3;
            this.txtPopupTime.Text = "15";
            this.txtPopupTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_KeyPress);
            // 
            // grbSpeed
            // 
            this.grbSpeed.Controls.Add(this.lblFast);
            this.grbSpeed.Controls.Add(this.lblSlow);
            this.grbSpeed.Controls.Add(this.trbSpeed);
            this.grbSpeed.Location = new System.Drawing.Point(13, 18);
            this.grbSpeed.Name = "grbSpeed";
            this.grbSpeed.Size = new System.Drawing.Size(328, 65);
            this.grbSpeed.TabIndex = 0;
            this.grbSpeed.TabStop = false;
            this.grbSpeed.Text = "表示速度";
            // 
            // lblFast
            // 
            this.lblFast.AutoSize = true;
            this.lblFast.Location = new System.Drawing.Point(291, 26);
            this.lblFast.Name = "lblFast";
            this.lblFast.Size = new System.Drawing.Size(23, 12);
            this.lblFast.TabIndex = 2;
            this.lblFast.Text = "早く";
            // 
            // lblSlow
            // 
            this.lblSlow.AutoSize = true;
            this.lblSlow.Location = new System.Drawing.Point(6, 26);
            this.lblSlow.Name = "lblSlow";
            this.lblSlow.Size = new System.Drawing.Size(23, 12);
            this.lblSlow.TabIndex = 0;
            this.lblSlow.Text = "遅く";
            // 
            // btnTestRun
            // 
            this.btnTestRun.Location = new System.Drawing.Point(267, 240);
            this.btnTestRun.Name = "btnTestRun";
            this.btnTestRun.Size = new System.Drawing.Size(68, 25);
            this.btnTestRun.TabIndex = 7;
            this.btnTestRun.Text = "テスト実行";
            this.btnTestRun.UseVisualStyleBackColor = true;
            this.btnTestRun.Click += new System.EventHandler(this.btnTestRun_Click);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(84, 18);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(264, 19);
            this.txtUserName.TabIndex = 11;
            // 
            // btnGetGroup
            // 
            this.btnGetGroup.Location = new System.Drawing.Point(231, 56);
            this.btnGetGroup.Name = "btnGetGroup";
            this.btnGetGroup.Size = new System.Drawing.Size(117, 25);
            this.btnGetGroup.TabIndex = 12;
            this.btnGetGroup.Text = "グループ名取得(&U)";
            this.btnGetGroup.UseVisualStyleBackColor = true;
            this.btnGetGroup.Click += new System.EventHandler(this.btnGetGroup_Click);
            // 
            // grbFaxSetting
            // 
            this.grbFaxSetting.Controls.Add(this.txtHostName);
            this.grbFaxSetting.Controls.Add(this.rdoHostName);
            this.grbFaxSetting.Controls.Add(this.rdoIPAddress);
            this.grbFaxSetting.Controls.Add(this.txtIPAddress);
            this.grbFaxSetting.Controls.Add(this.lblIPAddress);
            this.grbFaxSetting.Controls.Add(this.clbNoticeGroup);
            this.grbFaxSetting.Controls.Add(this.lblNoticeGroup);
            this.grbFaxSetting.Controls.Add(this.lblUserName);
            this.grbFaxSetting.Controls.Add(this.btnGetGroup);
            this.grbFaxSetting.Controls.Add(this.txtUserName);
            this.grbFaxSetting.Location = new System.Drawing.Point(390, 17);
            this.grbFaxSetting.Name = "grbFaxSetting";
            this.grbFaxSetting.Size = new System.Drawing.Size(359, 330);
            this.grbFaxSetting.TabIndex = 5;
            this.grbFaxSetting.TabStop = false;
            this.grbFaxSetting.Text = "FAX管理設定";
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(149, 299);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(196, 19);
            this.txtHostName.TabIndex = 17;
            // 
            // rdoHostName
            // 
            this.rdoHostName.AutoSize = true;
            this.rdoHostName.Location = new System.Drawing.Point(17, 300);
            this.rdoHostName.Name = "rdoHostName";
            this.rdoHostName.Size = new System.Drawing.Size(102, 16);
            this.rdoHostName.TabIndex = 16;
            this.rdoHostName.Text = "ホスト名で指定：";
            this.rdoHostName.UseVisualStyleBackColor = true;
            this.rdoHostName.CheckedChanged += new System.EventHandler(this.rdoHostName_CheckedChanged);
            // 
            // rdoIPAddress
            // 
            this.rdoIPAddress.AutoSize = true;
            this.rdoIPAddress.Location = new System.Drawing.Point(17, 276);
            this.rdoIPAddress.Name = "rdoIPAddress";
            this.rdoIPAddress.Size = new System.Drawing.Size(109, 16);
            this.rdoIPAddress.TabIndex = 14;
            this.rdoIPAddress.Text = "IPアドレスで指定：";
            this.rdoIPAddress.UseVisualStyleBackColor = true;
            this.rdoIPAddress.CheckedChanged += new System.EventHandler(this.rdoIPAddress_CheckedChanged);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.IPAddress = "...";
            this.txtIPAddress.Location = new System.Drawing.Point(149, 274);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(199, 22);
            this.txtIPAddress.TabIndex = 15;
            this.txtIPAddress.TextBackColor = System.Drawing.SystemColors.Window;
            this.txtIPAddress.Leave += new System.EventHandler(this.txtIPAddress_Leave);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(15, 259);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(139, 12);
            this.lblIPAddress.TabIndex = 6;
            this.lblIPAddress.Text = "仕分け名人インストールPC：";
            // 
            // clbNoticeGroup
            // 
            this.clbNoticeGroup.CheckOnClick = true;
            this.clbNoticeGroup.FormattingEnabled = true;
            this.clbNoticeGroup.Location = new System.Drawing.Point(17, 90);
            this.clbNoticeGroup.Name = "clbNoticeGroup";
            this.clbNoticeGroup.Size = new System.Drawing.Size(331, 158);
            this.clbNoticeGroup.TabIndex = 13;
            // 
            // lblNoticeGroup
            // 
            this.lblNoticeGroup.AutoSize = true;
            this.lblNoticeGroup.Location = new System.Drawing.Point(15, 69);
            this.lblNoticeGroup.Name = "lblNoticeGroup";
            this.lblNoticeGroup.Size = new System.Drawing.Size(73, 12);
            this.lblNoticeGroup.TabIndex = 4;
            this.lblNoticeGroup.Text = "通知グループ：";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(15, 21);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(63, 12);
            this.lblUserName.TabIndex = 3;
            this.lblUserName.Text = "ユーザー名：";
            // 
            // Version
            // 
            this.Version.AutoSize = true;
            this.Version.Location = new System.Drawing.Point(14, 444);
            this.Version.Name = "Version";
            this.Version.Size = new System.Drawing.Size(78, 12);
            this.Version.TabIndex = 20;
            this.Version.Text = "Version 0.0.0.0";
            // 
            // frmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 468);
            this.Controls.Add(this.Version);
            this.Controls.Add(this.grbFaxSetting);
            this.Controls.Add(this.grbPopup);
            this.Controls.Add(this.grbLog);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbRcv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetting";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "仕分け名人受信アプリケーション 設定画面";
            this.grbRcv.ResumeLayout(false);
            this.grbRcv.PerformLayout();
            this.grbLog.ResumeLayout(false);
            this.grbLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbSpeed)).EndInit();
            this.grbPopup.ResumeLayout(false);
            this.grbSound.ResumeLayout(false);
            this.grbSound.PerformLayout();
            this.grbTime.ResumeLayout(false);
            this.grbTime.PerformLayout();
            this.grbSpeed.ResumeLayout(false);
            this.grbSpeed.PerformLayout();
            this.grbFaxSetting.ResumeLayout(false);
            this.grbFaxSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.GroupBox grbRcv;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.CheckBox chkAutoClose;
        private System.Windows.Forms.Label lblLogFileSize;
        private System.Windows.Forms.TextBox txtLogSize;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.CheckBox chkSaveLog;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grbLog;
        private System.Windows.Forms.TrackBar trbSpeed;
        private System.Windows.Forms.GroupBox grbPopup;
        private System.Windows.Forms.Label lblFast;
        private System.Windows.Forms.Label lblSlow;
        private System.Windows.Forms.GroupBox grbTime;
        private System.Windows.Forms.GroupBox grbSpeed;
        private System.Windows.Forms.Label lblRcvDefault;
        private System.Windows.Forms.Button btnTestRun;
        private System.Windows.Forms.Label lblShowSecond;
        private System.Windows.Forms.Label lblShowTime;
        private System.Windows.Forms.TextBox txtPopupTime;
        private System.Windows.Forms.GroupBox grbSound;
        private System.Windows.Forms.CheckBox chkSound;
        private System.Windows.Forms.Button btnSound;
        private System.Windows.Forms.TextBox txtSound;
        private System.Windows.Forms.OpenFileDialog fdSound;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Button btnGetGroup;
        private System.Windows.Forms.GroupBox grbFaxSetting;
        private System.Windows.Forms.CheckedListBox clbNoticeGroup;
        private System.Windows.Forms.Label lblNoticeGroup;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblIPAddress;
        private RcvPopup.UserControls.Custom.UserControlIPAddressTextBox txtIPAddress;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.RadioButton rdoHostName;
        private System.Windows.Forms.RadioButton rdoIPAddress;
        private System.Windows.Forms.Label Version;
    }
}
