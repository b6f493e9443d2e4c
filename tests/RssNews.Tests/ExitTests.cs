/*
 * Checks that exiting the application writes its settings back to the XML file. The test writes a
 * feed and a settings file into a temporary folder. It then runs StartMoveAndExit in a separate
 * AppDomain through Ui.InDomain, passing the settings path as the domain's "data" value. That
 * method drags the ticker, changes viewSec and clicks the exit menu item. Once Ui.InDomain
 * returns, the test reloads the file and compares the ticker position, display seconds, user and
 * decrypted password.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace RssNews.Tests
{
    /// <summary>
    /// 終了: 別のAppDomainで起動から終了までを行い、書かれた設定ファイルを確かめる
    /// </summary>
    public class ExitTests
    {
        [Fact]
        public void Exit_WritesSettings_WithMovedTickerPosition()
        {
            string dir = Ui.TempDir();
            File.WriteAllText(Path.Combine(dir, "feed.xml"), FeedTests.Rss2);
            string setting = Path.Combine(dir, "setting.xml");
            // The password is stored encrypted with the key "rss", so the last assertion decrypts
            // it. Ticker top starts at 100, which StartMoveAndExit waits for before dragging.
            File.WriteAllText(setting, "<setting><items><rss title=\"テスト\" uri=\"" + Path.Combine(dir, "feed.xml") + "\" user=\"u\" pass=\"" + ClassEncrypt.EncryptString("p@ss", "rss") + "\" check=\"True\" /></items>"
                + "<view type=\"1\" /><font name=\"IPAGothic\" /><application use=\"False\" />"
                + "<check minutes=\"30\" viewSecond=\"1\" startup=\"False\" />"
                + "<ticker top=\"100\" left=\"0\" /><browser pain=\"3\" /></setting>");

            Ui.InDomain(StartMoveAndExit, setting);

            XmlDocument doc = new XmlDocument();
            doc.Load(setting);
            // The start top of 100 plus the 50-pixel drag (Y from 10 to 60) gives 150.
            Assert.Equal("150", doc.SelectSingleNode("/setting/ticker/@top").Value);
            Assert.Equal("7", doc.SelectSingleNode("/setting/check/@viewSecond").Value);
            Assert.Equal("u", doc.SelectSingleNode("/setting/items/rss/@user").Value);
            Assert.Equal("p@ss", ClassEncrypt.DecryptString(doc.SelectSingleNode("/setting/items/rss/@pass").Value, "rss"));
        }

        static void StartMoveAndExit()
        {
            // Each AppDomain has its own statics, so the path is set here from the "data" value
            // before the form is first used.
            Program.settingFile = (string)AppDomain.CurrentDomain.GetData("data");
            FormMain fm = FormMain.fm;
            fm.Show();
            // Waits up to 5000 ms for the form to reach top 100 from the settings file, so the
            // drag starts from a known position.
            Ui.PumpUntil(() => fm.Top == 100, 5000);

            // 字幕のドラッグ（10回を超えた移動から動く）
            Ui.Call(fm, "FormMain_MouseDown", fm, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            // Eleven moves: the first ten stay at Y 10, and only the eleventh, past the threshold,
            // goes to Y 60, giving a shift of 50.
            for (int i = 0; i < 11; i++)
            {
                Ui.Call(fm, "FormMain_MouseMove", fm, new MouseEventArgs(MouseButtons.Left, 0, 10, i == 10 ? 60 : 10, 0));
            }
            Ui.Call(fm, "FormMain_MouseUp", fm, new MouseEventArgs(MouseButtons.Left, 1, 10, 60, 0));
            // Changed directly in the static; the saved file is expected to hold this 7 rather
            // than the 1 it was loaded with.
            FormMain.viewSec = 7;

            // Exit menu handler; the assertions after Ui.InDomain read the file it must have
            // written.
            Ui.Call(fm, "終了XToolStripMenuItem_Click", null, EventArgs.Empty);
        }
    }
}
