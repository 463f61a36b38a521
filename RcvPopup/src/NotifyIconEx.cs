/*
 * Wraps a WinForms NotifyIcon and exposes only its menu, icon, tooltip, visibility and
 * double-click event; every property and the event forward straight to the inner icon. Dispose
 * takes the icon out of the notification area and releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RcvPopup
{
    /// <summary>
    /// タスクバーに常駐するアイコン
    /// </summary>
    public class NotifyIconEx : IDisposable
    {
        private readonly NotifyIcon m_NotifyIcon = new NotifyIcon();

        /// <summary>
        /// 右クリックメニュー
        /// </summary>
        public ContextMenuStrip ContextMenu
        {
            get { return m_NotifyIcon.ContextMenuStrip; }
            set { m_NotifyIcon.ContextMenuStrip = value; }
        }

        /// <summary>
        /// アイコン
        /// </summary>
        public Icon Icon
        {
            get { return m_NotifyIcon.Icon; }
            set { m_NotifyIcon.Icon = value; }
        }

        /// <summary>
        /// ツールチップ文字列
        /// </summary>
        public string Text
        {
            get { return m_NotifyIcon.Text; }
            set { m_NotifyIcon.Text = value; }
        }

        /// <summary>
        /// 表示するか
        /// </summary>
        public bool Visible
        {
            get { return m_NotifyIcon.Visible; }
            set { m_NotifyIcon.Visible = value; }
        }

        /// <summary>
        /// ダブルクリック
        /// </summary>
        public event EventHandler DoubleClick
        {
            // Handlers are attached to the inner NotifyIcon itself, so the sender they receive is
            // that NotifyIcon, not this wrapper.
            add { m_NotifyIcon.DoubleClick += value; }
            remove { m_NotifyIcon.DoubleClick -= value; }
        }

        /// <summary>
        /// アイコンをタスクバーから取り除く
        /// </summary>
        public void Dispose()
        {
            // Visibility is cleared before the inner icon is disposed, so removing the icon from
            // the notification area is part of Dispose.
            m_NotifyIcon.Visible = false;
            m_NotifyIcon.Dispose();
        }
    }
}
