/*
 * Provides a four-box IP address input. A value assigned to IPAddress is only stored until
 * InitString splits it into the boxes, while reading IPAddress always joins the boxes' current
 * text with dots. Key filtering limits typing to digits, backspace and a dot that jumps to the
 * next box. CheckError marks empty or out-of-range boxes red and uses TextBackColor as the normal
 * color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RcvPopup.DataModels;

namespace RcvPopup.UserControls.Custom
{
    /// <summary>
    /// IPアドレス入力（4つのオクテット）
    /// </summary>
    public class UserControlIPAddressTextBox : UserControl
    {
        private readonly TextBox[] m_Octets = new TextBox[4];
        /// <summary>
        /// Pending value for InitString, not the current input; it starts as "...", so running
        /// InitString on an untouched control leaves all four boxes empty.
        /// </summary>
        private string m_IPAddress = "...";
        private Color m_TextBackColor = SystemColors.Window;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserControlIPAddressTextBox()
        {
            for (int i = 0; i < m_Octets.Length; i++)
            {
                TextBox box = new TextBox();
                box.MaxLength = 3;
                // Boxes sit 50 px apart, with a dot label placed 38 px into each gap, three dots
                // in all.
                box.Location = new Point(i * 50, 0);
                box.Size = new Size(36, 19);
                box.TextAlign = HorizontalAlignment.Center;
                box.KeyPress += new KeyPressEventHandler(Octet_KeyPress);
                m_Octets[i] = box;
                this.Controls.Add(box);
                if (i < m_Octets.Length - 1)
                {
                    Label dot = new Label();
                    dot.Text = ".";
                    dot.Location = new Point(i * 50 + 38, 4);
                    dot.Size = new Size(10, 15);
                    this.Controls.Add(dot);
                }
            }
        }

        /// <summary>
        /// IPアドレス（"a.b.c.d"、未入力は "..."）。設定した値は InitString で入力欄に反映する
        /// </summary>
        public string IPAddress
        {
            get { return string.Join(".", Array.ConvertAll(m_Octets, box => box.Text)); }
            // Null is stored as "...", which InitString turns into four empty boxes.
            set { m_IPAddress = value ?? "..."; }
        }

        /// <summary>
        /// 入力欄の背景色
        /// </summary>
        public Color TextBackColor
        {
            get { return m_TextBackColor; }
            set
            {
                m_TextBackColor = value;
                // Repaints all boxes in the new color, which also clears any red error marking.
                ResetError();
            }
        }

        /// <summary>
        /// IPAddress の値を入力欄に反映する
        /// </summary>
        public void InitString()
        {
            // Example: "192.168.1" fills three boxes and clears the fourth, and parts beyond the
            // fourth are ignored. MaxLength limits typing only, so longer parts are placed as they
            // are.
            string[] parts = m_IPAddress.Split('.');
            for (int i = 0; i < m_Octets.Length; i++)
            {
                m_Octets[i].Text = i < parts.Length ? parts[i] : "";
            }
        }

        /// <summary>
        /// 空または255を超えるオクテットがあればメッセージを表示し、その欄を赤くして false を返す
        /// </summary>
        /// <param name="message">エラーメッセージ（{0}:IPアドレス {1}:改行）</param>
        public bool CheckError(PopupAPMessage message)
        {
            bool result = true;
            // Cleared first, so boxes corrected since the last check lose their red color.
            ResetError();
            foreach (TextBox box in m_Octets)
            {
                int value;
                if (!int.TryParse(box.Text, out value) || value > 255)
                {
                    box.BackColor = Color.Red;
                    result = false;
                }
            }
            if (!result)
            {
                // The message text takes the joined address as {0} and a line break as {1}.
                MessageBox.Show(string.Format(message.Message, IPAddress, "\r\n"), message.Title);
            }
            return result;
        }

        /// <summary>
        /// エラー表示を解除する
        /// </summary>
        public void ResetError()
        {
            foreach (TextBox box in m_Octets)
            {
                box.BackColor = m_TextBackColor;
            }
        }

        /// <summary>
        /// 数字のみ入力可。"." で次の欄へ移る
        /// </summary>
        private void Octet_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                // IndexOf finds which box raised the event; in the last box the dot is swallowed
                // without moving focus.
                int index = Array.IndexOf(m_Octets, sender);
                if (index < m_Octets.Length - 1)
                {
                    m_Octets[index + 1].Focus();
                }
                e.Handled = true;
            }
            else if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != '\b')
            {
                // Any other key outside 0 to 9 is dropped, while backspace passes so digits can be
                // deleted.
                e.Handled = true;
            }
        }
    }
}
