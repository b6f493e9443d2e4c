/*
 * Shows a feed browser with a tree on the left, an article grid, and a status box. The tree's
 * first node lists history, and each other node fetches one configured feed into the grid.
 * Settings and window placement live in static FormMain fields: placement is read on load and
 * written to FormMain.fLstClass when this form closes or when the main form starts closing.
 * Double-clicked articles open through the main form.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RssNews
{
    public class FormList : Form
    {
        private FormMain fm;    // 記事を開くためのメインフォーム

        /// <summary>
        /// 簡易ブラウザの初期化
        /// </summary>
        /// <param name="fm">メインフォーム</param>
        public FormList(FormMain fm)
        {
            this.fm = fm;
            InitializeComponent();
            // Hooked so placement is recorded even if the main form closes first;
            // FormList_FormClosed removes the hook.
            fm.FormClosing += fm_FormClosing;

            // 履歴と登録済みのフィードのノード
            treeView1.Nodes.Add("履歴");
            // Feed slots are read until the first one without a URL, so filled slots must be
            // contiguous, which FormSetting's OK handler keeps. Tag holds the slot index, while
            // the history node's Tag stays null.
            for (int k = 0; k < FormMain.itemMax; k++)
            {
                if (FormMain.rssItems[k, 1] == null) break;
                TreeNode node = treeView1.Nodes.Add(FormMain.rssItems[k, 0]);
                node.Tag = k;
            }
        }

        /// <summary>
        /// フォームのロード：前回のウィンドウ配置を復元する
        /// </summary>
        private void FormList_Load(object sender, EventArgs e)
        {
            // A pane count of 2 hides the status box; any other value keeps three panes.
            splitContainer2.Panel2Collapsed = FormMain.numOfPane == 2;
            // A width of zero means no placement has been recorded, so the designer size and
            // default position are kept.
            if (FormMain.fLstClass.width > 0)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = new Rectangle(FormMain.fLstClass.left, FormMain.fLstClass.top, FormMain.fLstClass.width, FormMain.fLstClass.height);
                if (FormMain.fLstClass.state == FormWindowState.Maximized.ToString())
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                if (FormMain.fLstClass.splitY > 0) splitContainer1.SplitterDistance = FormMain.fLstClass.splitY;
                if (FormMain.fLstClass.splitX > 0) splitContainer2.SplitterDistance = FormMain.fLstClass.splitX;
            }
            // Selecting the first node raises AfterSelect, so the history list is shown on open.
            treeView1.SelectedNode = treeView1.Nodes[0];
        }

        /// <summary>
        /// フォームのクローズ：ウィンドウ配置を記録する
        /// </summary>
        private void FormList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // While maximized or minimized, RestoreBounds gives the normal-state rectangle; a
            // minimized window is recorded as Normal.
            Rectangle bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            FormMain.fLstClass.left = bounds.Left;
            FormMain.fLstClass.top = bounds.Top;
            FormMain.fLstClass.width = bounds.Width;
            FormMain.fLstClass.height = bounds.Height;
            FormMain.fLstClass.state = (this.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal).ToString();
            FormMain.fLstClass.splitX = splitContainer2.SplitterDistance;
            FormMain.fLstClass.splitY = splitContainer1.SplitterDistance;
            // When fm_FormClosing already ran this method, the later call removes a handler that
            // is no longer attached, which does nothing.
            fm.FormClosing -= fm_FormClosing;
        }

        /// <summary>
        /// 簡易ブラウザを開いたまま終了するときも、設定の保存前にウィンドウ配置を記録する
        /// </summary>
        private void fm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormList_FormClosed(sender, null);
        }

        /// <summary>
        /// 記事履歴の一覧表示
        /// </summary>
        public void viewHistoryList()
        {
            dataGridView1.Rows.Clear();
            columnCheckTime.Visible = true;
            columnFeed.Visible = true;
            for (int i = 0; i < FormMain.historyItemsMax; i++)
            {
                if (FormMain.historyItem[i, 0] == null) break;
                // Arguments follow the grid's column order: check time, publish time, title, feed
                // and URL. The list stops at the first entry without a title.
                dataGridView1.Rows.Add(FormMain.historyItem[i, 3], convTime(FormMain.historyItem[i, 2]), FormMain.historyItem[i, 0], FormMain.historyItem[i, 4], FormMain.historyItem[i, 1]);
            }
            richTextBox1.Text = "履歴 " + dataGridView1.Rows.Count + "件";
        }

        /// <summary>
        /// フィードの記事一覧表示
        /// </summary>
        /// <param name="idx">RSSの項目を格納した配列のインデックス</param>
        private void viewFeedList(int idx)
        {
            // Going by how the grid below reads them, each work row holds title, URL and publish
            // time at indices 0, 1 and 2.
            string[,] workItems = new string[FormMain.rssItemsMax, 3];
            Cursor = Cursors.WaitCursor;
            // The fetch blocks inside this event handler, so the wait cursor covers it.
            FormMain.RssCheckItem(idx, workItems);
            Cursor = Cursors.Default;

            dataGridView1.Rows.Clear();
            columnCheckTime.Visible = false;
            columnFeed.Visible = false;
            for (int i = 0; i < FormMain.rssItemsMax; i++)
            {
                if (workItems[i, 1] == null) break;
                dataGridView1.Rows.Add(null, convTime(workItems[i, 2]), workItems[i, 0], FormMain.rssItems[idx, 0], workItems[i, 1]);
            }
            if (dataGridView1.Rows.Count > 0)
            {
                richTextBox1.Text = "正常\n" + FormMain.rssItems[idx, 1] + "\n記事数 " + dataGridView1.Rows.Count + "件";
            }
            else
            {
                // With no rows, FormMain.errorMessage is shown instead of the count.
                richTextBox1.Text = FormMain.errorMessage;
            }
        }

        /// <summary>
        /// GMT0の時刻をJST時刻に変換する（変換しない設定のときはそのまま）
        /// </summary>
        private static string convTime(string time)
        {
            DateTime dt;
            // Only text in this exact format, with two spaces between date and time, is shifted;
            // null and any other text come back unchanged. For example, a value ending 23:30
            // becomes 08:30 on the next day.
            if (FormMain.convGmtFlg && DateTime.TryParseExact(time, "yyyy/MM/dd  HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            {
                return dt.AddHours(9).ToString("yyyy/MM/dd  HH:mm", CultureInfo.InvariantCulture);
            }
            return time;
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                viewHistoryList();
            }
            else
            {
                viewFeedList((int)e.Node.Tag);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // A negative RowIndex is the header row. Convert.ToString turns a null cell into an
            // empty string, so rows without a URL are ignored.
            string url = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[columnUrl.Index].Value);
            if (url != "")
            {
                fm.openWebBrowser(url);
            }
        }

        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        public TreeView treeView1;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn columnCheckTime;
        private DataGridViewTextBoxColumn columnPubTime;
        private DataGridViewTextBoxColumn columnTitle;
        private DataGridViewTextBoxColumn columnFeed;
        private DataGridViewTextBoxColumn columnUrl;
        private RichTextBox richTextBox1;

        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            treeView1 = new TreeView();
            dataGridView1 = new DataGridView();
            columnCheckTime = new DataGridViewTextBoxColumn();
            columnPubTime = new DataGridViewTextBoxColumn();
            columnTitle = new DataGridViewTextBoxColumn();
            columnFeed = new DataGridViewTextBoxColumn();
            columnUrl = new DataGridViewTextBoxColumn();
            richTextBox1 = new RichTextBox();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1（履歴・フィード | 記事一覧・状態）
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(treeView1);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new Size(784, 461);
            splitContainer1.SplitterDistance = 180;
            splitContainer1.TabIndex = 0;
            // 
            // splitContainer2（記事一覧 / 状態）
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(dataGridView1);
            splitContainer2.Panel2.Controls.Add(richTextBox1);
            splitContainer2.Size = new Size(600, 461);
            splitContainer2.SplitterDistance = 360;
            splitContainer2.TabIndex = 0;
            // 
            // treeView1
            // 
            treeView1.Dock = DockStyle.Fill;
            treeView1.HideSelection = false;
            treeView1.Name = "treeView1";
            treeView1.TabIndex = 0;
            treeView1.AfterSelect += treeView1_AfterSelect;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { columnCheckTime, columnPubTime, columnTitle, columnFeed, columnUrl });
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.TabIndex = 0;
            dataGridView1.CellDoubleClick += dataGridView1_CellDoubleClick;
            columnCheckTime.HeaderText = "確認時刻";
            columnCheckTime.Name = "columnCheckTime";
            columnCheckTime.Width = 120;
            columnPubTime.HeaderText = "公開時刻";
            columnPubTime.Name = "columnPubTime";
            columnPubTime.Width = 110;
            columnTitle.HeaderText = "タイトル";
            columnTitle.Name = "columnTitle";
            columnTitle.Width = 300;
            columnFeed.HeaderText = "フィード";
            columnFeed.Name = "columnFeed";
            columnFeed.Width = 120;
            columnUrl.HeaderText = "URL";
            columnUrl.Name = "columnUrl";
            columnUrl.Width = 200;
            // 
            // richTextBox1
            // 
            richTextBox1.Dock = DockStyle.Fill;
            richTextBox1.Name = "richTextBox1";
            richTextBox1.ReadOnly = true;
            richTextBox1.TabIndex = 0;
            // 
            // FormList
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 461);
            Controls.Add(splitContainer1);
            Name = "FormList";
            Text = "RSS速報 - 簡易ブラウザ";
            FormClosed += FormList_FormClosed;
            Load += FormList_Load;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
