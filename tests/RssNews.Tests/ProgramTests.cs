/*
 * Runs the built program as a separate mono process in a temporary folder, with a settings file
 * that points at a local feed, a recording script as the external application, and a sound file.
 * The test polls the script's output file for the reported headline. A background thread drains
 * standard error so the child cannot stall on a full pipe. After the process is killed, the
 * captured text is searched for the sound call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace RssNews.Tests
{
    /// <summary>
    /// 利用者と同じく mono RssNews.exe を起動する（設定ファイルは RssNews.exe の横の setting.xml）
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void Start_ShowsNewestHeadline_RunsApplicationAndSound()
        {
            string dir = Ui.TempDir();
            // Both files are copied next to each other so the process started from this folder
            // finds them beside the executable.
            foreach (string file in new[] { "RssNews.exe", "libwinmm.so" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
            }
            File.WriteAllText(Path.Combine(dir, "feed.xml"), FeedTests.Rss2);
            string apl = Ui.Script(Path.Combine(dir, "apl.sh"));
            File.WriteAllText(Path.Combine(dir, "setting.xml"), "<setting><items><rss title=\"テスト\" uri=\"" + Path.Combine(dir, "feed.xml") + "\" check=\"True\" /></items>"
                + "<view type=\"1\" /><font name=\"IPAGothic\" /><application use=\"True\" hide=\"True\" file=\"" + apl + "\" argument=\"$M $U $T\" />"
                + "<check minutes=\"30\" viewSecond=\"1\" startup=\"True\" startupCnt=\"1\" soundFile=\"" + Path.Combine(dir, "ding.wav") + "\" title=\"\" />"
                + "<ticker top=\"0\" left=\"0\" /><browser pain=\"3\" /></setting>");

            ProcessStartInfo psi = new ProcessStartInfo("mono", "RssNews.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            Process process = Process.Start(psi);
            string stderr = "";
            Thread reader = new Thread(() => stderr = process.StandardError.ReadToEnd());
            reader.Start();
            try
            {
                // Polls every 100 ms for at most 300 rounds (about 30 seconds) until the script
                // has written three lines, one for each argument in "$M $U $T".
                for (int i = 0; i < 300 && !(File.Exists(apl + ".txt") && File.ReadAllLines(apl + ".txt").Length == 3); i++) Thread.Sleep(100);
                // DateTime.Parse of a GMT string gives local time, so the expected text matches
                // the program's local format in any time zone; note the two spaces between date
                // and time.
                string pub = DateTime.Parse("Mon, 14 Dec 2026 10:05:00 GMT").ToString("yyyy/MM/dd  HH:mm");
                Assert.Equal(new[] { "二つ目", "http://127.0.0.1/r2", pub }, File.ReadAllLines(apl + ".txt"));
                Assert.False(process.HasExited);
            }
            finally
            {
                // Killing the process closes its standard error, which lets ReadToEnd return; the
                // join is bounded at 5 seconds.
                process.Kill();
                reader.Join(5000);
            }
            Assert.Contains("PlaySound: " + Path.Combine(dir, "ding.wav"), stderr);
        }
    }
}
