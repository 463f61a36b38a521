namespace RcvPopup
{
    partial class frmFaxLog
    {
        /// <summary>
        /// 必要なデザイナー変数。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFaxLog));
            this.lblBar = new System.Windows.Forms.Label();
            this.lblFromNum = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvFaxLogList = new System.Windows.Forms.DataGridView();
            this.ClmLogNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmChkName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmChkDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmRcvDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmIPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmRcvFaxID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmFaxNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmSection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmEmployeeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmFolderUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmFolderPass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsFaxLogList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiConfirm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConfirmed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConfirmAbort = new System.Windows.Forms.ToolStripMenuItem();
            this.lblToNumStr = new System.Windows.Forms.Label();
            this.lblToNum = new System.Windows.Forms.Label();
            this.lblFromNumStr = new System.Windows.Forms.Label();
            this.lblTotalNum = new System.Windows.Forms.Label();
            this.lblResultStr = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.grbLogSearchCondition = new System.Windows.Forms.GroupBox();
            this.cmbNoticeGrp = new System.Windows.Forms.ComboBox();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCSVOutput = new System.Windows.Forms.Button();
            this.lblNoticeGrp = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblFromFaxNum = new System.Windows.Forms.Label();
            this.lblToFaxID = new System.Windows.Forms.Label();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.txtFromFaxNum = new System.Windows.Forms.TextBox();
            this.txtToFaxID = new System.Windows.Forms.TextBox();
            this.btnConfirmAbort = new System.Windows.Forms.Button();
            this.btnConfirmed = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaxLogList)).BeginInit();
            this.cmsFaxLogList.SuspendLayout();
            this.grbLogSearchCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBar
            // 
            this.lblBar.AutoSize = true;
            this.lblBar.Location = new System.Drawing.Point(494, 122);
            this.lblBar.Name = "lblBar";
            this.lblBar.Size = new System.Drawing.Size(11, 12);
            this.lblBar.TabIndex = 35;
            this.lblBar.Text = "-";
            // 
            // lblFromNum
            // 
            this.lblFromNum.AutoSize = true;
            this.lblFromNum.Location = new System.Drawing.Point(440, 122);
            this.lblFromNum.Name = "lblFromNum";
            this.lblFromNum.Size = new System.Drawing.Size(35, 12);
            this.lblFromNum.TabIndex = 29;
            this.lblFromNum.Text = "FNum";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(678, 453);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 34;
            this.btnClose.Text = "閉じる(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvFaxLogList
            // 
            this.dgvFaxLogList.AllowUserToAddRows = false;
            this.dgvFaxLogList.AllowUserToDeleteRows = false;
            this.dgvFaxLogList.AllowUserToResizeRows = false;
            this.dgvFaxLogList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFaxLogList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvFaxLogList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFaxLogList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClmLogNo,
            this.ClmStatus,
            this.ClmChkName,
            this.ClmChkDate,
            this.ClmRcvDate,
            this.ClmFileName,
            this.ClmIPAddress,
            this.ClmRcvFaxID,
            this.ClmFaxNum,
            this.ClmCompanyName,
            this.ClmSection,
            this.ClmEmployeeName,
            this.ClmFolderUser,
            this.ClmFolderPass});
            this.dgvFaxLogList.ContextMenuStrip = this.cmsFaxLogList;
            this.dgvFaxLogList.Location = new System.Drawing.Point(12, 146);
            this.dgvFaxLogList.Name = "dgvFaxLogList";
            this.dgvFaxLogList.ReadOnly = true;
            this.dgvFaxLogList.RowHeadersVisible = false;
            this.dgvFaxLogList.RowTemplate.Height = 21;
            this.dgvFaxLogList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFaxLogList.Size = new System.Drawing.Size(741, 301);
            this.dgvFaxLogList.StandardTab = true;
            this.dgvFaxLogList.TabIndex = 33;
            this.dgvFaxLogList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFaxLogList_CellDoubleClick);
            this.dgvFaxLogList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFaxLogList_CellFormatting);
            // 
            // ClmLogNo
            // 
            this.ClmLogNo.HeaderText = "ログNo.";
            this.ClmLogNo.Name = "ClmLogNo";
            this.ClmLogNo.ReadOnly = true;
            this.ClmLogNo.Width = 50;
            // 
            // ClmStatus
            // 
            this.ClmStatus.HeaderText = "状態";
            this.ClmStatus.Name = "ClmStatus";
            this.ClmStatus.ReadOnly = true;
            this.ClmStatus.Width = 70;
            // 
            // ClmChkName
            // 
            this.ClmChkName.HeaderText = "確認者名";
            this.ClmChkName.Name = "ClmChkName";
            this.ClmChkName.ReadOnly = true;
            // 
            // ClmChkDate
            // 
            this.ClmChkDate.HeaderText = "確認日時";
            this.ClmChkDate.Name = "ClmChkDate";
            this.ClmChkDate.ReadOnly = true;
            // 
            // ClmRcvDate
            // 
            this.ClmRcvDate.HeaderText = "受信日時";
            this.ClmRcvDate.Name = "ClmRcvDate";
            this.ClmRcvDate.ReadOnly = true;
            // 
            // ClmFileName
            // 
            this.ClmFileName.HeaderText = "ファイル名";
            this.ClmFileName.Name = "ClmFileName";
            this.ClmFileName.ReadOnly = true;
            this.ClmFileName.Width = 120;
            // 
            // ClmIPAddress
            // 
            this.ClmIPAddress.HeaderText = "複合機アドレス";
            this.ClmIPAddress.Name = "ClmIPAddress";
            this.ClmIPAddress.ReadOnly = true;
            // 
            // ClmRcvFaxID
            // 
            this.ClmRcvFaxID.HeaderText = "受信ファクスID";
            this.ClmRcvFaxID.Name = "ClmRcvFaxID";
            this.ClmRcvFaxID.ReadOnly = true;
            // 
            // ClmFaxNum
            // 
            this.ClmFaxNum.HeaderText = "送信者FAX番号";
            this.ClmFaxNum.Name = "ClmFaxNum";
            this.ClmFaxNum.ReadOnly = true;
            // 
            // ClmCompanyName
            // 
            this.ClmCompanyName.HeaderText = "送信者会社名";
            this.ClmCompanyName.Name = "ClmCompanyName";
            this.ClmCompanyName.ReadOnly = true;
            // 
            // ClmSection
            // 
            this.ClmSection.HeaderText = "送信者部署名";
            this.ClmSection.Name = "ClmSection";
            this.ClmSection.ReadOnly = true;
            // 
            // ClmEmployeeName
            // 
            this.ClmEmployeeName.HeaderText = "送信者担当者名";
            this.ClmEmployeeName.Name = "ClmEmployeeName";
            this.ClmEmployeeName.ReadOnly = true;
            // 
            // ClmFolderUser
            // 
            this.ClmFolderUser.HeaderText = "ユーザー名";
            this.ClmFolderUser.Name = "ClmFolderUser";
            this.ClmFolderUser.ReadOnly = true;
            this.ClmFolderUser.Visible = false;
            // 
            // ClmFolderPass
            // 
            this.ClmFolderPass.HeaderText = "パスワード";
            this.ClmFolderPass.Name = "ClmFolderPass";
            this.ClmFolderPass.ReadOnly = true;
            this.ClmFolderPass.Visible = false;           
            //
            // cmsFaxLogList
            //
            this.cmsFaxLogList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiConfirm,
            this.tsmiConfirmed,
            this.tsmiConfirmAbort});
            this.cmsFaxLogList.Name = "cmsFaxLogList";
            this.cmsFaxLogList.ShowImageMargin = false;
            this.cmsFaxLogList.Size = new System.Drawing.Size(110, 70);
            // 
            // tsmiConfirm
            // 
            this.tsmiConfirm.Name = "tsmiConfirm";
            this.tsmiConfirm.Size = new System.Drawing.Size(109, 22);
            this.tsmiConfirm.Text = "確認中にする";
            this.tsmiConfirm.Click += new System.EventHandler(this.tsmiConfirm_Click);
            // 
            // tsmiConfirmed
            // 
            this.tsmiConfirmed.Name = "tsmiConfirmed";
            this.tsmiConfirmed.Size = new System.Drawing.Size(109, 22);
            this.tsmiConfirmed.Text = "既読にする";
            this.tsmiConfirmed.Click += new System.EventHandler(this.tsmiConfirmed_Click);
            // 
            // tsmiConfirmAbort
            // 
            this.tsmiConfirmAbort.Name = "tsmiConfirmAbort";
            this.tsmiConfirmAbort.Size = new System.Drawing.Size(109, 22);
            this.tsmiConfirmAbort.Text = "未読に戻す";
            this.tsmiConfirmAbort.Click += new System.EventHandler(this.tsmiConfirmAbort_Click);
            // 
            // lblToNumStr
            // 
            this.lblToNumStr.AutoSize = true;
            this.lblToNumStr.Location = new System.Drawing.Point(564, 122);
            this.lblToNumStr.Name = "lblToNumStr";
            this.lblToNumStr.Size = new System.Drawing.Size(29, 12);
            this.lblToNumStr.TabIndex = 30;
            this.lblToNumStr.Text = "件目";
            // 
            // lblToNum
            // 
            this.lblToNum.AutoSize = true;
            this.lblToNum.Location = new System.Drawing.Point(523, 122);
            this.lblToNum.Name = "lblToNum";
            this.lblToNum.Size = new System.Drawing.Size(35, 12);
            this.lblToNum.TabIndex = 25;
            this.lblToNum.Text = "TNum";
            // 
            // lblFromNumStr
            // 
            this.lblFromNumStr.AutoSize = true;
            this.lblFromNumStr.Location = new System.Drawing.Point(405, 122);
            this.lblFromNumStr.Name = "lblFromNumStr";
            this.lblFromNumStr.Size = new System.Drawing.Size(29, 12);
            this.lblFromNumStr.TabIndex = 24;
            this.lblFromNumStr.Text = "件中";
            // 
            // lblTotalNum
            // 
            this.lblTotalNum.AutoSize = true;
            this.lblTotalNum.Location = new System.Drawing.Point(299, 122);
            this.lblTotalNum.Name = "lblTotalNum";
            this.lblTotalNum.Size = new System.Drawing.Size(54, 12);
            this.lblTotalNum.TabIndex = 26;
            this.lblTotalNum.Text = "TotalNum";
            // 
            // lblResultStr
            // 
            this.lblResultStr.AutoSize = true;
            this.lblResultStr.Location = new System.Drawing.Point(234, 122);
            this.lblResultStr.Name = "lblResultStr";
            this.lblResultStr.Size = new System.Drawing.Size(59, 12);
            this.lblResultStr.TabIndex = 28;
            this.lblResultStr.Text = "検索結果：";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(124, 117);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(106, 23);
            this.btnNext.TabIndex = 32;
            this.btnNext.Text = "次の100件表示(&N)";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(12, 117);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(106, 23);
            this.btnPrev.TabIndex = 31;
            this.btnPrev.Text = "前の100件表示(&P)";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // grbLogSearchCondition
            // 
            this.grbLogSearchCondition.Controls.Add(this.cmbNoticeGrp);
            this.grbLogSearchCondition.Controls.Add(this.dtpToDate);
            this.grbLogSearchCondition.Controls.Add(this.dtpFromDate);
            this.grbLogSearchCondition.Controls.Add(this.btnSearch);
            this.grbLogSearchCondition.Controls.Add(this.btnCSVOutput);
            this.grbLogSearchCondition.Controls.Add(this.lblNoticeGrp);
            this.grbLogSearchCondition.Controls.Add(this.lblStatus);
            this.grbLogSearchCondition.Controls.Add(this.lblCompany);
            this.grbLogSearchCondition.Controls.Add(this.lblFromFaxNum);
            this.grbLogSearchCondition.Controls.Add(this.lblToFaxID);
            this.grbLogSearchCondition.Controls.Add(this.lblToDate);
            this.grbLogSearchCondition.Controls.Add(this.lblFromDate);
            this.grbLogSearchCondition.Controls.Add(this.cmbStatus);
            this.grbLogSearchCondition.Controls.Add(this.txtCompany);
            this.grbLogSearchCondition.Controls.Add(this.txtFromFaxNum);
            this.grbLogSearchCondition.Controls.Add(this.txtToFaxID);
            this.grbLogSearchCondition.Location = new System.Drawing.Point(12, 12);
            this.grbLogSearchCondition.Name = "grbLogSearchCondition";
            this.grbLogSearchCondition.Size = new System.Drawing.Size(741, 99);
            this.grbLogSearchCondition.TabIndex = 27;
            this.grbLogSearchCondition.TabStop = false;
            this.grbLogSearchCondition.Text = "ログ表示条件";
            // 
            // cmbNoticeGrp
            // 
            this.cmbNoticeGrp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoticeGrp.FormattingEnabled = true;
            this.cmbNoticeGrp.Location = new System.Drawing.Point(495, 44);
            this.cmbNoticeGrp.Name = "cmbNoticeGrp";
            this.cmbNoticeGrp.Size = new System.Drawing.Size(127, 20);
            this.cmbNoticeGrp.TabIndex = 6;
            // 
            // dtpToDate
            // 
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.Location = new System.Drawing.Point(310, 19);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(100, 19);
            this.dtpToDate.TabIndex = 1;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.Location = new System.Drawing.Point(105, 19);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(100, 19);
            this.dtpFromDate.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSearch.Location = new System.Drawing.Point(497, 70);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 7;
            this.btnSearch.Text = "ログ検索(&F)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCSVOutput
            // 
            this.btnCSVOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCSVOutput.Location = new System.Drawing.Point(578, 71);
            this.btnCSVOutput.Name = "btnCSVOutput";
            this.btnCSVOutput.Size = new System.Drawing.Size(77, 23);
            this.btnCSVOutput.TabIndex = 8;
            this.btnCSVOutput.Text = "CSV出力(&O)";
            this.btnCSVOutput.UseVisualStyleBackColor = true;
            this.btnCSVOutput.Click += new System.EventHandler(this.btnCSVOutput_Click);
            // 
            // lblNoticeGrp
            // 
            this.lblNoticeGrp.AutoSize = true;
            this.lblNoticeGrp.Location = new System.Drawing.Point(416, 47);
            this.lblNoticeGrp.Name = "lblNoticeGrp";
            this.lblNoticeGrp.Size = new System.Drawing.Size(73, 12);
            this.lblNoticeGrp.TabIndex = 0;
            this.lblNoticeGrp.Text = "通知グループ：";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(416, 21);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(59, 12);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "確認状態：";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(211, 71);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(47, 12);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "会社名：";
            // 
            // lblFromFaxNum
            // 
            this.lblFromFaxNum.AutoSize = true;
            this.lblFromFaxNum.Location = new System.Drawing.Point(6, 71);
            this.lblFromFaxNum.Name = "lblFromFaxNum";
            this.lblFromFaxNum.Size = new System.Drawing.Size(93, 12);
            this.lblFromFaxNum.TabIndex = 0;
            this.lblFromFaxNum.Text = "送信者FAX番号：";
            // 
            // lblToFaxID
            // 
            this.lblToFaxID.AutoSize = true;
            this.lblToFaxID.Location = new System.Drawing.Point(6, 47);
            this.lblToFaxID.Name = "lblToFaxID";
            this.lblToFaxID.Size = new System.Drawing.Size(90, 12);
            this.lblToFaxID.TabIndex = 0;
            this.lblToFaxID.Text = "受信先ファクスID：";
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(211, 21);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(47, 12);
            this.lblToDate.TabIndex = 0;
            this.lblToDate.Text = "終了日：";
            // 
            // lblFromDate
            // 
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.Location = new System.Drawing.Point(6, 21);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(47, 12);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "開始日：";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(495, 18);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(100, 20);
            this.cmbStatus.TabIndex = 5;
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(310, 68);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(100, 19);
            this.txtCompany.TabIndex = 4;
            // 
            // txtFromFaxNum
            // 
            this.txtFromFaxNum.Location = new System.Drawing.Point(105, 68);
            this.txtFromFaxNum.Name = "txtFromFaxNum";
            this.txtFromFaxNum.Size = new System.Drawing.Size(100, 19);
            this.txtFromFaxNum.TabIndex = 3;
            // 
            // txtToFaxID
            // 
            this.txtToFaxID.Location = new System.Drawing.Point(105, 44);
            this.txtToFaxID.Name = "txtToFaxID";
            this.txtToFaxID.Size = new System.Drawing.Size(100, 19);
            this.txtToFaxID.TabIndex = 2;
            // 
            // btnConfirmAbort
            // 
            this.btnConfirmAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfirmAbort.Location = new System.Drawing.Point(220, 453);
            this.btnConfirmAbort.Name = "btnConfirmAbort";
            this.btnConfirmAbort.Size = new System.Drawing.Size(98, 23);
            this.btnConfirmAbort.TabIndex = 26;
            this.btnConfirmAbort.Text = "未読に戻す(&U)";
            this.btnConfirmAbort.UseVisualStyleBackColor = true;
            this.btnConfirmAbort.Click += new System.EventHandler(this.btnConfirmAbort_Click);
            // 
            // btnConfirmed
            // 
            this.btnConfirmed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfirmed.Location = new System.Drawing.Point(116, 453);
            this.btnConfirmed.Name = "btnConfirmed";
            this.btnConfirmed.Size = new System.Drawing.Size(98, 23);
            this.btnConfirmed.TabIndex = 25;
            this.btnConfirmed.Text = "既読にする(&K)";
            this.btnConfirmed.UseVisualStyleBackColor = true;
            this.btnConfirmed.Click += new System.EventHandler(this.btnConfirmed_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfirm.Location = new System.Drawing.Point(12, 453);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(98, 23);
            this.btnConfirm.TabIndex = 24;
            this.btnConfirm.Text = "確認中(&A)";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // frmFaxLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 488);
            this.Controls.Add(this.lblBar);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnConfirmed);
            this.Controls.Add(this.btnConfirmAbort);
            this.Controls.Add(this.lblFromNum);
            this.Controls.Add(this.dgvFaxLogList);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblToNumStr);
            this.Controls.Add(this.lblToNum);
            this.Controls.Add(this.lblFromNumStr);
            this.Controls.Add(this.lblTotalNum);
            this.Controls.Add(this.grbLogSearchCondition);
            this.Controls.Add(this.lblResultStr);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(429, 219);
            this.Name = "frmFaxLog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmFaxLog";
            this.Load += new System.EventHandler(this.frmFaxLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaxLogList)).EndInit();
            this.cmsFaxLogList.ResumeLayout(false);
            this.grbLogSearchCondition.ResumeLayout(false);
            this.grbLogSearchCondition.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.Label lblBar;
        private System.Windows.Forms.Label lblFromNum;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvFaxLogList;
        private System.Windows.Forms.Label lblToNumStr;
        private System.Windows.Forms.Label lblToNum;
        private System.Windows.Forms.Label lblFromNumStr;
        private System.Windows.Forms.Label lblTotalNum;
        private System.Windows.Forms.Label lblResultStr;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.GroupBox grbLogSearchCondition;
        private System.Windows.Forms.ComboBox cmbNoticeGrp;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCSVOutput;
        private System.Windows.Forms.Label lblNoticeGrp;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblFromFaxNum;
        private System.Windows.Forms.Label lblToFaxID;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.TextBox txtFromFaxNum;
        private System.Windows.Forms.TextBox txtToFaxID;
        private System.Windows.Forms.Button btnConfirmAbort;
        private System.Windows.Forms.Button btnConfirmed;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.ContextMenuStrip cmsFaxLogList;
        private System.Windows.Forms.ToolStripMenuItem tsmiConfirm;
        private System.Windows.Forms.ToolStripMenuItem tsmiConfirmed;
        private System.Windows.Forms.ToolStripMenuItem tsmiConfirmAbort;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmLogNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmChkName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmChkDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmRcvDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmIPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmRcvFaxID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmFaxNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmCompanyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmSection;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmEmployeeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmFolderUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmFolderPass;
    }
}
