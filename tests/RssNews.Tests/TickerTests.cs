/*
 * Drives the feed-check thread, the ticker window and the menu handlers through reflection. It
 * uses local RSS files that are rewritten between rounds and checks the history array, which lists
 * the newest entry first. The long check scenario runs in its own AppDomain because its thread
 * never ends, while the other tests run on the shared UI thread through Ui.Run. Helpers build RSS
 * text, flatten the history titles into a comma list, and simulate a click as mouse-down followed
 * by click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RssNews.Tests
{
    /// <summary>
    /// チェックスレッドと字幕: 速報、更新チェック、スキップ、記事を開く、バージョン情報
    /// </summary>
    public class TickerTests
    {
        static string Rss(params (string title, DateTime date)[] items)
        {
            // Each link is the escaped title under a loopback address. The pubDate is written in
            // RFC 1123 UTC form ("r") and is left out when the date is default, as for "A-nodate".
            return "<rss version=\"2.0\"><channel>" + string.Concat(items.Select(i => "<item><title>" + i.title + "</title><link>http://127.0.0.1/"
                + Uri.EscapeDataString(i.title) + "</link>" + (i.date == default ? "" : "<pubDate>" + i.date.ToUniversalTime().ToString("r") + "</pubDate>") + "</item>")) + "</channel></rss>";
        }

        static string History()
        {
            // Stops at the first null title, so only filled entries are listed, for example
            // "B1,A2" after startup.
            return string.Join(",", Enumerable.Range(0, FormMain.historyItemsMax).Select(i => FormMain.historyItem[i, 0]).TakeWhile(t => t != null));
        }

        static void Click(FormMain fm, MouseButtons button)
        {
            // The click handler receives only EventArgs.Empty, so the button can reach it only
            // through the mouse-down call made first.
            Ui.Call(fm, "FormMain_MouseDown", fm, new MouseEventArgs(button, 1, 5, 5, 0));
            Ui.Call(fm, "FormMain_Click", fm, EventArgs.Empty);
        }

        [Fact]
        public void CheckThread_ShowsNewHeadlines_CheckNow_Filter_Skip_TodayOnly()
        {
            // チェックスレッドは終わらないので、他のテストの状態（吹き出しなど）と分けて別のAppDomainで動かす
            Ui.InDomain(CheckThreadRounds);
        }

        static void CheckThreadRounds()
        {
            string dir = Ui.TempDir();
            string a = Path.Combine(dir, "a.xml");
            string b = Path.Combine(dir, "b.xml");
            // One timestamp is shared by all items, so they all count as today in the today-only
            // round.
            DateTime now = DateTime.Now;
            File.WriteAllText(a, Rss(("A2", now), ("A1", now)));
            File.WriteAllText(b, Rss(("B1", now)));
            Program.settingFile = Path.Combine(dir, "setting.xml");
            // startupCnt 1 limits startup to one headline per feed, and the expression "^AD:"
            // filters out titles that start with "AD:".
            File.WriteAllText(Program.settingFile, "<setting><items><rss title=\"A\" uri=\"" + a + "\" check=\"True\" /><rss title=\"B\" uri=\"" + b + "\" check=\"True\" /></items>"
                + "<view type=\"1\" /><font name=\"IPAGothic\" /><application use=\"False\" />"
                + "<check minutes=\"30\" viewSecond=\"1\" startup=\"True\" startupCnt=\"1\" title=\"\" regularExpression=\"^AD:\" />"
                + "<ticker top=\"0\" left=\"0\" /><browser pain=\"3\" /></setting>");
            FormMain fm = FormMain.fm;
            fm.Show();

            // 起動時: 各フィードの先頭1件だけを速報する
            Assert.True(Ui.PumpUntil(() => History() == "B1,A2" && FormMain.paintMessage == null), History());
            // Column 4 holds the feed title, and row 1 is A2's entry.
            Assert.Equal("A", FormMain.historyItem[1, 4]);

            // 更新チェック: 待たずに読み直し、正規表現に合う記事は表示しない（開いている簡易ブラウザの履歴にも出る）
            Ui.Call(fm, "簡易ブラウザBToolStripMenuItem_Click", null, EventArgs.Empty);
            FormList list = Application.OpenForms.OfType<FormList>().Single();
            File.WriteAllText(a, Rss(("AD:広告", now), ("A3", now), ("A2", now), ("A1", now)));
            Ui.Call(fm, "更新チェックRToolStripMenuItem_Click", null, EventArgs.Empty);
            // Of the rewritten feed, only A3 is new: "AD:広告" matches the filter, and A2 and A1
            // were already seen.
            Assert.True(Ui.PumpUntil(() => History() == "A3,B1,A2" && FormMain.paintMessage == null), History());
            DataGridView grid = (DataGridView)list.Controls.Find("dataGridView1", true)[0];
            // The top row of the open list window shows the new headline in its third cell,
            // checked with a 5 second timeout.
            Assert.True(Ui.PumpUntil(() => "A3".Equals(grid.Rows[0].Cells[2].Value), 5000));
            list.Close();

            // 字幕の右クリック: 速報を消し、この回の残りのフィードを読まない
            // （B2 は前の回が終わってこの回が A4 を表示している間に書く。この回に B2 を表示すれば、次の回の履歴の順が変わる）
            FormMain.viewSec = 10;
            File.WriteAllText(a, Rss(("A4", now), ("A3", now), ("A2", now), ("A1", now)));
            Ui.Call(fm, "更新チェックRToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(Ui.PumpUntil(() => FormMain.paintMessage == "A4" && fm.Visible));
            File.WriteAllText(b, Rss(("B2", now), ("B1", now)));
            Click(fm, MouseButtons.Right);
            Assert.False(fm.Visible);
            // B2 is missing here because the right click skipped feed B for this round.
            Assert.True(Ui.PumpUntil(() => History() == "A4,A3,B1,A2"), History());

            // 当日の記事のみ: 前日以前の記事と日付のない記事は表示しない
            FormMain.viewSec = 1;
            FormMain.todayOnlyFlg = true;
            // A-nodate has no pubDate and A-old is three days old, so the today-only flag drops
            // both, and A4 was already seen.
            File.WriteAllText(a, Rss(("A-nodate", default), ("A5", now), ("A-old", now.AddDays(-3)), ("A4", now)));
            Ui.Call(fm, "更新チェックRToolStripMenuItem_Click", null, EventArgs.Empty);
            // A5 is added from feed A and then B2 from feed B, which puts B2 first.
            Assert.True(Ui.PumpUntil(() => History() == "B2,A5,A4,A3,B1,A2" && FormMain.paintMessage == null), History());

            // 表示方法 2（通知領域）: 字幕を出さずに吹き出しで速報する
            FormMain.viewMsgType = 2;
            File.WriteAllText(a, Rss(("A6", now), ("A5", now)));
            Ui.Call(fm, "更新チェックRToolStripMenuItem_Click", null, EventArgs.Empty);
            // The message is still set to A6 even though the ticker window stays hidden.
            Assert.True(Ui.PumpUntil(() => FormMain.paintMessage == "A6"));
            Assert.False(fm.Visible);
            Assert.True(Ui.PumpUntil(() => History().StartsWith("A6,B2,")), History());
        }

        [Fact]
        public void OpenArticle_TickerAndBalloonClick_UseBrowserSetting_FailureOpensBrowserTab()
        {
            Ui.Run(() =>
            {
                // The script stands in for the browser and appends each URL it receives to
                // "browser.sh.txt".
                string browser = Ui.Script(Path.Combine(Ui.TempDir(), "browser.sh"));
                FormMain fm = FormMain.fm;
                FormMain.webBrowserExe = browser;

                FormMain.viewRssUri = "http://127.0.0.1/article1";
                Click(fm, MouseButtons.Left);
                Assert.True(Ui.PumpUntil(() => File.Exists(browser + ".txt")));
                FormMain.viewRssUri = "http://127.0.0.1/article2";
                Ui.Call(fm, "notifyIcon1_BalloonTipClicked", fm.notifyIcon1, EventArgs.Empty);
                Assert.True(Ui.PumpUntil(() => File.ReadAllLines(browser + ".txt").Length == 2));
                Assert.Equal(new[] { "http://127.0.0.1/article1", "http://127.0.0.1/article2" }, File.ReadAllLines(browser + ".txt"));

                // http/https 以外のリンクはブラウザに渡さない（渡せば開けないブラウザの設定画面が出る）
                FormMain.webBrowserExe = browser + ".missing";
                System.Windows.Forms.Timer answer = Ui.Answer(DialogResult.OK);
                FormMain.viewRssUri = "file:///tmp/article3";
                Ui.Call(fm, "notifyIcon1_BalloonTipClicked", fm.notifyIcon1, EventArgs.Empty);
                Click(fm, MouseButtons.Left);
                // Neither the balloon nor the ticker click may open the settings form for a file:
                // link.
                Assert.Empty(Application.OpenForms.OfType<FormSetting>());
                FormMain.viewRssUri = "http://127.0.0.1/article3";
                Click(fm, MouseButtons.Left);
                answer.Stop();
                // A failed launch for an http link opens the settings form on its browser tab.
                FormSetting setting = Application.OpenForms.OfType<FormSetting>().Single();
                Assert.Equal("ブラウザ", setting.tabControl1.SelectedTab.Text);
                setting.Close();
                // Browser path is static and Ui.Run does not reset it, so it is cleared for later
                // tests.
                FormMain.webBrowserExe = "";
            });
        }

        [Fact]
        public void About_ShowsNameVersionAndCopyright()
        {
            Ui.Run(() =>
            {
                Ui.Call(FormMain.fm, "バージョン情報AToolStripMenuItem_Click", null, EventArgs.Empty);
                AboutBox about = Application.OpenForms.OfType<AboutBox>().Single();
                // Joins the text of the about box's top-level controls and closes the box before
                // asserting, so a failed assertion does not leave it open.
                string text = string.Join("\n", about.Controls.Cast<Control>().Select(c => c.Text));
                about.Close();
                Assert.Contains("RSS速報", text);
                Assert.Contains(typeof(FormMain).Assembly.GetName().Version.ToString(), text);
                Assert.Contains("Copyright", text);
            });
        }
    }
}
