/*
 * Implements a borderless, topmost popup that slides up from just below the bottom-right corner of
 * the primary screen's working area, stays, then slides back down. One WinForms timer and a
 * four-value state drive the whole cycle. Show sets the texts, stores the credentials for
 * handlers, computes the pixel steps per tick and starts the timer in APPEARING. Timer_Tick moves
 * the form and advances through VISIBLE and DISAPPEARING, and Hide stops the timer and returns to
 * HIDDEN. Clicks on the body, the close button and the FAX log link are passed out through three
 * events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RcvPopup
{
    /// <summary>
    /// 画面右下からせり上がって表示する通知ポップアップ
    /// </summary>
    public class TaskbarNotifier : Form
    {
        /// <summary>
        /// 表示状態
        /// </summary>
        public enum TASKBARSTATES
        {
            /// <summary>非表示</summary>
            HIDDEN,
            /// <summary>表示中（せり上がり）</summary>
            APPEARING,
            /// <summary>表示</summary>
            VISIBLE,
            /// <summary>消去中（下降）</summary>
            DISAPPEARING
        }

        /// <summary>アニメーションの間隔（ミリ秒）</summary>
        private const int TIMER_INTERVAL = 10;

        /// <summary>
        /// One timer serves every phase: it ticks every 10 ms while the form moves, and once after
        /// the stay time while VISIBLE with auto close on.
        /// </summary>
        private readonly Timer m_Timer = new Timer();
        private TASKBARSTATES m_TaskbarState = TASKBARSTATES.HIDDEN;
        /// <summary>
        /// Pixels moved per tick while rising and falling, recomputed from the form height on each
        /// Show.
        /// </summary>
        private int m_ShowStep;
        private int m_HideStep;
        private int m_StayTime;
        private bool m_AutoClose;
        private Label lblTitle;
        private Label lblContent;
        private Button btnClose;
        private LinkLabel lnkFaxLog;

        /// <summary>本文をクリックしたとき</summary>
        public event EventHandler ContentClick;
        /// <summary>閉じるボタンをクリックしたとき</summary>
        public event EventHandler CloseClick;
        /// <summary>FAXログのリンクをクリックしたとき</summary>
        public event EventHandler FaxLogClick;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="faxMode">FAXログのリンクを表示するか</param>
        public TaskbarNotifier(bool faxMode)
        {
            this.lblTitle = new Label();
            this.lblContent = new Label();
            this.btnClose = new Button();
            this.lnkFaxLog = new LinkLabel();
            this.SuspendLayout();
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.Location = new Point(8, 6);
            this.lblTitle.Size = new Size(260, 18);
            this.btnClose.Location = new Point(268, 4);
            this.btnClose.Size = new Size(28, 22);
            this.btnClose.Text = "X";
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.lblContent.Cursor = Cursors.Hand;
            this.lblContent.Location = new Point(8, 28);
            // In FAX mode the body is 20 px shorter, so it ends at y 118 and leaves room for the
            // link placed at y 120.
            this.lblContent.Size = new Size(288, faxMode ? 90 : 110);
            this.lblContent.Click += new EventHandler(lblContent_Click);
            this.lnkFaxLog.Location = new Point(8, 120);
            this.lnkFaxLog.Size = new Size(288, 16);
            this.lnkFaxLog.Text = "受信FAXログ一覧";
            this.lnkFaxLog.Visible = faxMode;
            this.lnkFaxLog.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkFaxLog_LinkClicked);
            this.BackColor = Color.LightYellow;
            this.ClientSize = new Size(300, 140);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { lblTitle, btnClose, lblContent, lnkFaxLog });
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
            m_Timer.Interval = TIMER_INTERVAL;
            m_Timer.Tick += new EventHandler(Timer_Tick);
        }

        /// <summary>表示状態</summary>
        public TASKBARSTATES TaskbarState
        {
            get { return m_TaskbarState; }
        }

        /// <summary>本文</summary>
        public string ContentText
        {
            get { return lblContent.Text; }
            set { lblContent.Text = value; }
        }

        /// <summary>フォルダ接続ユーザー</summary>
        public string User { get; set; }

        /// <summary>フォルダ接続パスワード</summary>
        public string Pass { get; set; }

        /// <summary>FAXログのリンクを有効にするか</summary>
        public bool FaxLogClickable
        {
            get { return lnkFaxLog.Enabled; }
            set { lnkFaxLog.Enabled = value; }
        }

        /// <summary>
        /// 表示時にアクティブにしない
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            // Returning true lets the popup appear without taking focus from the window the user
            // is working in.
            get { return true; }
        }

        /// <summary>
        /// 通知を表示する
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="content">本文</param>
        /// <param name="msToShow">せり上がる時間（ミリ秒）</param>
        /// <param name="msToStay">表示しておく時間（ミリ秒）</param>
        /// <param name="msToHide">下降する時間（ミリ秒）</param>
        /// <param name="autoClose">false の場合は閉じるまで表示しておく</param>
        /// <param name="user">フォルダ接続ユーザー</param>
        /// <param name="pass">フォルダ接続パスワード</param>
        public void Show(string title, string content, int msToShow, int msToStay, int msToHide, bool autoClose, string user, string pass)
        {
            lblTitle.Text = title;
            ContentText = content;
            User = user;
            Pass = pass;
            m_AutoClose = autoClose;
            m_StayTime = msToStay;
            // Example for a 140 px high form: msToShow 500 gives 1400 / 500 = 2 px per 10 ms tick,
            // and msToShow 5000 gives 0, which is raised to 1. Any time up to 10 ms moves the full
            // height in one tick, and the inner Math.Max keeps zero or negative times from
            // dividing by zero.
            m_ShowStep = Math.Max(1, Height * TIMER_INTERVAL / Math.Max(TIMER_INTERVAL, msToShow));
            m_HideStep = Math.Max(1, Height * TIMER_INTERVAL / Math.Max(TIMER_INTERVAL, msToHide));

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // The top edge starts on the working area's bottom, so the form begins just below it,
            // 4 px in from its right edge.
            Location = new Point(area.Right - Width - 4, area.Bottom);
            m_TaskbarState = TASKBARSTATES.APPEARING;
            base.Show();
            // The interval is reset because an earlier run may have left it at the stay time.
            m_Timer.Interval = TIMER_INTERVAL;
            m_Timer.Start();
        }

        /// <summary>
        /// 通知を隠す
        /// </summary>
        public new void Hide()
        {
            // This method hides Form.Hide rather than overriding it, so only calls made through a
            // TaskbarNotifier reference stop the timer and reset the state.
            m_Timer.Stop();
            m_TaskbarState = TASKBARSTATES.HIDDEN;
            base.Hide();
        }

        /// <summary>
        /// せり上がり・表示時間経過・下降
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            switch (m_TaskbarState)
            {
                case TASKBARSTATES.APPEARING:
                    // Clamped so the form stops exactly at its resting place, 4 px above the
                    // working area's bottom, even when a step overshoots.
                    Top = Math.Max(area.Bottom - Height - 4, Top - m_ShowStep);
                    if (Top <= area.Bottom - Height - 4)
                    {
                        m_TaskbarState = TASKBARSTATES.VISIBLE;
                        // The timer stops here; without auto close nothing restarts it, so the
                        // popup stays VISIBLE until Hide or the close button.
                        m_Timer.Stop();
                        if (m_AutoClose)
                        {
                            // The next tick fires after the stay time; the minimum of 1 is needed
                            // because the timer rejects intervals below 1.
                            m_Timer.Interval = Math.Max(1, m_StayTime);
                            m_Timer.Start();
                        }
                    }
                    break;
                case TASKBARSTATES.VISIBLE:
                    // This tick only switches phase and restores the 10 ms interval; the form
                    // starts moving on the following tick.
                    m_TaskbarState = TASKBARSTATES.DISAPPEARING;
                    m_Timer.Interval = TIMER_INTERVAL;
                    break;
                case TASKBARSTATES.DISAPPEARING:
                    Top += m_HideStep;
                    // Once the top edge reaches the working area's bottom, the form is fully below
                    // it, and Hide stops the timer.
                    if (Top >= area.Bottom)
                    {
                        Hide();
                    }
                    break;
            }
        }

        private void lblContent_Click(object sender, EventArgs e)
        {
            if (ContentClick != null)
            {
                ContentClick(this, e);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The form is hidden before the event is raised, so handlers already see TaskbarState
            // as HIDDEN.
            Hide();
            if (CloseClick != null)
            {
                CloseClick(this, e);
            }
        }

        private void lnkFaxLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (FaxLogClick != null)
            {
                FaxLogClick(this, e);
            }
        }

        /// <summary>
        /// タイマーを解放する
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer was created without a container, so the form disposes it here.
                m_Timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
