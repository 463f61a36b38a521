/*
 * Drives the main form on Ui's single UI thread: each test sends notices over TCP to the port the
 * form listens on, then checks the popups, the logs and the programs launched through the scripts
 * Ui puts on PATH. All tests share the settings singleton Ui.Data, so a test that changes a
 * setting puts it back in a finally block. Popups left over from earlier tests are hidden first
 * with Ui.CloseAll, so that counts refer only to the notices sent here. ExitTests sits in its own
 * collection, because ending the message loop stops Ui.Run for every later test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using RcvPopup.Control;
using Xunit;

namespace RcvPopup.Tests
{
    public class MainTests
    {
        /// <summary>The main form's popups that are not hidden.</summary>
        private static List<TaskbarNotifier> Popups(frmMain main)
        {
            // Reads the form's private popup list on the UI thread. A hidden popup stays in the
            // list until the timer removes it, so these are filtered out by state.
            return Ui.Run(() => ((List<TaskbarNotifier>)Ui.Field(main, "taskbarNotifier")).Where(t => t.TaskbarState != TaskbarNotifier.TASKBARSTATES.HIDDEN).ToList());
        }

        [Fact]
        public void Start_BusyPortMovesToNextFreePortWithMessage()
        {
            // Port 0 lets the OS pick a port. Keeping this listener open makes sure the port the
            // form is told to use is taken.
            TcpListener busy = new TcpListener(IPAddress.Any, 0);
            busy.Start();
            int busyPort = ((IPEndPoint)busy.LocalEndpoint).Port;
            try
            {
                Ui.Run(() => Ui.Data.PopupSetting.Port = busyPort);
                frmMain main = null;
                // The constructor shows one message box when it moves to another port. Answer
                // clicks OK on it and collects its text, which is formatted with the new port
                // first and the old port second.
                List<string> messages = Ui.Answer(DialogResult.OK, () => main = new frmMain());

                int newPort = Ui.Data.PopupSetting.Port;
                Assert.NotEqual(busyPort, newPort);
                Assert.Equal(new[] { string.Format(Ui.Data.GetMessage("POP", "1", "ERR").Message, newPort, busyPort) }, messages);
                Assert.Equal("設定", Ui.Run(() => ((ToolStripMenuItem)Ui.Field(main, "menShowSetting")).Text));
                // The connection succeeds only if the form now listens on the new port.
                new TcpClient("127.0.0.1", newPort).Close();
            }
            finally
            {
                busy.Stop();
            }
        }

        [Fact]
        public void Notice_ShowsPopupWithItsText_AndWritesReceiveLog()
        {
            frmMain main = Ui.StartMain();
            Ui.CloseAll(main);
            // A client that connects and closes without sending does not stop the listener.
            new TcpClient("127.0.0.1", Ui.Data.PopupSetting.Port).Close();
            // The PopupData line reaches the program log only at Info level. Error is restored
            // afterwards because the setting lives in the shared singleton.
            Ui.Run(() => Ui.Data.ApplicationSetting.LogOutputType = EnumApLogOutputType.Info);
            try
            {
                // The notice has five lines: title, folder, file, user and password. The user and
                // password are empty in the other tests.
                Ui.Send("受信テスト\r\n/data/inbox\r\na.pdf\r\nuser\r\nsecret\r\n");

                Ui.WaitFor(() => Popups(main).Count == 1);
                TaskbarNotifier popup = Popups(main)[0];
                // With a single file, the folder and the file are joined with a backslash on the
                // same line.
                Assert.Equal("ファイルが仕分けられました。\r\n\r\nフォルダ：/data/inbox\\a.pdf", Ui.Run(() => popup.ContentText));
                // The receive log records title, folder and file separated by tabs.
                Assert.Contains("受信テスト\t/data/inbox\ta.pdf", File.ReadAllText(Path.Combine(Ui.DataPath, "LogFile.txt")));
                // The program's log has the notice, without its password.
                string apLog = string.Concat(Directory.GetFiles(Path.Combine(Ui.DataPath, "ApLog")).Select(File.ReadAllText));
                Assert.Contains("PopupData=受信テスト", apLog);
                Assert.DoesNotContain("secret", apLog);
            }
            finally
            {
                Ui.Run(() => Ui.Data.ApplicationSetting.LogOutputType = EnumApLogOutputType.Error);
            }
            Ui.CloseAll(main);
        }

        [Fact]
        public void SplitSendData_BuildsTextForEachKindOfNotice()
        {
            frmMain main = Ui.StartMain();
            string title = null, body = null, user = null, pass = null, logNo = null;
            List<string> groups = null;
            bool error = false;

            // Files separated by '|' are listed comma-joined on their own line after the folder
            // line.
            Assert.True(main.SplitSendData("t\n/in\na.pdf|b.pdf\n\n\n", ref title, ref body, ref user, ref pass, ref logNo, ref groups, ref error));
            Assert.Equal("ファイルが仕分けられました。\r\n\r\nフォルダ：/in\r\nファイル：a.pdf,b.pdf", body);

            Assert.True(main.SplitSendData("t\nftp:/host/in\na.pdf\n\n\n", ref title, ref body, ref user, ref pass, ref logNo, ref groups, ref error));
            Assert.Equal("ファイルが仕分けられました。\r\n\r\nフォルダ：ftp://host/in/a.pdf", body);
            Assert.Equal("anonymous", user);
            Assert.Equal("anonymous", pass);
            Assert.False(error);

            // The file name dummy.swk marks a failed sort: the body names only the folder, and
            // error is set.
            Assert.True(main.SplitSendData("t\n/err\ndummy.swk\n\n\n", ref title, ref body, ref user, ref pass, ref logNo, ref groups, ref error));
            Assert.Equal("仕分けに失敗しました。エラーフォルダを確認してください。\r\n\r\n/err", body);
            Assert.True(error);

            // An empty file line makes SplitSendData return false.
            Assert.False(main.SplitSendData("t\n/in\n\n\n\n", ref title, ref body, ref user, ref pass, ref logNo, ref groups, ref error));
        }

        [Fact]
        public void ClickOnPopupText_OpensFolderThroughExplorer_OrReportsMissingFolder()
        {
            frmMain main = Ui.StartMain();
            Ui.CloseAll(main);
            string folder = Path.Combine(Ui.Root, "sorted");
            Directory.CreateDirectory(folder);
            Ui.Send("t\n" + folder + "\na.pdf|b.pdf\n\n\n");
            Ui.Send("t\n" + folder + "-missing\na.pdf|b.pdf\n\n\n");
            Ui.WaitFor(() => Popups(main).Count == 2);
            // Both notices list the same files, so the one for the "-missing" folder has the
            // longer text. Sorting by length puts the existing folder first.
            List<TaskbarNotifier> popups = Popups(main).OrderBy(p => p.ContentText.Length).ToList();

            Ui.Run(() => Ui.Call(popups[0], "lblContent_Click", popups[0], EventArgs.Empty));
            // The EXPLORER.EXE script logs its arguments joined by '|', so a match here means the
            // folder arrived as one argument.
            Ui.WaitFor(() => Ui.Started().Contains("EXPLORER.EXE " + folder));

            List<string> messages = Ui.Answer(DialogResult.OK, () => Ui.Call(popups[1], "lblContent_Click", popups[1], EventArgs.Empty));
            // For a missing folder, message POP 9 is shown with the folder plus a trailing
            // backslash and a line break as its arguments.
            Assert.Equal(new[] { string.Format(Ui.Data.GetMessage("POP", "9", "ERR").Message, folder + "-missing\\", "\r\n") }, messages);
            Ui.CloseAll(main);

            // With IsOpenFile an ftp file is opened, its path (with a space) one argument of Explorer.
            Ui.Run(() => Ui.Data.PopupSetting.IsOpenFile = true);
            try
            {
                Ui.Send("t\nftp://host/in box\na.pdf\nu\np\n");
                Ui.WaitFor(() => Popups(main).Count == 1);
                TaskbarNotifier ftp = Popups(main)[0];
                Ui.Run(() => Ui.Call(ftp, "lblContent_Click", ftp, EventArgs.Empty));
                // A path with a space that logs without a '|' proves it was passed as a single
                // argument.
                Ui.WaitFor(() => Ui.Started().Contains("EXPLORER.EXE ftp://host/in box/a.pdf"));
            }
            finally
            {
                Ui.Run(() => Ui.Data.PopupSetting.IsOpenFile = false);
            }
            Ui.CloseAll(main);
        }

        [Fact]
        public void CloseAll_HidesEveryPopup_AndTimerDropsHiddenOnes()
        {
            frmMain main = Ui.StartMain();
            Ui.CloseAll(main);
            Ui.Send("t\n/in\na.pdf\n\n\n");
            Ui.WaitFor(() => Popups(main).Count == 1);
            List<TaskbarNotifier> list = Ui.Run(() => (List<TaskbarNotifier>)Ui.Field(main, "taskbarNotifier"));

            // The UI thread's id is compared below with the thread that disposes the popup.
            int uiThread = Ui.Run(() => Thread.CurrentThread.ManagedThreadId);
            int disposedOn = 0;
            Ui.Run(() => list[0].Disposed += (s, e) => disposedOn = Thread.CurrentThread.ManagedThreadId);
            // Closing the popup only hides it, and it stays in the list until the timer runs.
            Ui.Run(() => Ui.Call(list[0], "btnClose_Click", list[0], EventArgs.Empty));
            // The 5-minute timer, fired now, drops the hidden popup on the UI thread.
            ((System.Threading.Timer)Ui.Field(main, "timer")).Change(0, Timeout.Infinite);
            Ui.WaitFor(() => list.Count == 0);
            Assert.Equal(uiThread, disposedOn);

            Ui.Send("t\n/in\nb.pdf\n\n\n");
            Ui.WaitFor(() => Popups(main).Count == 1);
            Ui.CloseAll(main);
            Assert.Empty(Popups(main));
            // CloseAll also empties the list itself, not just hides the popups.
            Assert.Empty(list);
        }

        [Fact]
        public void ShowLog_OpensReceiveLogInNotepad_OnlyWhenItExists()
        {
            frmMain main = Ui.StartMain();
            string log = Path.Combine(Ui.DataPath, "LogFile.txt");
            ToolStripMenuItem item = Ui.Run(() => (ToolStripMenuItem)Ui.Field(main, "menShowLog"));
            File.Delete(log);
            // The menu's Opening handler enables the log item only when the receive log file
            // exists.
            Ui.Run(() => Ui.Call(main, "menMenu_Opening", main, new System.ComponentModel.CancelEventArgs()));
            Assert.False(Ui.Run(() => item.Enabled));

            File.WriteAllText(log, "x");
            Ui.Run(() => Ui.Call(main, "menMenu_Opening", main, new System.ComponentModel.CancelEventArgs()));
            Assert.True(Ui.Run(() => item.Enabled));
            Ui.Run(() => item.PerformClick());
            // The expected path is built from the program's own data path, not from DataPath,
            // which had its backslashes turned into slashes.
            string expected = "Notepad " + InternalDataControl.GetApplicationDataPath() + "LogFile.txt";
            Ui.WaitFor(() => Ui.Started().Contains(expected));
        }
    }

    /// <summary>
    /// 終了 ends the UI thread's message loop, so this collection runs last (see ExitLastOrderer).
    /// </summary>
    [Collection("Exit")]
    public class ExitTests
    {
        [Fact]
        public void Exit_StopsListenerAndEndsMessageLoop()
        {
            frmMain main = Ui.StartMain();
            int port = Ui.Data.PopupSetting.Port;
            // Connecting here confirms the listener is up before exiting.
            new TcpClient("127.0.0.1", port).Close();

            Ui.Run(() => ((ToolStripMenuItem)Ui.Field(main, "menClose")).PerformClick());

            // After exit, a connection to the same port is refused.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));
            Assert.False(Ui.LoopRunning());
        }
    }
}
