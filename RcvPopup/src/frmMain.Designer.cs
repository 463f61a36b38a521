using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RcvPopup
{
    /// <summary>
    /// FAX受信通知アプリケーションメインフォーム
    /// </summary>
    public partial class frmMain : Form
    {

        #region メンバー
        /// <summary>
        /// 必要なデザイナー変数。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>使用するコンテキストメニュー。</summary>
        private ContextMenuStrip menMenu;

        /// <summary>ログ表示メニュー。</summary>
        private ToolStripMenuItem menShowLog;

        /// <summary>設定表示メニュー。</summary>
        private ToolStripMenuItem menShowSetting;

        /// <summary>終了メニュー。</summary>
        private ToolStripMenuItem menClose;

        /// <summary>メッセージ受信用のバックグランドワーカー</summary>
        private BackgroundWorker bgWorker;

        /// <summary>全て閉じるメニュー。</summary>
        private ToolStripMenuItem menAllClose;

        /// <summary>タスクバーに常駐するアイコン。</summary>
        private NotifyIconEx notifyIcon;

        /// <summary>
        /// お知らせ履歴閲覧メニュー
        /// </summary>
        private ToolStripMenuItem menFaxLogApp;

        #endregion

        #region デストラクタ

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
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

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menAllClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menShowLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menShowSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menClose = new System.Windows.Forms.ToolStripMenuItem();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.menFaxLogApp = new System.Windows.Forms.ToolStripMenuItem();
            this.menMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menMenu
            // 
            this.menMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menAllClose,
            this.menFaxLogApp,
            this.menShowLog,
            this.menShowSetting,
            this.menClose});
            this.menMenu.Name = "menMenu";
            this.menMenu.Size = new System.Drawing.Size(174, 136);
            this.menMenu.Opening += new System.ComponentModel.CancelEventHandler(this.menMenu_Opening);
            // 
            // menAllClose
            // 
            this.menAllClose.Name = "menAllClose";
            this.menAllClose.Size = new System.Drawing.Size(173, 22);
            this.menAllClose.Text = "全て閉じる";
            this.menAllClose.Click += new System.EventHandler(this.menAllClose_Click);
            // 
            // menShowLog
            // 
            this.menShowLog.Name = "menShowLog";
            this.menShowLog.Size = new System.Drawing.Size(173, 22);
            this.menShowLog.Text = "通知ログファイルを開く";
            this.menShowLog.Click += new System.EventHandler(this.menShowLog_Click);
            // 
            // menShowSetting
            // 
            this.menShowSetting.Name = "menShowSetting";
            this.menShowSetting.Size = new System.Drawing.Size(173, 22);
            this.menShowSetting.Text = "設定";
            this.menShowSetting.Click += new System.EventHandler(this.menShowSetting_Click);
            // 
            // menClose
            // 
            this.menClose.Name = "menClose";
            this.menClose.Size = new System.Drawing.Size(173, 22);
            this.menClose.Text = "終了";
            this.menClose.Click += new System.EventHandler(this.menClose_Click);
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            // 
            // menFaxLogApp
            // 
            this.menFaxLogApp.Name = "menFaxLogApp";
            this.menFaxLogApp.Size = new System.Drawing.Size(173, 22);
            this.menFaxLogApp.Text = "受信FAXログ一覧";
            this.menFaxLogApp.Click += new System.EventHandler(this.menFaxLogApp_Click);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "frmMain";
            this.menMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// タスクバーに常駐するアイコンの情報を登録
        /// </summary>
        private void InitializeComponent_NotifyIcon()
        {
            // タスクバーに常駐させるアイコンのコントロール
            notifyIcon = new NotifyIconEx();
            notifyIcon.ContextMenu = menMenu; // 右クリックメニュー登録
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon"))); // 常駐するアイコンを変更（これ以外はデザイン上で設定してもらう）
            notifyIcon.Text = "仕分け名人 受信アプリケーション";

            notifyIcon.Visible = true;
            //ダブルクリックで設定画面を表示
            notifyIcon.DoubleClick += menShowSetting_Click;

        }
        #endregion

    }
}
