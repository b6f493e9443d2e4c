/*
 * Tests reading and writing the settings file through the private ReadParameter and WriteParameter
 * methods of the shared main form. Every test runs inside Ui.Run and points Program.settingFile at
 * a fresh temporary folder. The cases are a missing file falling back to defaults, a
 * write-then-read round trip, and a file with one unparsable attribute, where a confirmation
 * dialog is answered automatically.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RssNews.Tests
{
    /// <summary>
    /// 設定ファイル: ReadParameter / WriteParameter（起動・終了・壊れた設定）
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void Start_WithoutSettingsFile_UsesTwoDefaultFeeds()
        {
            Ui.Run(() =>
            {
                Program.settingFile = Path.Combine(Ui.TempDir(), "setting.xml");
                // Cleared first, so the final assertion proves that ReadParameter assigned the
                // default title rather than keeping an earlier value.
                FormMain.rssTitle = "";
                Ui.Call(FormMain.fm, "ReadParameter");
                // With no file at the path, the first default feed is checked, the second is
                // filled but unchecked, and the third slot stays null.
                Assert.Equal("https://news.yahoo.co.jp/rss/topics/top-picks.xml", FormMain.rssItems[0, 1]);
                Assert.True(FormMain.rssItemsCheck[0]);
                Assert.NotNull(FormMain.rssItems[1, 1]);
                Assert.False(FormMain.rssItemsCheck[1]);
                Assert.Null(FormMain.rssItems[2, 1]);
                Assert.Equal(FormMain.defaultRssTitle, FormMain.rssTitle);
                Assert.Equal(FormMain.defaultRegularExpression, FormMain.regularExpression);
            });
        }

        [Fact]
        public void WrittenSettings_ReadBack_WithEncryptedPassword()
        {
            Ui.Run(() =>
            {
                Program.settingFile = Path.Combine(Ui.TempDir(), "setting.xml");
                // Slot 0 carries a user name and password, so the round trip also covers the
                // credential columns 2 and 3.
                FormMain.rssItems[0, 0] = "認証付き";
                FormMain.rssItems[0, 1] = "http://127.0.0.1:1/feed";
                FormMain.rssItems[0, 2] = "user1";
                FormMain.rssItems[0, 3] = "secret-pass";
                FormMain.rssItemsCheck[0] = false;
                FormMain.rssItems[1, 1] = "/tmp/feed2.xml";
                FormMain.rssItemsCheck[1] = true;
                FormMain.viewMsgType = 2;
                FormMain.fontColor = Color.FromArgb(255, 0x12, 0x34, 0x56);
                FormMain.fuchiColor = Color.Blue;
                FormMain.checkMin = 7;
                FormMain.soundFile = "/tmp/ding.wav";
                FormMain.webBrowserExe = "/usr/bin/true";
                FormMain.fLstClass.state = "Normal";
                FormMain.fLstClass.width = 640;
                FormMain.fm.Top = 123;
                Ui.Call(FormMain.fm, "WriteParameter");

                // The password must not appear as plain text in the file, yet the read below must
                // give it back unchanged.
                Assert.DoesNotContain("secret-pass", File.ReadAllText(Program.settingFile));

                // Every field written above is set to a different value before reading, so each
                // assertion after ReadParameter can pass only if the value came from the file.
                Ui.ResetItems();
                FormMain.viewMsgType = 1;
                FormMain.fontColor = Color.White;
                FormMain.fuchiColor = Color.Black;
                FormMain.checkMin = 30;
                FormMain.soundFile = "";
                FormMain.webBrowserExe = "";
                FormMain.fLstClass.width = 0;
                FormMain.fm.Top = 0;
                Ui.Call(FormMain.fm, "ReadParameter");

                Assert.Equal(new[] { "認証付き", "http://127.0.0.1:1/feed", "user1", "secret-pass" },
                    new[] { FormMain.rssItems[0, 0], FormMain.rssItems[0, 1], FormMain.rssItems[0, 2], FormMain.rssItems[0, 3] });
                Assert.False(FormMain.rssItemsCheck[0]);
                Assert.Equal("/tmp/feed2.xml", FormMain.rssItems[1, 1]);
                Assert.True(FormMain.rssItemsCheck[1]);
                // Only the two filled slots come back, and ResetItems left the third null.
                Assert.Null(FormMain.rssItems[2, 1]);
                Assert.Equal(2, FormMain.viewMsgType);
                Assert.Equal(Color.FromArgb(255, 0x12, 0x34, 0x56).ToArgb(), FormMain.fontColor.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), FormMain.fuchiColor.ToArgb());
                Assert.Equal(7, FormMain.checkMin);
                Assert.Equal("/tmp/ding.wav", FormMain.soundFile);
                Assert.Equal("/usr/bin/true", FormMain.webBrowserExe);
                Assert.Equal(640, FormMain.fLstClass.width);
                Assert.Equal(123, FormMain.fm.Top);
            });
        }

        [Fact]
        public void BrokenSection_ResetOnYes_KeepsBackupAndOtherSections()
        {
            Ui.Run(() =>
            {
                Program.settingFile = Path.Combine(Ui.TempDir(), "setting.xml");
                // The view type "abc" is not a number, so only the view section is broken, while
                // the items and check sections are valid.
                string xml = "<setting><items><rss title=\"a\" uri=\"/tmp/a.xml\" check=\"True\" /></items>"
                    + "<view type=\"abc\" scroll=\"True\" /><check minutes=\"9\" viewSecond=\"3\" /></setting>";
                File.WriteAllText(Program.settingFile, xml);
                FormMain.scrollFlg = true;
                FormMain.viewMsgType = 2;

                // The answering timer must start before ReadParameter, because the message box
                // blocks that call until it is answered. It is stopped afterwards so it cannot
                // answer a later box.
                System.Windows.Forms.Timer answer = Ui.Answer(DialogResult.Yes);
                Ui.Call(FormMain.fm, "ReadParameter");
                answer.Stop();

                // The original text is kept unchanged in a ".backup" file beside the settings
                // file.
                Assert.Equal(xml, File.ReadAllText(Program.settingFile + ".backup"));
                // Answering Yes resets the whole view section: the type becomes 1, and scroll
                // turns off even though scroll="True" was valid. The check minutes and the feed
                // list keep their values from the file.
                Assert.Equal(1, FormMain.viewMsgType);
                Assert.False(FormMain.scrollFlg);
                Assert.Equal(9, FormMain.checkMin);
                Assert.Equal("/tmp/a.xml", FormMain.rssItems[0, 1]);
            });
        }
    }
}
