using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DRADEVIO.LogManager.DataAccess;
using LogManagerServer;
using RcvPopup.Control;
using RcvPopup.DataModels;
using Xunit;

namespace RcvPopup.Tests
{
    /// <summary>
    /// The FAX edition, against the stand-in FAX log server started in this process.
    /// </summary>
    public class FaxTests : IDisposable
    {
        /// <summary>
        /// A static initializer runs once for the class, so the data file is written and the
        /// Remoting channel registered once, however many tests run.
        /// </summary>
        private static readonly int s_ServerPort = StartServer();
        private readonly string m_SettingPath = Path.Combine(Ui.DataPath, "Data", "FaxLogSetting.xml");
        private readonly string m_DefaultPath = Path.Combine(Ui.DataPath, "Data", "DefaultSetting.xml");

        private static int StartServer()
        {
            string dataFile = Path.Combine(Ui.Root, "FaxLogData.xml");
            FaxLogServer.WriteSample(dataFile, "faxuser");
            int port = Ui.FreePort();
            new FaxLogServer(dataFile).Serve(port);
            return port;
        }

        /// <summary>Puts the FAX edition's data files in place, as the README says, and reads them.</summary>
        public FaxTests()
        {
            FaxLogSetting setting = new FaxLogSetting();
            setting.User = "faxuser";
            setting.IPAddress = "127.0.0.1";
            setting.HostName = "logserver";
            setting.Port = s_ServerPort;
            setting.NoticeGroupList.Add(new NoticeGroup("総務部", false));
            using (FileStream fs = new FileStream(m_SettingPath, FileMode.Create))
            {
                new XmlSerializer(typeof(FaxLogSetting)).Serialize(fs, setting);
            }
            File.WriteAllText(m_DefaultPath, "<DefaultSetting />");
            Assert.True(Ui.Run(() => Ui.Data.FaxLogSettingLoad(InternalDataControl.GetApplicationDataPath() + "Data\\FaxLogSetting.xml")));
        }

        public void Dispose()
        {
            File.Delete(m_DefaultPath);
            // Reloads the settings file, so that changes a test made in memory, such as the null
            // group list, do not carry over.
            Ui.Run(() => Ui.Data.FaxLogSettingLoad(InternalDataControl.GetApplicationDataPath() + "Data\\FaxLogSetting.xml"));
        }

