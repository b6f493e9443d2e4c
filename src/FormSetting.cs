/*
 * Edits the application settings, which are held in static FormMain fields, across four tabs. Each
 * time the form becomes visible, it copies those fields into the controls. Only OK writes the
 * controls back, compacting the feed table so filled slots stay contiguous; Cancel just closes.
 * Font and colour choices are held in editFont and the two colour panels until OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RssNews
{
    public class FormSetting : Form
    {
        private Font editFont;      // フォントダイアログで選んだフォント（選んでいなければnull）

        /// <summary>
        /// 設定フォームの初期化
        /// </summary>
        public FormSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表示されるたびに現在の設定値を画面に反映する
        /// </summary>
        private void FormSetting_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding also raises VisibleChanged, so only the change to visible reloads values.
            if (this.Visible == false) return;

            // RSS/Atom
            dataGridViewRss.Rows.Clear();
            for (int k = 0; k < FormMain.itemMax; k++)
            {
                // Rows are added until the first slot without a URL, matching the contiguous
                // layout that buttonOK_Click writes.
                if (FormMain.rssItems[k, 1] == null) break;
                dataGridViewRss.Rows.Add(FormMain.rssItemsCheck[k], FormMain.rssItems[k, 0], FormMain.rssItems[k, 1], FormMain.rssItems[k, 2], FormMain.rssItems[k, 3]);
            }

            // 表示
            radioButtonScreen.Checked = FormMain.viewMsgType != 2;
            // Any stored value other than 2 selects the on-screen option, and OK then stores 1.
            radioButtonNotify.Checked = FormMain.viewMsgType == 2;
            checkBoxScroll.Checked = FormMain.scrollFlg;
            setValue(numericUpDownScrollSpeed, FormMain.scrollSpeed);
            radioButtonWrap.Checked = FormMain.ellipsisCharacterType != 2;
            radioButtonEllipsis.Checked = FormMain.ellipsisCharacterType == 2;
            // Cleared on each show, so a font picked before a Cancel is not applied by the next
            // OK.
            editFont = null;
            // Shows the saved font fields, since editFont was just cleared.
            textBoxFont.Text = fontText(FormMain.fontName, FormMain.fontSize, FormMain.fontBold, FormMain.fontItalic);
            panelFontColor.BackColor = FormMain.fontColor;
            checkBoxFuchi.Checked = FormMain.fuchiFlg;
            setValue(numericUpDownFuchiSize, FormMain.fuchiSize);
            panelFuchiColor.BackColor = FormMain.fuchiColor;
            checkBoxAntiAlias.Checked = FormMain.antiAliasFlg;
            checkBoxApl.Checked = FormMain.aplFlg;
            checkBoxAplHide.Checked = FormMain.aplHideFlg;
            textBoxAplFile.Text = FormMain.aplFile;
            textBoxAplArg.Text = FormMain.aplArg;

            // チェック
            setValue(numericUpDownCheckMin, FormMain.checkMin);
            setValue(numericUpDownViewSec, FormMain.viewSec);
            checkBoxStartup.Checked = FormMain.startupRssCheckFlg;
            setValue(numericUpDownStartupCnt, FormMain.startupCnt);
            checkBoxTodayOnly.Checked = FormMain.todayOnlyFlg;
            checkBoxStartupSleep.Checked = FormMain.startupSleepFlg;
            setValue(numericUpDownStartupSleep, FormMain.startupSleepTime);
            checkBoxErrorShow.Checked = FormMain.ErrorShowFlg;
            textBoxSound.Text = FormMain.soundFile;
            textBoxRssTitle.Text = FormMain.rssTitle;
            textBoxRegex.Text = FormMain.regularExpression;
            checkBoxRepeat.Checked = FormMain.repeatDisplayFlg;
            setValue(numericUpDownRepeatCnt, FormMain.repeatDisplayCnt);

            // ブラウザ
            numericUpDownPane.Value = FormMain.numOfPane == 2 ? 2 : 3;
            checkBoxConvGmt.Checked = FormMain.convGmtFlg;
            comboBoxWebBrowser.Text = FormMain.webBrowserExe;
        }

        /// <summary>
        /// 数値を範囲内に収めて表示する
        /// </summary>
        private static void setValue(NumericUpDown nud, int value)
        {
            // Assigning a Value outside Minimum..Maximum throws, so it is clamped first. For
            // example, a stored check interval of 0 shows as 1 and is saved as 1 on OK.
            nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
        }

        /// <summary>
        /// フォントの表示文字列
        /// </summary>
        private static string fontText(string name, float size, bool bold, bool italic)
        {
            // For example, MS UI Gothic at 12 bold gives "MS UI Gothic, 12pt, 太字"; the size uses
            // the current culture's number format.
            return name + ", " + size + "pt" + (bold ? ", 太字" : "") + (italic ? ", 斜体" : "");
        }

        /// <summary>
        /// フォントの選択
        /// </summary>
        private void buttonFont_Click(object sender, EventArgs e)
        {
            FontStyle fs = 0;
            if (FormMain.fontBold) fs |= FontStyle.Bold;
            if (FormMain.fontItalic) fs |= FontStyle.Italic;
            // The dialog starts on the font picked earlier while this form was shown, or else on
            // the saved font.
            fontDialog1.Font = editFont ?? new Font(FormMain.fontName, FormMain.fontSize, fs);
            if (fontDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The choice is kept only in editFont; FormMain is updated in buttonOK_Click.
                editFont = fontDialog1.Font;
                textBoxFont.Text = fontText(editFont.Name, editFont.Size, editFont.Bold, editFont.Italic);
            }
        }

        /// <summary>
        /// 文字色・縁取り色の選択
        /// </summary>
        private void buttonColor_Click(object sender, EventArgs e)
        {
            // Both colour buttons share this handler: the sender picks the panel, and the panel's
            // BackColor holds the choice until OK.
            Panel panel = sender == buttonFontColor ? panelFontColor : panelFuchiColor;
            colorDialog1.Color = panel.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                panel.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// OK：画面の内容を設定値に反映する
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // RSS/Atom（URLのない行は除く）
            int n = 0;
            foreach (DataGridViewRow row in dataGridViewRss.Rows)
            {
                // The grid's blank new-entry row is skipped, and rows beyond itemMax are not
                // stored.
                if (row.IsNewRow || n >= FormMain.itemMax) continue;
                string uri = Convert.ToString(row.Cells[2].Value).Trim();
                // Rows with a blank URL are dropped and later rows move up; for example, rows A,
                // blank, C become slots 0 and 1.
                if (uri == "") continue;
                // Convert.ToBoolean gives false for a check cell that was never set. Name and URL
                // are trimmed, but user name and password are stored as typed.
                FormMain.rssItemsCheck[n] = Convert.ToBoolean(row.Cells[0].Value);
                FormMain.rssItems[n, 0] = Convert.ToString(row.Cells[1].Value).Trim();
                FormMain.rssItems[n, 1] = uri;
                FormMain.rssItems[n, 2] = Convert.ToString(row.Cells[3].Value);
                FormMain.rssItems[n, 3] = Convert.ToString(row.Cells[4].Value);
                n++;
            }
            // Clearing the remaining slots ends the list where other loops stop at the first null
            // URL, so deleted feeds disappear.
            for (; n < FormMain.itemMax; n++)
            {
                for (int j = 0; j < 4; j++)
                {
                    FormMain.rssItems[n, j] = null;
                }
            }

            // 表示
            FormMain.viewMsgType = radioButtonNotify.Checked ? 2 : 1;
            FormMain.scrollFlg = checkBoxScroll.Checked;
            FormMain.scrollSpeed = (int)numericUpDownScrollSpeed.Value;
            // Stored as 1 for wrap or 2 for ellipsis, matching the show handler, which reads only
            // 2 as ellipsis.
            FormMain.ellipsisCharacterType = radioButtonEllipsis.Checked ? 2 : 1;
            // Without a dialog choice, the saved font is left unchanged.
            if (editFont != null)
            {
                FormMain.fontName = editFont.Name;
                FormMain.fontSize = editFont.Size;
                FormMain.fontBold = editFont.Bold;
                FormMain.fontItalic = editFont.Italic;
            }
            FormMain.fontColor = panelFontColor.BackColor;
            FormMain.fuchiFlg = checkBoxFuchi.Checked;
            // No range check is needed here because each spinner already keeps its value within
            // its Minimum and Maximum.
            FormMain.fuchiSize = (int)numericUpDownFuchiSize.Value;
            FormMain.fuchiColor = panelFuchiColor.BackColor;
            FormMain.antiAliasFlg = checkBoxAntiAlias.Checked;
            FormMain.aplFlg = checkBoxApl.Checked;
            FormMain.aplHideFlg = checkBoxAplHide.Checked;
            FormMain.aplFile = textBoxAplFile.Text;
            FormMain.aplArg = textBoxAplArg.Text;

            // チェック
            FormMain.checkMin = (int)numericUpDownCheckMin.Value;
            FormMain.viewSec = (int)numericUpDownViewSec.Value;
            FormMain.startupRssCheckFlg = checkBoxStartup.Checked;
            FormMain.startupCnt = (int)numericUpDownStartupCnt.Value;
            FormMain.todayOnlyFlg = checkBoxTodayOnly.Checked;
            FormMain.startupSleepFlg = checkBoxStartupSleep.Checked;
            FormMain.startupSleepTime = (int)numericUpDownStartupSleep.Value;
            FormMain.ErrorShowFlg = checkBoxErrorShow.Checked;
            FormMain.soundFile = textBoxSound.Text;
            FormMain.rssTitle = textBoxRssTitle.Text;
            FormMain.regularExpression = textBoxRegex.Text;
            FormMain.repeatDisplayFlg = checkBoxRepeat.Checked;
            FormMain.repeatDisplayCnt = (int)numericUpDownRepeatCnt.Value;

            // ブラウザ
            FormMain.numOfPane = (int)numericUpDownPane.Value;
            FormMain.convGmtFlg = checkBoxConvGmt.Checked;
            FormMain.webBrowserExe = comboBoxWebBrowser.Text;

            this.Close();
        }

        /// <summary>
        /// キャンセル：何も変更せずに閉じる
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written, and the next show reloads every control from FormMain,
            // discarding these edits.
            this.Close();
        }

        public TabControl tabControl1;
        private TabPage tabPageRss;
        private TabPage tabPageView;
        private TabPage tabPageCheck;
        private TabPage tabPageBrowser;
        private DataGridView dataGridViewRss;
        private DataGridViewCheckBoxColumn columnCheck;
        private DataGridViewTextBoxColumn columnTitle;
        private DataGridViewTextBoxColumn columnUri;
        private DataGridViewTextBoxColumn columnUser;
        private DataGridViewTextBoxColumn columnPass;
        private GroupBox groupBoxView;
        private RadioButton radioButtonScreen;
        private RadioButton radioButtonNotify;
        private CheckBox checkBoxScroll;
        private Label labelScrollSpeed;
        private NumericUpDown numericUpDownScrollSpeed;
        private GroupBox groupBoxEllipsis;
        private RadioButton radioButtonWrap;
        private RadioButton radioButtonEllipsis;
        private Label labelFont;
        private TextBox textBoxFont;
        private Button buttonFont;
        private Label labelFontColor;
        private Panel panelFontColor;
        private Button buttonFontColor;
        private CheckBox checkBoxFuchi;
        private NumericUpDown numericUpDownFuchiSize;
        private Panel panelFuchiColor;
        private Button buttonFuchiColor;
        private CheckBox checkBoxAntiAlias;
        private GroupBox groupBoxApl;
        private CheckBox checkBoxApl;
        private CheckBox checkBoxAplHide;
        private Label labelAplFile;
        private TextBox textBoxAplFile;
        private Label labelAplArg;
        private TextBox textBoxAplArg;
        private Label labelCheckMin;
        private NumericUpDown numericUpDownCheckMin;
        private Label labelViewSec;
        private NumericUpDown numericUpDownViewSec;
        private CheckBox checkBoxStartup;
        private NumericUpDown numericUpDownStartupCnt;
        private CheckBox checkBoxTodayOnly;
        private CheckBox checkBoxStartupSleep;
        private NumericUpDown numericUpDownStartupSleep;
        private CheckBox checkBoxErrorShow;
        private Label labelSound;
        private TextBox textBoxSound;
        private Label labelRssTitle;
        private TextBox textBoxRssTitle;
        private Label labelRegex;
        private TextBox textBoxRegex;
        private CheckBox checkBoxRepeat;
        private NumericUpDown numericUpDownRepeatCnt;
        private Label labelPane;
        private NumericUpDown numericUpDownPane;
        private CheckBox checkBoxConvGmt;
        private Label labelWebBrowser;
        private ComboBox comboBoxWebBrowser;
        private Button buttonOK;
        private Button buttonCancel;
        private FontDialog fontDialog1;
        private ColorDialog colorDialog1;

        /// <summary>
        /// The ranges set here bound what setValue can show and what OK can store. For example, the
        /// check interval is 1 to 1440 minutes and the pane count 2 to 3. The start-up count and
        /// start-up wait have no Minimum set, so they keep the default of 0.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new TabControl();
            tabPageRss = new TabPage();
            tabPageView = new TabPage();
            tabPageCheck = new TabPage();
            tabPageBrowser = new TabPage();
            dataGridViewRss = new DataGridView();
            columnCheck = new DataGridViewCheckBoxColumn();
            columnTitle = new DataGridViewTextBoxColumn();
            columnUri = new DataGridViewTextBoxColumn();
            columnUser = new DataGridViewTextBoxColumn();
            columnPass = new DataGridViewTextBoxColumn();
            groupBoxView = new GroupBox();
            radioButtonScreen = new RadioButton();
            radioButtonNotify = new RadioButton();
            checkBoxScroll = new CheckBox();
            labelScrollSpeed = new Label();
            numericUpDownScrollSpeed = new NumericUpDown();
            groupBoxEllipsis = new GroupBox();
            radioButtonWrap = new RadioButton();
            radioButtonEllipsis = new RadioButton();
            labelFont = new Label();
            textBoxFont = new TextBox();
            buttonFont = new Button();
            labelFontColor = new Label();
            panelFontColor = new Panel();
            buttonFontColor = new Button();
            checkBoxFuchi = new CheckBox();
            numericUpDownFuchiSize = new NumericUpDown();
            panelFuchiColor = new Panel();
            buttonFuchiColor = new Button();
            checkBoxAntiAlias = new CheckBox();
            groupBoxApl = new GroupBox();
            checkBoxApl = new CheckBox();
            checkBoxAplHide = new CheckBox();
            labelAplFile = new Label();
            textBoxAplFile = new TextBox();
            labelAplArg = new Label();
            textBoxAplArg = new TextBox();
            labelCheckMin = new Label();
            numericUpDownCheckMin = new NumericUpDown();
            labelViewSec = new Label();
            numericUpDownViewSec = new NumericUpDown();
            checkBoxStartup = new CheckBox();
            numericUpDownStartupCnt = new NumericUpDown();
            checkBoxTodayOnly = new CheckBox();
            checkBoxStartupSleep = new CheckBox();
            numericUpDownStartupSleep = new NumericUpDown();
            checkBoxErrorShow = new CheckBox();
            labelSound = new Label();
            textBoxSound = new TextBox();
            labelRssTitle = new Label();
            textBoxRssTitle = new TextBox();
            labelRegex = new Label();
            textBoxRegex = new TextBox();
            checkBoxRepeat = new CheckBox();
            numericUpDownRepeatCnt = new NumericUpDown();
            labelPane = new Label();
            numericUpDownPane = new NumericUpDown();
            checkBoxConvGmt = new CheckBox();
            labelWebBrowser = new Label();
            comboBoxWebBrowser = new ComboBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            fontDialog1 = new FontDialog();
            colorDialog1 = new ColorDialog();
            tabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPageRss);
            tabControl1.Controls.Add(tabPageView);
            tabControl1.Controls.Add(tabPageCheck);
            tabControl1.Controls.Add(tabPageBrowser);
            tabControl1.Location = new Point(12, 12);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(456, 370);
            tabControl1.TabIndex = 0;
            // 
            // tabPageRss
            // 
            tabPageRss.Controls.Add(dataGridViewRss);
            tabPageRss.Name = "tabPageRss";
            tabPageRss.Padding = new Padding(3);
            tabPageRss.Text = "RSS/Atom";
            // 
            // dataGridViewRss
            // 
            dataGridViewRss.AllowUserToAddRows = true;
            dataGridViewRss.AllowUserToDeleteRows = true;
            dataGridViewRss.Columns.AddRange(new DataGridViewColumn[] { columnCheck, columnTitle, columnUri, columnUser, columnPass });
            dataGridViewRss.Dock = DockStyle.Fill;
            dataGridViewRss.Name = "dataGridViewRss";
            dataGridViewRss.RowHeadersWidth = 24;
            dataGridViewRss.TabIndex = 0;
            columnCheck.HeaderText = "有効";
            columnCheck.Name = "columnCheck";
            columnCheck.Width = 40;
            columnTitle.HeaderText = "名称";
            columnTitle.Name = "columnTitle";
            columnTitle.Width = 110;
            columnUri.HeaderText = "URL";
            columnUri.Name = "columnUri";
            columnUri.Width = 150;
            columnUser.HeaderText = "ユーザ名";
            columnUser.Name = "columnUser";
            columnUser.Width = 60;
            columnPass.HeaderText = "パスワード";
            columnPass.Name = "columnPass";
            columnPass.Width = 60;
            // 
            // tabPageView
            // 
            tabPageView.Controls.Add(groupBoxView);
            tabPageView.Controls.Add(checkBoxScroll);
            tabPageView.Controls.Add(labelScrollSpeed);
            tabPageView.Controls.Add(numericUpDownScrollSpeed);
            tabPageView.Controls.Add(groupBoxEllipsis);
            tabPageView.Controls.Add(labelFont);
            tabPageView.Controls.Add(textBoxFont);
            tabPageView.Controls.Add(buttonFont);
            tabPageView.Controls.Add(labelFontColor);
            tabPageView.Controls.Add(panelFontColor);
            tabPageView.Controls.Add(buttonFontColor);
            tabPageView.Controls.Add(checkBoxFuchi);
            tabPageView.Controls.Add(numericUpDownFuchiSize);
            tabPageView.Controls.Add(panelFuchiColor);
            tabPageView.Controls.Add(buttonFuchiColor);
            tabPageView.Controls.Add(checkBoxAntiAlias);
            tabPageView.Controls.Add(groupBoxApl);
            tabPageView.Name = "tabPageView";
            tabPageView.Padding = new Padding(3);
            tabPageView.Text = "表示";
            // 
            // groupBoxView
            // 
            groupBoxView.Controls.Add(radioButtonScreen);
            groupBoxView.Controls.Add(radioButtonNotify);
            groupBoxView.Location = new Point(8, 6);
            groupBoxView.Name = "groupBoxView";
            groupBoxView.Size = new Size(200, 44);
            groupBoxView.Text = "表示方法";
            radioButtonScreen.Location = new Point(12, 18);
            radioButtonScreen.Name = "radioButtonScreen";
            radioButtonScreen.Size = new Size(80, 18);
            radioButtonScreen.Text = "画面";
            radioButtonNotify.Location = new Point(100, 18);
            radioButtonNotify.Name = "radioButtonNotify";
            radioButtonNotify.Size = new Size(90, 18);
            radioButtonNotify.Text = "通知領域";
            // 
            // checkBoxScroll
            // 
            checkBoxScroll.AutoSize = true;
            checkBoxScroll.Location = new Point(224, 12);
            checkBoxScroll.Name = "checkBoxScroll";
            checkBoxScroll.Text = "スクロール表示";
            labelScrollSpeed.AutoSize = true;
            labelScrollSpeed.Location = new Point(224, 34);
            labelScrollSpeed.Name = "labelScrollSpeed";
            labelScrollSpeed.Text = "スクロール速度";
            numericUpDownScrollSpeed.Location = new Point(330, 31);
            numericUpDownScrollSpeed.Maximum = 100;
            numericUpDownScrollSpeed.Minimum = 1;
            numericUpDownScrollSpeed.Name = "numericUpDownScrollSpeed";
            numericUpDownScrollSpeed.Size = new Size(60, 19);
            // 
            // groupBoxEllipsis
            // 
            groupBoxEllipsis.Controls.Add(radioButtonWrap);
            groupBoxEllipsis.Controls.Add(radioButtonEllipsis);
            groupBoxEllipsis.Location = new Point(8, 54);
            groupBoxEllipsis.Name = "groupBoxEllipsis";
            groupBoxEllipsis.Size = new Size(430, 44);
            groupBoxEllipsis.Text = "長い記事";
            radioButtonWrap.AutoSize = true;
            radioButtonWrap.Location = new Point(12, 18);
            radioButtonWrap.Name = "radioButtonWrap";
            radioButtonWrap.Text = "折り返して表示";
            radioButtonEllipsis.AutoSize = true;
            radioButtonEllipsis.Location = new Point(180, 18);
            radioButtonEllipsis.Name = "radioButtonEllipsis";
            radioButtonEllipsis.Text = "省略記号で表示";
            // 
            // labelFont
            // 
            labelFont.AutoSize = true;
            labelFont.Location = new Point(8, 110);
            labelFont.Name = "labelFont";
            labelFont.Text = "フォント";
            textBoxFont.Location = new Point(80, 107);
            textBoxFont.Name = "textBoxFont";
            textBoxFont.ReadOnly = true;
            textBoxFont.Size = new Size(260, 19);
            buttonFont.Location = new Point(348, 105);
            buttonFont.Name = "buttonFont";
            buttonFont.Size = new Size(90, 23);
            buttonFont.Text = "変更...";
            buttonFont.Click += buttonFont_Click;
            // 
            // labelFontColor
            // 
            labelFontColor.AutoSize = true;
            labelFontColor.Location = new Point(8, 140);
            labelFontColor.Name = "labelFontColor";
            labelFontColor.Text = "文字色";
            panelFontColor.BorderStyle = BorderStyle.FixedSingle;
            panelFontColor.Location = new Point(80, 136);
            panelFontColor.Name = "panelFontColor";
            panelFontColor.Size = new Size(40, 20);
            buttonFontColor.Location = new Point(128, 134);
            buttonFontColor.Name = "buttonFontColor";
            buttonFontColor.Size = new Size(90, 23);
            buttonFontColor.Text = "文字色...";
            buttonFontColor.Click += buttonColor_Click;
            // 
            // checkBoxFuchi
            // 
            checkBoxFuchi.AutoSize = true;
            checkBoxFuchi.Location = new Point(8, 168);
            checkBoxFuchi.Name = "checkBoxFuchi";
            checkBoxFuchi.Text = "縁取り";
            numericUpDownFuchiSize.Location = new Point(80, 166);
            numericUpDownFuchiSize.Maximum = 10;
            numericUpDownFuchiSize.Minimum = 1;
            numericUpDownFuchiSize.Name = "numericUpDownFuchiSize";
            numericUpDownFuchiSize.Size = new Size(40, 19);
            panelFuchiColor.BorderStyle = BorderStyle.FixedSingle;
            panelFuchiColor.Location = new Point(128, 166);
            panelFuchiColor.Name = "panelFuchiColor";
            panelFuchiColor.Size = new Size(40, 20);
            buttonFuchiColor.Location = new Point(176, 164);
            buttonFuchiColor.Name = "buttonFuchiColor";
            buttonFuchiColor.Size = new Size(90, 23);
            buttonFuchiColor.Text = "縁取り色...";
            buttonFuchiColor.Click += buttonColor_Click;
            // 
            // checkBoxAntiAlias
            // 
            checkBoxAntiAlias.AutoSize = true;
            checkBoxAntiAlias.Location = new Point(8, 196);
            checkBoxAntiAlias.Name = "checkBoxAntiAlias";
            checkBoxAntiAlias.Text = "アンチエイリアス";
            // 
            // groupBoxApl
            // 
            groupBoxApl.Controls.Add(checkBoxApl);
            groupBoxApl.Controls.Add(checkBoxAplHide);
            groupBoxApl.Controls.Add(labelAplFile);
            groupBoxApl.Controls.Add(textBoxAplFile);
            groupBoxApl.Controls.Add(labelAplArg);
            groupBoxApl.Controls.Add(textBoxAplArg);
            groupBoxApl.Location = new Point(8, 222);
            groupBoxApl.Name = "groupBoxApl";
            groupBoxApl.Size = new Size(430, 110);
            groupBoxApl.Text = "外部アプリケーション";
            checkBoxApl.AutoSize = true;
            checkBoxApl.Location = new Point(12, 20);
            checkBoxApl.Name = "checkBoxApl";
            checkBoxApl.Text = "速報ごとに呼び出す";
            checkBoxAplHide.AutoSize = true;
            checkBoxAplHide.Location = new Point(200, 20);
            checkBoxAplHide.Name = "checkBoxAplHide";
            checkBoxAplHide.Text = "ウィンドウを表示しない";
            labelAplFile.AutoSize = true;
            labelAplFile.Location = new Point(12, 50);
            labelAplFile.Name = "labelAplFile";
            labelAplFile.Text = "アプリケーションのファイル名";
            textBoxAplFile.Location = new Point(180, 47);
            textBoxAplFile.Name = "textBoxAplFile";
            textBoxAplFile.Size = new Size(240, 19);
            labelAplArg.AutoSize = true;
            labelAplArg.Location = new Point(12, 80);
            labelAplArg.Name = "labelAplArg";
            labelAplArg.Text = "引数（$M:タイトル $U:URL $T:時刻）";
            textBoxAplArg.Location = new Point(240, 77);
            textBoxAplArg.Name = "textBoxAplArg";
            textBoxAplArg.Size = new Size(180, 19);
            // 
            // tabPageCheck
            // 
            tabPageCheck.Controls.Add(labelCheckMin);
            tabPageCheck.Controls.Add(numericUpDownCheckMin);
            tabPageCheck.Controls.Add(labelViewSec);
            tabPageCheck.Controls.Add(numericUpDownViewSec);
            tabPageCheck.Controls.Add(checkBoxStartup);
            tabPageCheck.Controls.Add(numericUpDownStartupCnt);
            tabPageCheck.Controls.Add(checkBoxTodayOnly);
            tabPageCheck.Controls.Add(checkBoxStartupSleep);
            tabPageCheck.Controls.Add(numericUpDownStartupSleep);
            tabPageCheck.Controls.Add(checkBoxErrorShow);
            tabPageCheck.Controls.Add(labelSound);
            tabPageCheck.Controls.Add(textBoxSound);
            tabPageCheck.Controls.Add(labelRssTitle);
            tabPageCheck.Controls.Add(textBoxRssTitle);
            tabPageCheck.Controls.Add(labelRegex);
            tabPageCheck.Controls.Add(textBoxRegex);
            tabPageCheck.Controls.Add(checkBoxRepeat);
            tabPageCheck.Controls.Add(numericUpDownRepeatCnt);
            tabPageCheck.Name = "tabPageCheck";
            tabPageCheck.Padding = new Padding(3);
            tabPageCheck.Text = "チェック";
            labelCheckMin.AutoSize = true;
            labelCheckMin.Location = new Point(8, 12);
            labelCheckMin.Name = "labelCheckMin";
            labelCheckMin.Text = "更新チェックの間隔（分）";
            numericUpDownCheckMin.Location = new Point(220, 10);
            numericUpDownCheckMin.Maximum = 1440;
            numericUpDownCheckMin.Minimum = 1;
            numericUpDownCheckMin.Name = "numericUpDownCheckMin";
            numericUpDownCheckMin.Size = new Size(60, 19);
            labelViewSec.AutoSize = true;
            labelViewSec.Location = new Point(8, 40);
            labelViewSec.Name = "labelViewSec";
            labelViewSec.Text = "速報の表示時間（秒）";
            numericUpDownViewSec.Location = new Point(220, 38);
            numericUpDownViewSec.Maximum = 3600;
            numericUpDownViewSec.Minimum = 1;
            numericUpDownViewSec.Name = "numericUpDownViewSec";
            numericUpDownViewSec.Size = new Size(60, 19);
            checkBoxStartup.AutoSize = true;
            checkBoxStartup.Location = new Point(8, 66);
            checkBoxStartup.Name = "checkBoxStartup";
            checkBoxStartup.Text = "起動時に速報する（件数）";
            numericUpDownStartupCnt.Location = new Point(220, 64);
            numericUpDownStartupCnt.Maximum = 100;
            numericUpDownStartupCnt.Name = "numericUpDownStartupCnt";
            numericUpDownStartupCnt.Size = new Size(60, 19);
            checkBoxTodayOnly.AutoSize = true;
            checkBoxTodayOnly.Location = new Point(8, 92);
            checkBoxTodayOnly.Name = "checkBoxTodayOnly";
            checkBoxTodayOnly.Text = "当日の記事のみ速報する";
            checkBoxStartupSleep.AutoSize = true;
            checkBoxStartupSleep.Location = new Point(8, 118);
            checkBoxStartupSleep.Name = "checkBoxStartupSleep";
            checkBoxStartupSleep.Text = "起動直後に待機する（秒）";
            numericUpDownStartupSleep.Location = new Point(220, 116);
            numericUpDownStartupSleep.Maximum = 3600;
            numericUpDownStartupSleep.Name = "numericUpDownStartupSleep";
            numericUpDownStartupSleep.Size = new Size(60, 19);
            checkBoxErrorShow.AutoSize = true;
            checkBoxErrorShow.Location = new Point(8, 144);
            checkBoxErrorShow.Name = "checkBoxErrorShow";
            checkBoxErrorShow.Text = "読み込みエラーを表示する";
            labelSound.AutoSize = true;
            labelSound.Location = new Point(8, 174);
            labelSound.Name = "labelSound";
            labelSound.Text = "速報音のファイル";
            textBoxSound.Location = new Point(180, 171);
            textBoxSound.Name = "textBoxSound";
            textBoxSound.Size = new Size(250, 19);
            labelRssTitle.AutoSize = true;
            labelRssTitle.Location = new Point(8, 202);
            labelRssTitle.Name = "labelRssTitle";
            labelRssTitle.Text = "速報タイトル（$T:フィード名）";
            textBoxRssTitle.Location = new Point(180, 199);
            textBoxRssTitle.Name = "textBoxRssTitle";
            textBoxRssTitle.Size = new Size(250, 19);
            labelRegex.AutoSize = true;
            labelRegex.Location = new Point(8, 230);
            labelRegex.Name = "labelRegex";
            labelRegex.Text = "表示しない記事（正規表現）";
            textBoxRegex.Location = new Point(180, 227);
            textBoxRegex.Name = "textBoxRegex";
            textBoxRegex.Size = new Size(250, 19);
            checkBoxRepeat.AutoSize = true;
            checkBoxRepeat.Location = new Point(8, 258);
            checkBoxRepeat.Name = "checkBoxRepeat";
            checkBoxRepeat.Text = "履歴を繰り返し表示する（件数）";
            numericUpDownRepeatCnt.Location = new Point(220, 256);
            numericUpDownRepeatCnt.Maximum = 100;
            numericUpDownRepeatCnt.Minimum = 1;
            numericUpDownRepeatCnt.Name = "numericUpDownRepeatCnt";
            numericUpDownRepeatCnt.Size = new Size(60, 19);
            // 
            // tabPageBrowser
            // 
            tabPageBrowser.Controls.Add(labelPane);
            tabPageBrowser.Controls.Add(numericUpDownPane);
            tabPageBrowser.Controls.Add(checkBoxConvGmt);
            tabPageBrowser.Controls.Add(labelWebBrowser);
            tabPageBrowser.Controls.Add(comboBoxWebBrowser);
            tabPageBrowser.Name = "tabPageBrowser";
            tabPageBrowser.Padding = new Padding(3);
            tabPageBrowser.Text = "ブラウザ";
            labelPane.AutoSize = true;
            labelPane.Location = new Point(8, 12);
            labelPane.Name = "labelPane";
            labelPane.Text = "簡易ブラウザのペイン数";
            numericUpDownPane.Location = new Point(220, 10);
            numericUpDownPane.Maximum = 3;
            numericUpDownPane.Minimum = 2;
            numericUpDownPane.Name = "numericUpDownPane";
            numericUpDownPane.Size = new Size(60, 19);
            numericUpDownPane.Value = 3;
            checkBoxConvGmt.AutoSize = true;
            checkBoxConvGmt.Location = new Point(8, 40);
            checkBoxConvGmt.Name = "checkBoxConvGmt";
            checkBoxConvGmt.Text = "GMTの時刻をJSTに変換する";
            labelWebBrowser.AutoSize = true;
            labelWebBrowser.Location = new Point(8, 70);
            labelWebBrowser.Name = "labelWebBrowser";
            labelWebBrowser.Text = "記事を開くWebブラウザ（空欄：既定のブラウザ、またはプログラムのパス）";
            comboBoxWebBrowser.Items.AddRange(new object[] { "", "chrome", "edge", "sleipnir", "safari" });
            comboBoxWebBrowser.Location = new Point(8, 90);
            comboBoxWebBrowser.Name = "comboBoxWebBrowser";
            comboBoxWebBrowser.Size = new Size(420, 20);
            // 
            // buttonOK
            // 
            buttonOK.Location = new Point(312, 390);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(393, 390);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "キャンセル";
            buttonCancel.Click += buttonCancel_Click;
            // 
            // FormSetting
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(480, 425);
            Controls.Add(tabControl1);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSetting";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "設定";
            VisibleChanged += FormSetting_VisibleChanged;
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
