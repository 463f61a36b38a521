/*
 * Exercises the settings dialog and the receive log. Bad values are rejected with messages, and
 * accepted values are written to PopupSetting.xml and move the listener. The dialog's test run
 * shows a popup, and RcvSortLog.Output trims the receive log to LogSize unless that is zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using RcvPopup.Control;
using RcvPopup.DataModels;
using Xunit;

namespace RcvPopup.Tests
{
    public class SettingTests
    {
        [Fact]
        public void SettingDialog_RefusesBadValues_ThenSavesAndMovesListener()
        {
            frmMain main = Ui.StartMain();
            int newPort = Ui.FreePort();
            int step = 0;
            bool pending = false;
            // On each timer tick, Answer hands the open dialog to this callback. Step 0 has a time
            // of 200, step 1 a port above 65535, and step 2 valid values, which bring a Yes/No
            // question that Answer answers with Yes.
            List<string> messages = Ui.Answer(DialogResult.Yes, () => Ui.Call(main, "menShowSetting_Click", main, EventArgs.Empty), form =>
            {
                frmSetting setting = form as frmSetting;
                if (setting == null || !setting.Visible || pending)
                {
                    return;
                }
                TextBox time = (TextBox)Ui.Field(setting, "txtPopupTime");
                TextBox port = (TextBox)Ui.Field(setting, "txtPort");
                time.Text = new[] { "200", "20", "20" }[step];
                port.Text = new[] { "9999", "70000", newPort.ToString() }[step];
                step++;
                pending = true;
                // Clicking OK through BeginInvoke lets the timer tick return first. pending stops
                // the next tick from refilling the fields before that click has run.
                setting.BeginInvoke(new Action(() => { ((Button)Ui.Field(setting, "btnOK")).PerformClick(); pending = false; }));
            });

            Assert.Equal(new[]
            {
                Ui.Data.GetMessage("POP", "3", "ERR").Message,
                Ui.Data.GetMessage("POP", "5", "ERR").Message,
                Ui.Data.GetMessage("POP", "1", "QES").Message,
            }, messages);
            // Reads the saved file directly, so the check holds only if the dialog really wrote it
            // to disk.
            using (FileStream fs = new FileStream(Path.Combine(Ui.DataPath, "Data", "PopupSetting.xml"), FileMode.Open))
            {
                PopupSetting saved = (PopupSetting)new XmlSerializer(typeof(PopupSetting)).Deserialize(fs);
                Assert.Equal(20, saved.PopupTime);
                Assert.Equal(newPort, saved.Port);
            }
            new TcpClient("127.0.0.1", newPort).Close();
        }

        [Fact]
        public void SettingDialog_UnreadableSizeWithLogSavingOff_KeepsDialogOpenAndSettings()
        {
            PopupSetting popup = new PopupSetting();
            frmSetting setting = Ui.Run(() => new frmSetting(popup, null));
            Ui.Run(() =>
            {
                setting.Show();
                ((TrackBar)Ui.Field(setting, "trbSpeed")).Value = 7;
                ((TextBox)Ui.Field(setting, "txtLogSize")).Text = "";
                ((CheckBox)Ui.Field(setting, "chkSaveLog")).Checked = false;
            });

            // An empty log size with log saving off shows no message, leaves the dialog open and
            // does not copy the trackbar's 7 into the settings.
            List<string> messages = Ui.Answer(DialogResult.Yes, () => ((Button)Ui.Field(setting, "btnOK")).PerformClick());
            Assert.Empty(messages);
            Assert.NotEqual(DialogResult.OK, Ui.Run(() => setting.DialogResult));
            Assert.Equal(4, popup.PopupSpeed);
            Ui.Run(() => setting.Close());
        }

        [Fact]
        public void SettingDialog_TestRunShowsTestPopup()
        {
            frmSetting setting = Ui.Run(() => new frmSetting(new PopupSetting(), null));
            Ui.Run(() => Ui.Call(setting, "btnTestRun_Click", setting, EventArgs.Empty));
            // Single fails if no visible popup, or more than one, starts with the test text.
            TaskbarNotifier popup = Ui.Run(() => Application.OpenForms.OfType<TaskbarNotifier>().Single(t => t.Visible && t.ContentText.StartsWith("ここにメッセージが表示されます。")));
            Ui.Run(() => popup.Hide());
        }

        [Fact]
        public void ReceiveLog_IsKeptWithinLogSize()
        {
            string log = Path.Combine(Ui.DataPath, "LogFile.txt");
            File.Delete(log);
            PopupSetting setting = new PopupSetting();
            setting.LogSize = 1;
            for (int i = 0; i < 40; i++)
            {
                RcvSortLog.Output(setting, "title" + i, "/folder", "file.pdf");
            }
            // With LogSize 1, forty lines are trimmed to between 900 and 1024 bytes, and the
            // newest line stays last.
            Assert.InRange(new FileInfo(log).Length, 900, 1024);
            Assert.EndsWith("title39\t/folder\tfile.pdf", File.ReadAllLines(log)[File.ReadAllLines(log).Length - 1]);

            setting.LogSize = 0;
            for (int i = 0; i < 40; i++)
            {
                RcvSortLog.Output(setting, "title" + i, "/folder", "file.pdf");
            }
            // LogSize 0 turns trimming off, so the same forty lines push the file past 2048 bytes.
            Assert.True(new FileInfo(log).Length > 2048);
        }
    }
}