        [Fact]
        public void FaxLogWindow_ListsPagesChangesStatusAndOpensLocalFile()
        {
            frmMain main = Ui.StartMain();
            Ui.Run(() => ((ToolStripMenuItem)Ui.Field(main, "menFaxLogApp")).PerformClick());
            Ui.WaitFor(() => Application.OpenForms.OfType<frmFaxLog>().Any(f => f.Visible));
            frmFaxLog log = Ui.Run(() => Application.OpenForms.OfType<frmFaxLog>().First());
            DataGridView grid = Ui.Run(() => (DataGridView)Ui.Field(log, "dgvFaxLogList"));
            Func<string, string> text = name => Ui.Run(() => ((System.Windows.Forms.Control)Ui.Field(log, name)).Text);

            Assert.Equal("160", text("lblTotalNum"));
            // Pages hold 100 rows: 160 logs give 100 rows on page 1 and 60 on page 2, numbered 101
            // to 160.
            Assert.Equal(100, Ui.Run(() => grid.Rows.Count));
            Ui.Run(() => ((Button)Ui.Field(log, "btnNext")).PerformClick());
            Assert.Equal(60, Ui.Run(() => grid.Rows.Count));
            Assert.Equal("101", text("lblFromNum"));
            Assert.Equal("160", text("lblToNum"));

            // The first row of page 2 is log 60, a 確認中 ftp row: 既読にする changes it, and the server keeps it.
            Ui.Run(() => { grid.ClearSelection(); grid.Rows[0].Selected = true; ((Button)Ui.Field(log, "btnConfirmed")).PerformClick(); });
            // Newest first, row 101 is log 160 - 100 = 60. In the sample, 60 % 3 == 0 gives it an
            // ftp path and status 1.
            Assert.Equal((byte)EnumFaxLogStatus.Confirmed, Ui.Run(() => grid.Rows[0].Cells["ClmStatus"].Value));
            Assert.Equal("faxuser", Ui.Run(() => grid.Rows[0].Cells["ClmChkName"].Value));

            // Log 59 is a 未読 local file: a double-click opens its folder and marks it 確認中.
            Assert.Equal(59, Ui.Run(() => grid.Rows[1].Cells["ClmLogNo"].Value));
            string file = Ui.Run(() => grid.Rows[1].Cells["ClmFileName"].Value.ToString());
            Ui.Run(() => { grid.ClearSelection(); grid.Rows[1].Selected = true; Ui.Call(log, "dgvFaxLogList_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 1)); });
            // 59 % 3 == 2, so the sample wrote log 59's PDF into the faxfiles folder. The wait
            // ends once Explorer is started on that folder, which is the path cut at its last
            // backslash.
            Ui.WaitFor(() => Ui.Started().Contains("EXPLORER.EXE " + file.Remove(file.LastIndexOf('\\'))));
            Assert.Equal((byte)EnumFaxLogStatus.Confirming, Ui.Run(() => grid.Rows[1].Cells["ClmStatus"].Value));

            List<string> messages = Ui.Answer(DialogResult.OK, () =>
            {
                ((DateTimePicker)Ui.Field(log, "dtpFromDate")).Value = DateTime.Today.AddDays(1);
                ((Button)Ui.Field(log, "btnSearch")).PerformClick();
            });
            // A search from tomorrow gives the POP 12 error, answered OK. The grid keeps the 60
            // rows of the page shown before.
            Assert.Equal(new[] { Ui.Data.GetMessage("POP", "12", "ERR").Message }, messages);
            Assert.Equal(60, Ui.Run(() => grid.Rows.Count));
            Ui.Run(() => log.Close());
        }

        [Fact]
        public void FaxLogWindow_SearchWithNoGroupList_ListsEveryGroup()
        {
            // With no group list the search must not filter by group, so all 160 logs count.
            Ui.Run(() => Ui.Data.FaxLogSetting.NoticeGroupList = null);
            frmMain main = Ui.StartMain();
            Ui.Run(() => ((ToolStripMenuItem)Ui.Field(main, "menFaxLogApp")).PerformClick());
            Ui.WaitFor(() => Application.OpenForms.OfType<frmFaxLog>().Any(f => f.Visible));
            frmFaxLog log = Ui.Run(() => Application.OpenForms.OfType<frmFaxLog>().First());

            Ui.Run(() => ((Button)Ui.Field(log, "btnSearch")).PerformClick());
            Assert.Equal("160", Ui.Run(() => ((Label)Ui.Field(log, "lblTotalNum")).Text));
            Ui.Run(() => log.Close());
        }

        [Fact]
        public void SevenLineNotice_AddsNewGroup_AndSkipsGroupWhosePopupIsOff()
        {
            frmMain main = Ui.StartMain();
            Ui.CloseAll(main);
            // Each notice is seven lines ending with the group list, with names split by |. The
            // first goes only to 総務部, which is set false, and shows nothing. The second also names
            // the new group 新規部.
            Ui.Send("総務\n/in\noff.pdf\n\n\n1\n総務部\n");
            Ui.Send("新規\n/in\nnew.pdf\n\n\n2\n新規部|総務部\n");

            List<TaskbarNotifier> shown = Ui.Run(() => (List<TaskbarNotifier>)Ui.Field(main, "taskbarNotifier"));
            // Waiting on the settings file for 新規部 makes sure the second notice was handled before
            // anything is checked.
            Ui.WaitFor(() => File.ReadAllText(m_SettingPath).Contains("<NoticeGroupName>新規部</NoticeGroupName>"));
            // The configured log server stays; a notice's sender does not replace it.
            Assert.Contains("<HostName>logserver</HostName>", File.ReadAllText(m_SettingPath));
            // Only the new.pdf notice is shown, and it carries the visible link to the FAX log
            // window.
            Assert.Single(shown);
            Assert.EndsWith("new.pdf", Ui.Run(() => shown[0].ContentText));
            Assert.True(Ui.Run(() => ((LinkLabel)Ui.Field(shown[0], "lnkFaxLog")).Visible));
            Ui.CloseAll(main);
        }

        [Fact]
        public void FaxPanel_ChecksIPAddress_AndFetchesGroupsFromServer()
        {
            frmSetting setting = Ui.Run(() => new frmSetting(new PopupSetting(), Ui.Data.FaxLogSetting));
            UserControls.Custom.UserControlIPAddressTextBox ip = Ui.Run(() => (UserControls.Custom.UserControlIPAddressTextBox)Ui.Field(setting, "txtIPAddress"));

            Ui.Run(() => { ip.IPAddress = "127.0..300"; ip.InitString(); });
            bool result = true;
            List<string> messages = Ui.Answer(DialogResult.OK, () => result = setting.CheckValue());
            Assert.False(result);
            // The message is formatted with the rejected address and a line break.
            Assert.Equal(new[] { string.Format(Ui.Data.GetMessage("POP", "10", "ERR").Message, "127.0..300", "\r\n") }, messages);

            Ui.Run(() => { ip.IPAddress = "127.0.0.1"; ip.InitString(); });
            Assert.True(Ui.Run(() => setting.CheckValue()));
            Ui.Run(() => Ui.Call(setting, "btnGetGroup_Click", setting, EventArgs.Empty));
            CheckedListBox groups = Ui.Run(() => (CheckedListBox)Ui.Field(setting, "clbNoticeGroup"));
            Assert.Equal(new[] { "営業部", "経理部", "総務部" }, Ui.Run(() => groups.Items.Cast<object>().Select(g => g.ToString()).OrderBy(g => g).ToArray()));
            Ui.Run(() => setting.Close());
        }
    }
}
