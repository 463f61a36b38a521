/*
 * Shows fax log entries one page at a time from an IFaxLogDataAccess, lets the user filter them,
 * change their confirmation status, export the shown page to CSV and open each entry's stored file
 * or folder. The constructor builds the shared FaxLogCondition (today only, the passed group, 100
 * rows per page), loads display strings, binds the grid columns and filter combos, and sets the
 * buttons. The Load event and the search, paging and status-change handlers all change
 * m_FaxLogCond or the stored statuses and then call LogFind. LogFind queries Find, keeps the
 * answer in m_PageResult, rebinds the grid to its DataSet and updates the counters and buttons. A
 * double click opens the entry's ftp folder, UNC file or local file, connecting to the share first
 * when needed, and then marks the selected rows as being confirmed unless one of them is already
 * confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DRADEVIO.CommonControl.Access;
using DRADEVIO.LogManager.DataAccess;
using RcvPopup.Control;
using RcvPopup.DataModels;

namespace RcvPopup
{
    public partial class frmFaxLog : Form
    {
        //リソースマネージャ
        private static ResourceManager rm;
        //ログ表示用インターフェース
        private IFaxLogDataAccess m_FaxLogDataAccess;
        //取得結果(requestより取得したレスポンス)
        private PageResult m_PageResult;
        //Log検索条件
        private FaxLogCondition m_FaxLogCond;
        /// <summary> 一度に取得するLogの行数 </summary>
        private const int PAGE_NUM = 100;

        //シングルトン
        private InternalDataControl m_InternalData = InternalDataControlSingleton.GetInstance();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmFaxLog(IFaxLogDataAccess faxLogDataAccess, string GrpName)
        {
            // InitializeComponent must come first because every later step reads or writes the
            // designer controls. rm is static, so each new instance writes the same singleton's
            // ResourceManager into it before InitString and ControlInit read strings from it.
            InitializeComponent();
            rm = m_InternalData.RM;
            m_FaxLogDataAccess = faxLogDataAccess;
            // m_PageResult stays null until the first LogFind, so the BtnSetting call below
            // disables both paging buttons.
            m_PageResult = null;
            m_FaxLogCond = new FaxLogCondition();
            // The group passed in is placed in the condition, so the load-time LogFind is already
            // filtered by it before the user presses search. ControlInit also selects the same
            // group in cmbNoticeGrp so that the screen matches.
            m_FaxLogCond.NoticeGroup = GrpName;
            m_FaxLogCond.CountParPage = PAGE_NUM;
            // Both ends of the received-date range are today's date with the time cleared. The
            // date pickers get the same value in ControlInit, so the first search repeats this
            // range unless the user changes it.
            m_FaxLogCond.ReceivedDataFrom = DateTime.Now.Date;
            m_FaxLogCond.ReceivedDateTo = DateTime.Now.Date;

            //表示文字列取得
            InitString();
            //コントロール初期化
            ControlInit(GrpName);
            //ボタン制御
            BtnSetting();
        }

        /// <summary>
        /// frmFaxLogロードイベント
        /// </summary>
        private void frmFaxLog_Load(object sender, EventArgs e)
        {
            //Logを更新し、一覧表示のデータテーブルをを変更する
            LogFind();
        }

        /// <summary>
        /// 閉じるボタンクリックイベント
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close means a caller that used ShowDialog receives OK
            // when this button closes the form.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ログ検索ボタンクリックイベント
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // When the date check fails, the handler returns without touching m_FaxLogCond, so
            // paging keeps working with the previous condition.
            if (IsSearchCondition())
            {
                if (m_FaxLogCond == null) m_FaxLogCond = new FaxLogCondition();
                m_FaxLogCond.CountParPage = PAGE_NUM;
                m_FaxLogCond.ReceivedDataFrom = dtpFromDate.Value.Date;
                m_FaxLogCond.ReceivedDateTo = dtpToDate.Value.Date;
                // Every new search restarts at page 1, even when the user had paged forward under
                // the old condition.
                m_FaxLogCond.Page = 1;
                // The blank first row of the status table holds DBNull, which stands for "any
                // status" and becomes a null filter. The other rows hold a byte column value, so
                // the unboxing cast works; for example, the Confirming row yields
                // (byte)EnumFaxLogStatus.Confirming.
                if (cmbStatus.SelectedValue == DBNull.Value)
                {
                    m_FaxLogCond.Status = null;
                }
                else
                {
                    m_FaxLogCond.Status = (byte)cmbStatus.SelectedValue;
                }
                // Text that is empty or only spaces clears the filter to null. Other text is sent
                // untrimmed, so " 123 " reaches the condition with its spaces.
                if (txtToFaxID.Text.Trim() == "")
                {
                    m_FaxLogCond.ReceiverFaxId = null;
                }
                else
                {
                    m_FaxLogCond.ReceiverFaxId = txtToFaxID.Text;
                }
                if (txtFromFaxNum.Text.Trim() == "")
                {
                    m_FaxLogCond.SenderFaxId = null;
                }
                else
                {
                    m_FaxLogCond.SenderFaxId = txtFromFaxNum.Text;
                }
                if (txtCompany.Text.Trim() == "")
                {
                    m_FaxLogCond.SenderCompany = null;
                }
                else
                {
                    m_FaxLogCond.SenderCompany = txtCompany.Text;
                }
                // SelectedValue is null when the combo was never bound (a null NoticeGroupList) or
                // has no selection, and DBNull for its blank row. Both cases remove the group
                // filter.
                if (cmbNoticeGrp.SelectedValue == null || cmbNoticeGrp.SelectedValue == DBNull.Value)
                {
                    m_FaxLogCond.NoticeGroup = null;
                }
                else
                {
                    m_FaxLogCond.NoticeGroup = cmbNoticeGrp.SelectedValue.ToString();
                }
                //Logを更新し、一覧表示のデータテーブルをを変更する
                LogFind();
            }
        }

        /// <summary>
        /// 前の件表示イベント
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // No lower bound is checked here. The code relies on BtnSetting disabling btnPrev
            // whenever the current result page is 1.
            m_FaxLogCond.Page--;
            //ログ更新
            LogFind();
        }

        /// <summary>
        /// 次の件表示イベント
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // In the same way, this relies on BtnSetting disabling btnNext once the current page
            // reaches Total.
            m_FaxLogCond.Page++;
            //ログ更新
            LogFind();
        }

        /// <summary>
        /// CSV出力イベント
        /// </summary>
        private void btnCSVOutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog d = new SaveFileDialog();
            // The dialog title and file-type filter come from the resource strings, like the rest
            // of the screen's text.
            d.Title = rm.GetString("STR200_DLG_1");
            d.Filter = rm.GetString("STR200_DLG_2");
            if (d.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Only the rows currently held in the grid are exported, which is at most one
                    // page of PAGE_NUM rows. append is false, so an existing file is overwritten.
                    // An exception from PrepareData or WriteCSV ends in the catch below, which
                    // shows message 13 and logs the exception.
                    WriteCSV(d.FileName, false, PrepareData());
                    //メッセージ
                    PopupAPMessage m = m_InternalData.GetMessage("POP", "1", "INF");
                    MessageBox.Show(m.Message, m.Title, MessageBoxButtons.OK);
                }
                catch (Exception ex)
                {
                    //メッセージ
                    PopupAPMessage m = m_InternalData.GetMessage("POP", "13", "ERR");
                    MessageBox.Show(m.Message, m.Title, MessageBoxButtons.OK);
                    InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
                }
            }
            // The dialog is disposed after both the cancelled and the completed paths.
            d.Dispose();
        }

        /// <summary>
        /// 確認中ボタンクリックイベント
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // The context-menu item tsmiConfirm also reaches this method through
            // tsmiConfirm_Click.
            ChangeStatusToConfirm();
        }

        /// <summary>
        /// 確認中ボタンクリック処理
        /// </summary>
        private void ChangeStatusToConfirm()
        {
            // For each selected row, this method reads the log number and calls Confirm with the
            // machine name, the configured user and EnumFaxLogStatus.Confirming. It then reloads
            // the page and restores the sort, the scroll position and the selection. stateFlg is
            // reset for every row, so one failure only affects that row's dialog.
            bool stateFlg = true;
            ConfirmResult result = new ConfirmResult();
            // With no selected rows, the loop does nothing, but the page is still reloaded below.
            if (dgvFaxLogList.SelectedRows != null)
            {
                // The sort column and direction are captured before LogFind replaces the grid's
                // DataSource, so they can be applied again to the new rows.
                var oldcolumn = dgvFaxLogList.SortedColumn;
                var oldorder = ListSortDirection.Ascending;
                // SortOrder.None maps to Descending, but the direction is used only when oldcolumn
                // is not null.
                if (dgvFaxLogList.SortOrder == SortOrder.Ascending)
                {
                    oldorder = ListSortDirection.Ascending;
                }
                else
                {
                    oldorder = ListSortDirection.Descending;
                }
                var selectCell = new List<int>();
                foreach (DataGridViewRow row in this.dgvFaxLogList.SelectedRows)
                {
                    stateFlg = true;
                    try
                    {
                        // The log number is parsed from the cell's text and stored before Confirm
                        // runs, so the row is selected again after the reload even if its update
                        // fails. A null cell or text that is not a number throws here, and the
                        // catch treats that as a failed row.
                        selectCell.Add(int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()));
                        // Confirm is called once per selected row, so N selected rows produce N
                        // separate status updates.
                        result = m_FaxLogDataAccess.Confirm(System.Environment.MachineName, m_InternalData.FaxLogSetting.User, int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()), EnumFaxLogStatus.Confirming);
                    }
                    catch (Exception ex)
                    {
                        stateFlg = false;
                        // The row failed, so the dialog must not read an earlier row's result.
                        result = new ConfirmResult { Result = (int)EnumConfirmResult.NG };
                        InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("StatusChangeErr：[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
                    }

                    // A call that returns without an exception still counts as a failure unless
                    // Result equals OK. For example, ErrorDBRecordLock leads to message 25.
                    if (result.Result != (int)EnumConfirmResult.OK)
                    {
                        stateFlg = false;
                    }
                    if (!stateFlg)
                    {
                        // The error dialog is modal and appears once for every failing row, before
                        // the reload; the loop then goes on with the next row.
                        ShowChangeStatusErrorDialog(result);
                    }
                }
                // Both values are read before LogFind rebinds the grid. For an empty grid the row
                // height falls back to 1 so the later division cannot divide by zero.
                int scrollpos = dgvFaxLogList.VerticalScrollingOffset;
                int rowHeight = dgvFaxLogList.Rows.Count > 0 ? dgvFaxLogList.Rows[0].Height : 1;
                //Logを更新し、一覧表示のデータテーブルをを変更する
                LogFind();
                //ソート順復元
                if (oldcolumn != null)
                {
                    // The previous column and direction are applied to the freshly loaded rows.
                    dgvFaxLogList.Sort(oldcolumn, oldorder);
                }

                //スクロールバー位置復元
                try
                {
                    // The pixel offset becomes a row index: an offset of 210 with 21-pixel rows
                    // makes row 10 the first one shown. An index past the new row count raises an
                    // exception, which the empty catch swallows, so the grid stays at its default
                    // position.
                    if (scrollpos > 0) dgvFaxLogList.FirstDisplayedScrollingRowIndex = scrollpos / rowHeight;
                }
                catch { }

                foreach (DataGridViewRow row in dgvFaxLogList.Rows)
                {
                    // Rows are selected again by log number, not by position, so the selection
                    // follows the entries after the reload and the sort.
                    row.Selected = selectCell.Contains(int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()));
                }
            }
        }

        /// <summary>
        /// 既読にするボタンクリックイベント
        /// </summary>
        private void btnConfirmed_Click(object sender, EventArgs e)
        {
            ChangeStatusToConfirmed();
        }

        /// <summary>
        /// 既読にするボタンクリック処理
        /// </summary>
        private void ChangeStatusToConfirmed()
        {
            // This is the same flow as ChangeStatusToConfirm, with Confirmed as the status sent
            // for each selected row.
            bool stateFlg = true;
            ConfirmResult result = new ConfirmResult();
            if (dgvFaxLogList.SelectedRows != null)
            {
                var oldcolumn = dgvFaxLogList.SortedColumn;
                var oldorder = ListSortDirection.Ascending;
                if (dgvFaxLogList.SortOrder == SortOrder.Ascending)
                {
                    oldorder = ListSortDirection.Ascending;
                }
                else
                {
                    oldorder = ListSortDirection.Descending;
                }
                var selectCell = new List<int>();
                foreach (DataGridViewRow row in this.dgvFaxLogList.SelectedRows)
                {
                    stateFlg = true;
                    try
                    {
                        selectCell.Add(int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()));
                        // Confirmed is passed here. IsAlreadRead later treats this status as the
                        // one that blocks automatic marking when a file is opened.
                        result = m_FaxLogDataAccess.Confirm(System.Environment.MachineName, m_InternalData.FaxLogSetting.User, int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()), EnumFaxLogStatus.Confirmed);
                    }
                    catch (Exception ex)
                    {
                        stateFlg = false;
                        // The row failed, so the dialog must not read an earlier row's result.
                        result = new ConfirmResult { Result = (int)EnumConfirmResult.NG };
                        InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("StatusChangeErr：[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
                    }

                    if (result.Result != (int)EnumConfirmResult.OK)
                    {
                        stateFlg = false;
                    }
                    if (!stateFlg)
                    {
                        ShowChangeStatusErrorDialog(result);
                    }
                }
                // The scroll state is captured before the reload, as in ChangeStatusToConfirm.
                int scrollpos = dgvFaxLogList.VerticalScrollingOffset;
                int rowHeight = dgvFaxLogList.Rows.Count > 0 ? dgvFaxLogList.Rows[0].Height : 1;
                //Logを更新し、一覧表示のデータテーブルをを変更する
                LogFind();
                //ソート順復元
                if (oldcolumn != null)
                {
                    dgvFaxLogList.Sort(oldcolumn, oldorder);
                }

                //スクロールバー位置復元
                try
                {
                    // Row index = pixel offset / first-row height. An out-of-range index is
                    // swallowed by the empty catch.
                    if (scrollpos > 0) dgvFaxLogList.FirstDisplayedScrollingRowIndex = scrollpos / rowHeight;
                }
                catch { }

                foreach (DataGridViewRow row in dgvFaxLogList.Rows)
                {
                    row.Selected = selectCell.Contains(int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()));
                }
            }
        }

        /// <summary>
        /// 未読にするボタンクリックイベント
        /// </summary>
        private void btnConfirmAbort_Click(object sender, EventArgs e)
        {
            ChangeStatusToConfirmAbort();
        }

        /// <summary>
        /// 未読にするボタンクリック処理
        /// </summary>
        private void ChangeStatusToConfirmAbort()
        {

            // This is the same flow as ChangeStatusToConfirm, with Unconfirmed as the status sent
            // for each selected row.
            bool stateFlg = true;
            ConfirmResult result = new ConfirmResult();
            if (dgvFaxLogList.SelectedRows != null)
            {
                var oldcolumn = dgvFaxLogList.SortedColumn;
                var oldorder = ListSortDirection.Ascending;
                if (dgvFaxLogList.SortOrder == SortOrder.Ascending)
                {
                    oldorder = ListSortDirection.Ascending;
                }
                else
                {
                    oldorder = ListSortDirection.Descending;
                }
                var selectCell = new List<int>();
                foreach (DataGridViewRow row in this.dgvFaxLogList.SelectedRows)
                {
                    stateFlg = true;
                    try
                    {
                        selectCell.Add(int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()));
                        // Unconfirmed puts the entry back in its first state, which CellFormatting
                        // shows with the STR4_RET_1 text.
                        result = m_FaxLogDataAccess.Confirm(System.Environment.MachineName, m_InternalData.FaxLogSetting.User, int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()), EnumFaxLogStatus.Unconfirmed);
                    }
                    catch (Exception ex)
                    {
                        stateFlg = false;
                        // The row failed, so the dialog must not read an earlier row's result.
                        result = new ConfirmResult { Result = (int)EnumConfirmResult.NG };
                        InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("StatusChangeErr：[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
                    }

                    if (result.Result != (int)EnumConfirmResult.OK)
                    {
                        stateFlg = false;
                    }
                    if (!stateFlg)
                    {
                        ShowChangeStatusErrorDialog(result);
                    }
                }
                // The scroll state is captured before LogFind replaces the rows.
                int scrollpos = dgvFaxLogList.VerticalScrollingOffset;
                int rowHeight = dgvFaxLogList.Rows.Count > 0 ? dgvFaxLogList.Rows[0].Height : 1;
                //Logを更新し、一覧表示のデータテーブルをを変更する
                LogFind();
                //ソート順復元
                if (oldcolumn != null)
                {
                    dgvFaxLogList.Sort(oldcolumn, oldorder);
                }

                //スクロールバー位置復元
                try
                {
                    // Row index = pixel offset / first-row height, with failures swallowed as in
                    // the other two status methods.
                    if (scrollpos > 0) dgvFaxLogList.FirstDisplayedScrollingRowIndex = scrollpos / rowHeight;
                }
                catch { }

                foreach (DataGridViewRow row in dgvFaxLogList.Rows)
                {
                    row.Selected = selectCell.Contains(int.Parse(row.Cells[this.ClmLogNo.Name].Value.ToString()));
                }
            }
        }

        /// <summary>
        /// 右クリックメニュー「確認中」クリックイベント
        /// </summary> 
        private void tsmiConfirm_Click(object sender, EventArgs e)
        {
            // The menu item acts on the same SelectedRows as the button. BtnSetting never disables
            // the menu items, so with an empty grid this only reloads the page.
            btnConfirm_Click(sender, e);
        }

        /// <summary>
        /// 右クリックメニュー「既読にする」クリックイベント
        /// </summary>
        private void tsmiConfirmed_Click(object sender, EventArgs e)
        {
            btnConfirmed_Click(sender, e);
        }

        /// <summary>
        /// 右クリックメニュー「未読に戻す」クリックイベント
        /// </summary>
        private void tsmiConfirmAbort_Click(object sender, EventArgs e)
        {
            btnConfirmAbort_Click(sender, e);
        }

        /// <summary>
        /// データグリッドビュー画面の表示文字列変更
        /// </summary>
        private void dgvFaxLogList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only Status cells whose bound value is a byte are rewritten. Each of the three known
            // statuses is replaced by its resource string, so the grid shows text in place of the
            // stored number.
            if (((DataGridView)sender).Columns[e.ColumnIndex].Name == ClmStatus.Name && e.Value is byte)
            {
                if ((byte)e.Value == (byte)EnumFaxLogStatus.Unconfirmed)
                {
                    e.Value = rm.GetString("STR4_RET_1");
                }
                else if ((byte)e.Value == (byte)EnumFaxLogStatus.Confirming)
                {
                    e.Value = rm.GetString("STR4_RET_2");
                }
                else if ((byte)e.Value == (byte)EnumFaxLogStatus.Confirmed)
                {
                    e.Value = rm.GetString("STR4_RET_3");
                }
                // FormattingApplied tells the grid that e.Value is already the display value, so
                // it skips its own conversion.
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// データグリッドビュー画面のダブルクリックイベント
        /// ファイルを開く、または対象ファイルが保存されているフォルダを開く
        /// 既読にする
        /// </summary>
        private void dgvFaxLogList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double click on the column header, which is ignored.
            if (e.RowIndex > -1)
            {
                // The path comes from the bound SortFilePath column. The user and password come
                // from the two hidden columns that ControlInit binds to FolderUser and FolderPass.
                string filePath = this.dgvFaxLogList.Rows[e.RowIndex].Cells[this.ClmFileName.Name].Value.ToString();
                string user = this.dgvFaxLogList.Rows[e.RowIndex].Cells[this.ClmFolderUser.Name].Value.ToString();
                string pass = this.dgvFaxLogList.Rows[e.RowIndex].Cells[this.ClmFolderPass.Name].Value.ToString();
                if (filePath.StartsWith("ftp"))
                {
                    string ftp = "ftp://" + user + ":" + pass + "@" + filePath.Remove(filePath.LastIndexOf("/")).Substring(6);
                    ShowFolder(ftp);
                    return;
                }
                else if (filePath.StartsWith(@"\\"))
                {
                    // For a UNC path, the folder is everything before the last backslash, so
                    // \\srv\share\dir\a.tif gives \\srv\share\dir. ConnectDisk is called with the
                    // stored credentials only when Directory.Exists cannot see that folder.
                    var smbClient = new SMBClient();
                    var path = filePath.Remove(filePath.LastIndexOf("\\"));
                    try
                    {
                        try
                        {
                            if (!Directory.Exists(path))
                            {
                                smbClient.ConnectDisk(path, user, pass);
                            }
                        }
                        catch (SMBClientException)
                        {
                            // 認証失敗時ログインダイアログ
                            using (SMBLoginForm frm = new SMBLoginForm(smbClient, path))
                            {
                                // If the stored credentials are rejected, SMBLoginForm lets the
                                // user enter others. A result other than OK only shows a message,
                                // and the code still goes on to ShowFile.
                                var dialogResult = frm.ShowDialog();
                                if (dialogResult != DialogResult.OK)
                                {
                                    System.Windows.Forms.MessageBox.Show("ログインに失敗しました");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is logged with the path and user, message 10 is shown
                        // with the path as {0} and a line break as {1}, and the file is not
                        // opened.
                        InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("SMB接続失敗 [StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
                        InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.DebugTrace, string.Format("path={0}, user={1}", path, user));
                        MessageBox.Show(string.Format(InternalDataControlSingleton.GetInstance().GetMessage("POP", "10", "ERR").Message, path, "\r\n"));
                        return;
                    }
                }
                // Local paths, and UNC paths whose connection step did not return early, go to
                // ShowFile, which also sets the confirmation status.
                ShowFile(filePath);
            }
        }

        /// <summary>
        /// 表示文字列取得
        /// </summary>
        private void InitString()
        {
            // Every designer text is replaced by its resource string. The two page-number labels
            // are cleared until LogFind fills them. The hidden credential columns get no header
            // text.
            this.Text = rm.GetString("STR4_FRM_1");
            lblFromDate.Text = rm.GetString("STR4_LBL_1");
            lblToDate.Text = rm.GetString("STR4_LBL_2");
            lblToFaxID.Text = rm.GetString("STR4_LBL_3");
            lblFromFaxNum.Text = rm.GetString("STR4_LBL_4");
            lblCompany.Text = rm.GetString("STR4_LBL_5");
            lblStatus.Text = rm.GetString("STR4_LBL_6");
            lblNoticeGrp.Text = rm.GetString("STR4_LBL_7");
            lblResultStr.Text = rm.GetString("STR4_LBL_8");
            lblFromNumStr.Text = rm.GetString("STR4_LBL_9");
            lblToNumStr.Text = rm.GetString("STR4_LBL_11");
            lblBar.Text = rm.GetString("STR4_LBL_10");
            grbLogSearchCondition.Text = rm.GetString("STR4_GRB_1");
            btnSearch.Text = rm.GetString("STR4_BTN_1");
            btnCSVOutput.Text = rm.GetString("STR4_BTN_2");
            btnPrev.Text = rm.GetString("STR4_BTN_4");
            btnNext.Text = rm.GetString("STR4_BTN_5");
            btnClose.Text = rm.GetString("STR4_BTN_6");
            btnConfirm.Text = rm.GetString("STR4_BTN_7");
            btnConfirmAbort.Text = rm.GetString("STR4_BTN_9");
            btnConfirmed.Text = rm.GetString("STR4_BTN_8");
            lblFromNum.Text = "";
            lblToNum.Text = "";
            //DataGridView
            dgvFaxLogList.Columns[this.ClmLogNo.Name].HeaderText = rm.GetString("STR4_LSC_1");
            dgvFaxLogList.Columns[this.ClmStatus.Name].HeaderText = rm.GetString("STR4_LSC_2");
            dgvFaxLogList.Columns[this.ClmChkName.Name].HeaderText = rm.GetString("STR4_LSC_3");
            dgvFaxLogList.Columns[this.ClmChkDate.Name].HeaderText = rm.GetString("STR4_LSC_4");
            dgvFaxLogList.Columns[this.ClmRcvDate.Name].HeaderText = rm.GetString("STR4_LSC_5");
            dgvFaxLogList.Columns[this.ClmFileName.Name].HeaderText = rm.GetString("STR4_LSC_6");
            dgvFaxLogList.Columns[this.ClmIPAddress.Name].HeaderText = rm.GetString("STR4_LSC_7");
            dgvFaxLogList.Columns[this.ClmFaxNum.Name].HeaderText = rm.GetString("STR4_LSC_8");
            dgvFaxLogList.Columns[this.ClmCompanyName.Name].HeaderText = rm.GetString("STR4_LSC_9");
            dgvFaxLogList.Columns[this.ClmSection.Name].HeaderText = rm.GetString("STR4_LSC_10");
            dgvFaxLogList.Columns[this.ClmEmployeeName.Name].HeaderText = rm.GetString("STR4_LSC_11");
            dgvFaxLogList.Columns[this.ClmRcvFaxID.Name].HeaderText = rm.GetString("STR4_LSC_12");
        }

        /// <summary>
        /// コントロール初期設定
        /// </summary>
        private void ControlInit(string grpName)
        {
            // dataGridViewにdataSet内のデータを表示するように設定変更
            FaxLogDataSet ds = new FaxLogDataSet();
            // The grid is bound to an empty typed FaxLogDataSet at first, so the columns can be
            // mapped before any data arrives.
            string tableName = "FaxLog";
            // This must be false before DataSource is set, or binding would add one extra column
            // for every column in the table.
            dgvFaxLogList.AutoGenerateColumns = false;
            // LogFind sets DataMember "FaxLog" again after it swaps the DataSource, so every result
            // DataSet must contain a table with that name or the grid shows nothing.
            dgvFaxLogList.DataMember = tableName;
            dgvFaxLogList.DataSource = ds;

            // Each designer column is tied to a typed dataset column by name. The same mapping
            // then applies to every DataSet that LogFind binds later, as long as that DataSet uses
            // the same column names.
            dgvFaxLogList.Columns[this.ClmLogNo.Name].DataPropertyName = ds.FaxLog.LogNoColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmStatus.Name].DataPropertyName = ds.FaxLog.StatusColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmChkName.Name].DataPropertyName = ds.FaxLog.OpUserColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmChkDate.Name].DataPropertyName = ds.FaxLog.ConfirmDateColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmRcvDate.Name].DataPropertyName = ds.FaxLog.ReceivedDateColumn.ColumnName;
            // The file-name column shows SortFilePath, which is the path that the double click and
            // ShowFile open.
            dgvFaxLogList.Columns[this.ClmFileName.Name].DataPropertyName = ds.FaxLog.SortFilePathColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmIPAddress.Name].DataPropertyName = ds.FaxLog.ReceiverMfpIPColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmFaxNum.Name].DataPropertyName = ds.FaxLog.SenderFaxIdColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmCompanyName.Name].DataPropertyName = ds.FaxLog.SenderCompanyColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmSection.Name].DataPropertyName = ds.FaxLog.SenderSectionColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmEmployeeName.Name].DataPropertyName = ds.FaxLog.SenderNameColumn.ColumnName;
            // The two hidden columns are bound so that the double-click handler can read the
            // folder credentials from the row.
            dgvFaxLogList.Columns[this.ClmFolderUser.Name].DataPropertyName = ds.FaxLog.FolderUserColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmFolderPass.Name].DataPropertyName = ds.FaxLog.FolderPassColumn.ColumnName;
            dgvFaxLogList.Columns[this.ClmRcvFaxID.Name].DataPropertyName = ds.FaxLog.ReceiverFaxIdColumn.ColumnName;

            //ステータス一覧の設定
            //データテーブルを作成
            var statusDT = new DataTable();
            //カラムを追加
            statusDT.Columns.Add("Value", typeof(byte));
            // The Value column is typed byte so that btnSearch can unbox SelectedValue directly.
            // The DBNull first row with empty text means "no status filter".
            statusDT.Columns.Add("Text", typeof(string));
            //行を追加
            DataRow statusRow;

            statusRow = statusDT.NewRow();
            statusRow["Value"] = DBNull.Value;
            statusRow["Text"] = "";
            statusDT.Rows.Add(statusRow);

            statusRow = statusDT.NewRow();
            statusRow["Value"] = (byte)EnumFaxLogStatus.Unconfirmed;
            statusRow["Text"] = rm.GetString("STR4_RET_1");
            statusDT.Rows.Add(statusRow);

            statusRow = statusDT.NewRow();
            statusRow["Value"] = (byte)EnumFaxLogStatus.Confirming;
            statusRow["Text"] = rm.GetString("STR4_RET_2");
            statusDT.Rows.Add(statusRow);

            statusRow = statusDT.NewRow();
            statusRow["Value"] = (byte)EnumFaxLogStatus.Confirmed;
            statusRow["Text"] = rm.GetString("STR4_RET_3");
            statusDT.Rows.Add(statusRow);

            //ComboBoxのDataSourceにDataTableを設定
            cmbStatus.DataSource = statusDT;
            cmbStatus.DisplayMember = "Text";
            cmbStatus.ValueMember = "Value";

            //通知グループ一覧の設定
            //リスト取得
            List<NoticeGroup> noticeGrpList = m_InternalData.FaxLogSetting.NoticeGroupList;
            // When no group list is configured, cmbNoticeGrp stays unbound and empty, so its
            // SelectedValue is null and searches run without a group filter.
            if (noticeGrpList != null)
            {
                //データテーブルを作成
                var noticeGrpDT = new DataTable();
                //カラムを追加
                noticeGrpDT.Columns.Add("Value", typeof(string));
                noticeGrpDT.Columns.Add("Text", typeof(string));
                //行を追加
                DataRow noticeGrpRow;

                noticeGrpRow = noticeGrpDT.NewRow();
                // The blank DBNull row lets the user clear the group filter, as with the status
                // combo.
                noticeGrpRow["Value"] = DBNull.Value;
                noticeGrpRow["Text"] = "";
                noticeGrpDT.Rows.Add(noticeGrpRow);

                foreach (NoticeGroup noticeGrp in noticeGrpList)
                {
                    noticeGrpRow = noticeGrpDT.NewRow();
                    // The group name is both the shown text and the value that btnSearch copies
                    // into the condition.
                    noticeGrpRow["Value"] = noticeGrp.NoticeGroupName;
                    noticeGrpRow["Text"] = noticeGrp.NoticeGroupName;
                    noticeGrpDT.Rows.Add(noticeGrpRow);
                }

                //ComboBoxのDataSourceにDataTableを設定
                cmbNoticeGrp.DataSource = noticeGrpDT;
                cmbNoticeGrp.DisplayMember = "Text";
                cmbNoticeGrp.ValueMember = "Value";
            }

            // This selects the constructor's group so that the combo matches the filter already
            // placed in m_FaxLogCond.
            if (grpName != null) cmbNoticeGrp.SelectedValue = grpName;

            // The pickers start at today, matching the condition's date range, so a search without
            // changes keeps the same range.
            dtpFromDate.Value = DateTime.Now.Date;
            dtpToDate.Value = DateTime.Now.Date;
        }

        /// <summary>
        /// ボタン制御
        /// </summary>
        private void BtnSetting()
        {
            // The CSV and status buttons are enabled only while the grid holds at least one row.
            if (dgvFaxLogList.Rows.Count > 0)
            {
                btnCSVOutput.Enabled = true;
                btnConfirm.Enabled = true;
                btnConfirmAbort.Enabled = true;
                btnConfirmed.Enabled = true;
            }
            else
            {
                btnCSVOutput.Enabled = false;
                btnConfirm.Enabled = false;
                btnConfirmAbort.Enabled = false;
                btnConfirmed.Enabled = false;
            }

            if (m_PageResult != null)
            {
                // btnNext is enabled while more rows lie beyond this page. With Total 250 and 100
                // rows per page, page 2 gives 250 > 200 (enabled) and page 3 gives 250 > 300
                // (disabled).
                if (m_PageResult.Total > m_PageResult.Page * m_FaxLogCond.CountParPage)
                {
                    btnNext.Enabled = true;
                }
                else
                {
                    btnNext.Enabled = false;
                }
                // btnPrev is enabled from page 2 onward, which keeps btnPrev_Click from going
                // below page 1.
                if (m_PageResult.Page > 1)
                {
                    btnPrev.Enabled = true;
                }
                else
                {
                    btnPrev.Enabled = false;
                }
            }
            else
            {
                btnNext.Enabled = false;
                btnPrev.Enabled = false;
            }
        }

        /// <summary>
        /// 検索条件入力チェック
        /// </summary>
        private bool IsSearchCondition()
        {
            bool result = true;

            // The color is reset on every check, so an earlier red mark disappears once the dates
            // are valid.
            dtpFromDate.BackColor = Color.Empty;
            // Only the date order is checked, and equal dates pass. With From 2 days after To,
            // message 12 is shown, the From picker turns red and gets focus, and the search is
            // cancelled.
            if (dtpFromDate.Value.Date > dtpToDate.Value.Date)
            {
                //メッセージ
                PopupAPMessage m = m_InternalData.GetMessage("POP", "12", "ERR");
                MessageBox.Show(m.Message, m.Title, MessageBoxButtons.OK);
                dtpFromDate.BackColor = Color.Red;
                dtpFromDate.Focus();
                result = false;
            }
            return result;
        }

        /// <summary>
        /// ログを取得し、dataGridViewにdataSet内のデータを表示する
        /// </summary>
        private void LogFind()
        {
            // The progress dialog is shown without blocking, owned by this form, while Find runs
            // on the calling thread.
            ProgressDialog pg = new ProgressDialog();
            try
            {
                //処理中ダイアログ表示
                pg.Show(this);
                // The title and message are set right after Show, so they are in place before the
                // Find call runs.
                pg.Title = rm.GetString("STR4_PRO_1");
                pg.Message = rm.GetString("STR4_PRO_2");
                //ログ取得
                m_PageResult = m_FaxLogDataAccess.Find(System.Environment.MachineName, m_FaxLogCond);
                //処理中ダイアログクローズ
                pg.Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog is closed, message 15 is shown and logged, and a new
                // PageResult with an empty FaxLogDataSet takes the place of the old result, so the
                // grid is cleared and not left showing stale rows.
                pg.Close();
                //メッセージ
                PopupAPMessage m = m_InternalData.GetMessage("POP", "15", "ERR");
                MessageBox.Show(m.Message, m.Title, MessageBoxButtons.OK);
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format(m.Message + "：[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
                m_PageResult = new PageResult(); //取得ログ件数0件
                m_PageResult.DataSet = new FaxLogDataSet();
            }
            //ログ条件設定
            lblTotalNum.Text = m_PageResult.Total.ToString();
            // The first and last row numbers come from the page and the rows received. For page 3
            // with 100 per page and 57 rows, the labels read 201 and 257. A Total of 0 shows 0 in
            // both labels.
            lblFromNum.Text = m_PageResult.Total == 0 ? "0" : ((m_PageResult.Page - 1) * m_PageResult.CountParPage + 1).ToString();
            // The last number counts the rows actually returned in Tables[0], so a short final
            // page shows its real end.
            lblToNum.Text = m_PageResult.Total == 0 ? "0" : ((m_PageResult.Page - 1) * m_PageResult.CountParPage + m_PageResult.DataSet.Tables[0].Rows.Count).ToString();
            //DataGridViewのDataSourceにDataSetを設定
            dgvFaxLogList.DataSource = m_PageResult.DataSet;
            //DataSourceの変更でDataMemberが空に戻る環境があるため再設定する
            dgvFaxLogList.DataMember = "FaxLog";
            //ボタン制御
            BtnSetting();
            // The form is activated so that it comes back to the front after the progress dialog
            // closes.
            this.Activate();
        }

        /// <summary>
        /// 確認状態変更エラー発生時のメッセージ表示
        /// </summary>
        /// <param name="result"></param>
        private void ShowChangeStatusErrorDialog(ConfirmResult result)
        {
            // The Result code is mapped to a message ID. OK and any code not listed fall to
            // default, and then nothing is shown or logged.
            PopupAPMessage errMsg = null;
            switch (result.Result)
            {
                // 更新失敗
                case (int)EnumConfirmResult.NG:
                    errMsg = m_InternalData.GetMessage("POP", "16", "ERR");
                    break;
                // ログなし
                case (int)EnumConfirmResult.NONE:
                    // 要素未取得エラー：ログ行が払い出されていないが、ログ一覧にすでに行が表示されているケース
                    errMsg = m_InternalData.GetMessage("POP", "22", "ERR");
                    break;
                // その他エラー
                case (int)EnumConfirmResult.Other:
                    // 同一PCから複数アクセス等
                    errMsg = m_InternalData.GetMessage("POP", "23", "ERR");
                    break;
                // DB Connect Error
                case (int)EnumConfirmResult.ErrorDBConnect:
                    // 内部エラー
                    errMsg = m_InternalData.GetMessage("POP", "24", "ERR");
                    break;
                // RecordLockError
                case (int)EnumConfirmResult.ErrorDBRecordLock:
                    //他のユーザーにより更新中
                    errMsg = m_InternalData.GetMessage("POP", "25", "ERR");
                    break;
                // DB ConnectionTimeOutError
                case (int)EnumConfirmResult.ErrorDBConnectionTimeOut:
                    //内部エラー
                    errMsg = m_InternalData.GetMessage("POP", "26", "ERR");
                    break;
                // DB OverLoadError
                case (int)EnumConfirmResult.ErrorDBOverLoad:
                    //他のユーザーにより更新中
                    errMsg = m_InternalData.GetMessage("POP", "27", "ERR");
                    break;
                default:
                    break;
            }
            if (errMsg != null)
            {
                MessageBox.Show(errMsg.Message, errMsg.Title, MessageBoxButtons.OK);
                // The log line adds the numeric Result after the message, so codes that share a
                // message text can still be told apart.
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, errMsg.Message + @"/Result：" + result.Result);
            }
        }

        /// <summary>
        /// CSV出力するデータ成形
        /// </summary>
        private List<string[]> PrepareData()
        {
            // The rows are built as string arrays; WriteCSV later joins each array with commas.
            var listLine = new List<string[]>();
            // ヘッダー行
            string[] working = new string[]
            {
                rm.GetString("STR4_LSC_1"), //ログインデックス
                rm.GetString("STR4_LSC_2"), //状態
                rm.GetString("STR4_LSC_3"), //確認者名
                rm.GetString("STR4_LSC_4"), //確認日時
                rm.GetString("STR4_LSC_5"), //受信日時
                rm.GetString("STR4_LSC_6"), //ファイル名
                rm.GetString("STR4_LSC_7"), //IPアドレス
                rm.GetString("STR4_LSC_12"), //受信ファックスID
                rm.GetString("STR4_LSC_8"), //送信者FAX番号
                rm.GetString("STR4_LSC_9"), //送信者会社名
                rm.GetString("STR4_LSC_10"), //送信者部署名
                rm.GetString("STR4_LSC_11"),  //送信者担当者名
            };
            // The header cells are not quoted and list the twelve visible columns in grid order.
            // ReceiverFaxId is placed after the IP address, matching data index 7.
            listLine.Add(working);

            // データ行
            for (int rc = 0; rc < dgvFaxLogList.Rows.Count; rc++)
            {
                string[] sWorking = new string[dgvFaxLogList.Columns.Count];
                // Each value is wrapped in double quotes, and inner quotes are doubled, so abc "x"
                // becomes "abc ""x""". A null cell value gives an empty quoted field.
                sWorking[0] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmLogNo.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                // Value is the bound byte and not the text from CellFormatting, so this field
                // holds the numeric status.
                sWorking[1] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmStatus.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[2] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmChkName.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[3] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmChkDate.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[4] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmRcvDate.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[5] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmFileName.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[6] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmIPAddress.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[7] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmRcvFaxID.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[8] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmFaxNum.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[9] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmCompanyName.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[10] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmSection.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";
                sWorking[11] = @"""" + dgvFaxLogList.Rows[rc].Cells[this.ClmEmployeeName.Name].Value?.ToString().Replace(@"""", @"""""") + @"""";

                // Rows come from the grid and not from the DataSet, so they follow the grid's
                // current sort order.
                listLine.Add(sWorking);
            }
            return listLine;
        }

        /// <summary>
        /// 通常フォーマットのレポートファイルを書きこむ
        /// </summary>
        public static bool WriteCSV(string filePathName, bool append, List<string[]> ls)
        {
            // Writes each array as one comma-joined line, using the platform's default encoding.
            try
            {
                //ファイルを開く
                using StreamWriter sw = new StreamWriter(filePathName, append, Encoding.Default);
                foreach (string[] data in ls)
                {
                    sw.WriteLine(string.Join(@",", data));
                }
                // true is returned only after every line is written. Any failure goes back to the
                // caller as an exception, and btnCSVOutput_Click catches it and shows the error
                // message.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ファイルを開く、または対象ファイルが保存されているフォルダを開く
        /// 仕分けファイルが対象ファイルならファイルを開く、
        /// 仕分けファイルが対象ファイルでなければフォルダを開く
        /// 既読にする
        /// </summary>
        private void ShowFile(string filePath)
        {
            try
            {
                // A missing file is reported with an ApplicationException. The general catch only
                // logs it, so the user sees no message and the status is not changed.
                if (File.Exists(filePath))
                {
                    // The file is started with Process.Start. Only after that succeeds are the
                    // selected rows marked Confirming, unless one of them is already Confirmed.
                    System.Diagnostics.Process.Start(filePath);
                    if (!IsAlreadRead())
                    {
                        this.ChangeStatusToConfirm();
                    }
                }
                else
                {
                    throw new ApplicationException(String.Format("仕分けファイルが存在しないため、ファイルを開きません。filePath = {0}", filePath));
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // A Win32Exception from Process.Start, for example when no program can open the
                // file type, falls back to opening the folder that holds the file.
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.DebugTrace, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
                // The folder is the text before the last backslash, so this fallback expects a
                // Windows-style path.
                ShowFolder(filePath.Remove(filePath.LastIndexOf("\\")));
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// エクスプローラ起動
        /// </summary>
        /// <param name="folderPath">対象ファイルが保存されているフォルダ</param>
        private void ShowFolder(string folderPath)
        {
            try
            {
                // The folder path is quoted so Explorer receives a path with spaces as a single
                // argument.
                System.Diagnostics.Process.Start("EXPLORER.EXE", string.Format("\"{0}\"", folderPath));
                // The same rule as in ShowFile applies: the selected rows are marked Confirming
                // unless one is already Confirmed.
                if (!IsAlreadRead())
                {
                    this.ChangeStatusToConfirm();
                }
            }
            catch (Exception ex)
            {
                InternalDataControlSingleton.GetInstance().Output(EnumApLogOutputType.Error, string.Format("[StackTrace] {0} [Message] {1}", ex.StackTrace, ex.Message));
            }
        }

        /// <summary>
        /// 既読かどうか判定
        /// </summary>
        private bool IsAlreadRead()
        {
            // Returns true when any selected row is Confirmed. For example, with one Unconfirmed
            // and one Confirmed row selected, opening a file changes neither row. With no
            // selection it returns false, and ChangeStatusToConfirm then only reloads the page.
            if (dgvFaxLogList.SelectedRows != null)
            {
                foreach (var selectedRow in dgvFaxLogList.SelectedRows)
                {
                    // The Status cell holds a byte, which is unboxed and then compared as an int
                    // with the enum value.
                    if ((byte)((DataGridViewRow)selectedRow).Cells[this.ClmStatus.Name].Value == (int)EnumFaxLogStatus.Confirmed)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
