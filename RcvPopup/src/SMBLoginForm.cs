/*
 * Asks for a user name and password for one network path and passes them, with the path, to the
 * supplied client's ConnectDisk. The dialog closes with OK only when that call returns without an
 * SMBClientException; the Cancel button or Escape closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRADEVIO.CommonControl.Access;

namespace RcvPopup
{
    /// <summary>
    /// ネットワーク共有へのログイン画面
    /// </summary>
    public class SMBLoginForm : Form
    {
        private readonly SMBClient m_Client;
        private readonly string m_Path;
        private Label lblPath;
        private Label lblUser;
        private Label lblPass;
        private TextBox txtUser;
        private TextBox txtPass;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="client">接続に使うクライアント</param>
        /// <param name="path">接続先パス</param>
        public SMBLoginForm(SMBClient client, string path)
        {
            m_Client = client;
            m_Path = path;
            InitializeComponent();
            lblPath.Text = path;
        }

        private void InitializeComponent()
        {
            this.lblPath = new Label();
            this.lblUser = new Label();
            this.lblPass = new Label();
            this.txtUser = new TextBox();
            this.txtPass = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblPath.Location = new Point(12, 12);
            this.lblPath.Size = new Size(300, 24);
            this.lblUser.Location = new Point(12, 44);
            this.lblUser.Size = new Size(80, 19);
            this.lblUser.Text = "ユーザー名：";
            this.txtUser.Location = new Point(96, 41);
            this.txtUser.Size = new Size(216, 19);
            this.lblPass.Location = new Point(12, 72);
            this.lblPass.Size = new Size(80, 19);
            this.lblPass.Text = "パスワード：";
            this.txtPass.Location = new Point(96, 69);
            this.txtPass.Size = new Size(216, 19);
            this.txtPass.UseSystemPasswordChar = true;
            this.btnOK.Location = new Point(160, 102);
            this.btnOK.Size = new Size(72, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(240, 102);
            this.btnCancel.Size = new Size(72, 25);
            this.btnCancel.Text = "キャンセル";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 139);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { lblPath, lblUser, txtUser, lblPass, txtPass, btnOK, btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ネットワークログイン";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 入力したユーザーで接続し、成功したら閉じる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions other than SMBClientException are not caught here and leave the
                // handler.
                m_Client.ConnectDisk(m_Path, txtUser.Text, txtPass.Text);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (SMBClientException ex)
            {
                // The dialog stays open with the entered values, so the user can correct them and
                // press OK again.
                MessageBox.Show(ex.Message, this.Text);
            }
        }
    }
}
