/*
 * Tests the settings dialog FormSetting and the list window FormList by driving their controls,
 * found by name, and checking the FormMain statics they read and write. The first test shows that
 * Cancel leaves the statics unchanged and that OK copies the fields and feed grid rows back. The
 * second test seeds feeds, history and window placement, then opens FormList. It walks the tree
 * nodes and checks the grid rows, status text and browser launch, and finally the placement saved
 * on close.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RssNews.Tests
{
    /// <summary>
    /// 設定ダイアログ (FormSetting) と簡易ブラウザ (FormList)
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Searches nested controls too; Single throws unless exactly one control has the name.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Each row as strings from its visible cells in column order; Convert.ToString turns null
        /// cells into empty strings.
        /// </summary>
        static string[][] Rows(Form form)
        {
            return Find<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).Select(c => Convert.ToString(c.Value)).ToArray()).ToArray();
        }

        [Fact]
        public void Setting_OkAppliesFieldsAndFeedRows_CancelChangesNothing()
        {
            Ui.Run(() =>
            {
                FormMain.rssItems[0, 0] = "既存";
                FormMain.rssItems[0, 1] = "/tmp/a.xml";
                FormMain.rssItemsCheck[0] = true;
                FormMain.viewSec = 10;
                FormMain.viewMsgType = 1;
                FormMain.rssTitle = "RSS速報 [$T]";

                FormSetting form = new FormSetting();
                form.Show();
                Find<NumericUpDown>(form, "numericUpDownViewSec").Value = 5;
                // Clearing every feed row before Cancel: the unchanged rssItems[0, 1] shows the
                // grid edits were discarded.
                Find<DataGridView>(form, "dataGridViewRss").Rows.Clear();
                Find<Button>(form, "buttonCancel").PerformClick();
                Assert.Equal(10, FormMain.viewSec);
                Assert.Equal("/tmp/a.xml", FormMain.rssItems[0, 1]);

                form = new FormSetting();
                form.Show();
                // A new dialog loads 10 again, so the cancelled 5 was never stored.
                Assert.Equal(10, Find<NumericUpDown>(form, "numericUpDownViewSec").Value);
                Find<NumericUpDown>(form, "numericUpDownViewSec").Value = 5;
                Find<TextBox>(form, "textBoxRssTitle").Text = "[$T]";
                // After OK, the notify radio button maps to viewMsgType 2.
                Find<RadioButton>(form, "radioButtonNotify").Checked = true;
                Find<ComboBox>(form, "comboBoxWebBrowser").Text = "/usr/bin/browser";
                DataGridView grid = Find<DataGridView>(form, "dataGridViewRss");
                grid.Rows[0].Cells[0].Value = false;
                // A row with no URL is dropped on OK, so "新規" lands in rssItems row 1 and row 2
                // stays empty.
                grid.Rows.Add(false, "URLなし", "", "", "");
                grid.Rows.Add(true, "新規", "/tmp/b.xml", "u", "p");
                Find<Button>(form, "buttonOK").PerformClick();

                Assert.Equal(5, FormMain.viewSec);
                Assert.Equal("[$T]", FormMain.rssTitle);
                Assert.Equal(2, FormMain.viewMsgType);
                Assert.Equal("/usr/bin/browser", FormMain.webBrowserExe);
                Assert.False(FormMain.rssItemsCheck[0]);
                Assert.Equal(new[] { "新規", "/tmp/b.xml", "u", "p" }, new[] { FormMain.rssItems[1, 0], FormMain.rssItems[1, 1], FormMain.rssItems[1, 2], FormMain.rssItems[1, 3] });
                Assert.True(FormMain.rssItemsCheck[1]);
                Assert.Null(FormMain.rssItems[2, 1]);
                // FormMain statics carry over between tests in the same domain, so the browser
                // path is reset.
                FormMain.webBrowserExe = "";
            });
        }

        [Fact]
        public void List_ShowsHistoryWithGmtToJst_FeedArticlesAndState_KeepsPlacement()
        {
            Ui.Run(() =>
            {
                string dir = Ui.TempDir();
                FormMain.rssItems[0, 0] = "ローカル";
                FormMain.rssItems[0, 1] = Path.Combine(dir, "feed.xml");
                FormMain.rssItems[1, 0] = "読めない";
                FormMain.rssItems[1, 1] = Path.Combine(dir, "missing.xml");
                File.WriteAllText(FormMain.rssItems[0, 1], FeedTests.Rss2);
                FormMain.historyItem[0, 0] = "新";
                FormMain.historyItem[0, 1] = "http://127.0.0.1/new";
                FormMain.historyItem[0, 2] = "2026/12/14  20:00";
                // Column 3 is the received time, shown first. Column 2 is a GMT date that
                // convGmtFlg shifts by nine hours: 20:00 on the 14th becomes 05:00 on the 15th.
                FormMain.historyItem[0, 3] = "2026/12/14  21:00:00";
                FormMain.historyItem[0, 4] = "ローカル";
                FormMain.historyItem[1, 0] = "旧";
                FormMain.historyItem[1, 2] = "2026/12/13  01:00";
                FormMain.convGmtFlg = true;
                // With numOfPane 2, the second panel of splitContainer2 is collapsed, as asserted
                // below.
                FormMain.numOfPane = 2;
                FormMain.fLstClass.left = 30;
                FormMain.fLstClass.top = 40;
                FormMain.fLstClass.width = 600;
                FormMain.fLstClass.height = 400;
                FormMain.fLstClass.splitY = 150;
                FormMain.fLstClass.state = "Normal";
                FormMain.ErrorShowFlg = false;

                FormList list = new FormList(FormMain.fm);
                list.Show();
                // A history node comes first, then one node per feed in rssItems order, including
                // the unreadable one.
                Assert.Equal(new[] { "履歴", "ローカル", "読めない" }, list.treeView1.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "2026/12/14  21:00:00", "2026/12/15  05:00", "新", "ローカル", "http://127.0.0.1/new" }, Rows(list)[0]);
                Assert.Equal("旧", Rows(list)[1][2]);
                // The history entry without a link is still listed, making two rows.
                Assert.Equal(2, Rows(list).Length);

                list.treeView1.SelectedNode = list.treeView1.Nodes[1];
                // Skip(1) drops the first visible column, which is not checked here.
                Assert.Equal(new[] { "二つ目", "http://127.0.0.1/r2" }, Rows(list)[0].Skip(1));
                Assert.Equal(2, Rows(list).Length);
                Assert.StartsWith("正常", Find<RichTextBox>(list, "richTextBox1").Text);

                // webBrowserExe points at a script from Ui.Script, which is expected to write the
                // URL it receives into its own path plus ".txt".
                FormMain.webBrowserExe = Ui.Script(Path.Combine(dir, "browser.sh"));
                // Double-clicking row 1 opens that row's link, r1, with the configured browser.
                Ui.Call(list, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(2, 1));
                // The file appears after the launch, so it is polled for rather than read at once.
                Assert.True(Ui.PumpUntil(() => File.Exists(FormMain.webBrowserExe + ".txt")));
                Assert.Equal("http://127.0.0.1/r1", File.ReadAllText(FormMain.webBrowserExe + ".txt").Trim());
                FormMain.webBrowserExe = "";

                list.treeView1.SelectedNode = list.treeView1.Nodes[2];
                // An unreadable feed gives no rows, and the status text names the missing file.
                Assert.Empty(Rows(list));
                Assert.Contains("missing.xml", Find<RichTextBox>(list, "richTextBox1").Text);

                Assert.Equal(new Rectangle(30, 40, 600, 400), list.Bounds);
                Assert.True(Find<SplitContainer>(list, "splitContainer2").Panel2Collapsed);
                Assert.Equal(150, Find<SplitContainer>(list, "splitContainer1").SplitterDistance);
                // Closing after a resize writes the new bounds and window state back into
                // fLstClass.
                list.Bounds = new Rectangle(50, 60, 700, 500);
                list.Close();
                Assert.Equal(new[] { 50, 60, 700, 500 }, new[] { FormMain.fLstClass.left, FormMain.fLstClass.top, FormMain.fLstClass.width, FormMain.fLstClass.height });
                Assert.Equal("Normal", FormMain.fLstClass.state);
                // Puts back the shared statics this test changed.
                FormMain.convGmtFlg = false;
                FormMain.numOfPane = 3;
                FormMain.fLstClass.width = 0;
            });
        }
    }
}
