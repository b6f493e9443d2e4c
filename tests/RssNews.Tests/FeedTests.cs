/*
 * Tests feed reading through FormMain.RssCheckItem. Check puts a URI and credentials into row 0 of
 * the static FormMain.rssItems, clears ErrorShowFlg, and returns the work array that RssCheckItem
 * fills with a title, link and date per article. The cases cover RSS 1.0, RSS 2.0, Atom and gzip
 * files. They also cover a missing file that switches the tray icon to the warning icon, a local
 * HTTP server that demands Basic authentication, and a raw TCP server that serves the feed only
 * for POST. Each test body runs inside Ui.Run.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace RssNews.Tests
{
    /// <summary>
    /// フィードの読み込み: FormMain.RssCheckItem と Common.XmlOrGZipLoad
    /// </summary>
    public class FeedTests
    {
        /// <summary>
        /// Two items, newer first; the assertions expect the rows in this same order. It is also
        /// used as feed content by ExitTests and FormTests.
        /// </summary>
        internal const string Rss2 = "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\"><channel><title>t</title>"
            + "<item><title>二つ目</title><link>http://127.0.0.1/r2</link><pubDate>Mon, 14 Dec 2026 10:05:00 GMT</pubDate></item>"
            + "<item><title>一つ目</title><link>http://127.0.0.1/r1</link><pubDate>Sun, 13 Dec 2026 09:00:00 GMT</pubDate></item></channel></rss>";

        /// <summary>
        /// The item's rdf:about differs from its link, and the expected link is the rdf:about
        /// value. The +09:00 dc:date is expected as written, 08:11.
        /// </summary>
        const string Rss1 = "<?xml version=\"1.0\"?><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns=\"http://purl.org/rss/1.0/\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">"
            + "<channel rdf:about=\"http://127.0.0.1/\"><title>c</title></channel>"
            + "<item rdf:about=\"http://127.0.0.1/rdf1\"><title>RDFの記事</title><link>http://127.0.0.1/other</link><dc:date>2026-12-14T08:11:50+09:00</dc:date></item></rdf:RDF>";

        /// <summary>
        /// The entry has both published and updated, and the expected date 2026/12/14 03:12 comes
        /// from updated, kept at its written +09:00 time.
        /// </summary>
        const string Atom = "<?xml version=\"1.0\"?><feed xmlns=\"http://www.w3.org/2005/Atom\"><title>a</title>"
            + "<entry><title>Atomの記事</title><link rel=\"alternate\" href=\"http://127.0.0.1/atom1\"/><published>2026-12-01T00:00:00Z</published><updated>2026-12-14T03:12:03+09:00</updated></entry></feed>";

        /// <summary>
        /// After Ui.ResetItems, row 0 of rssItems holds name, URI, user and password in columns 0
        /// to 3.
        /// </summary>
        static string[,] Check(string uri, string user = "", string pass = "")
        {
            Ui.ResetItems();
            FormMain.rssItems[0, 0] = "feed";
            FormMain.rssItems[0, 1] = uri;
            FormMain.rssItems[0, 2] = user;
            FormMain.rssItems[0, 3] = pass;
            FormMain.ErrorShowFlg = false;
            // One row per possible article, with three columns: title, link and formatted date.
            // Unfilled rows keep null links, which the tests use to count articles.
            string[,] workItems = new string[FormMain.itemMax, 3];
            FormMain.RssCheckItem(0, workItems);
            return workItems;
        }

        [Fact]
        public void FeedCheck_ReadsRss1Rss2AtomAndGzip()
        {
            Ui.Run(() =>
            {
                string dir = Ui.TempDir();
                File.WriteAllText(Path.Combine(dir, "rss1.xml"), Rss1);
                File.WriteAllText(Path.Combine(dir, "rss2.xml"), Rss2);
                File.WriteAllText(Path.Combine(dir, "atom.xml"), Atom);
                // A gzip-compressed copy of Rss2; the loop below expects the same rows from it as
                // from the plain file.
                using (GZipStream gz = new GZipStream(File.Create(Path.Combine(dir, "rss2.xml.gz")), CompressionMode.Compress))
                {
                    byte[] data = Encoding.UTF8.GetBytes(Rss2);
                    gz.Write(data, 0, data.Length);
                }

                string[,] w = Check(Path.Combine(dir, "rss1.xml"));
                Assert.Equal(new[] { "RDFの記事", "http://127.0.0.1/rdf1", "2026/12/14  08:11" }, new[] { w[0, 0], w[0, 1], w[0, 2] });
                // A null link in row 1 means only one article was read.
                Assert.Null(w[1, 1]);

                w = Check(Path.Combine(dir, "atom.xml"));
                Assert.Equal(new[] { "Atomの記事", "http://127.0.0.1/atom1", "2026/12/14  03:12" }, new[] { w[0, 0], w[0, 1], w[0, 2] });

                foreach (string file in new[] { "rss2.xml", "rss2.xml.gz" })
                {
                    w = Check(Path.Combine(dir, file));
                    // DateTime.Parse turns a GMT date into local time, so this expected string
                    // depends on the machine's time zone, unlike the offset dates above.
                    DateTime pub = DateTime.Parse("Mon, 14 Dec 2026 10:05:00 GMT");
                    Assert.Equal(new[] { "二つ目", "http://127.0.0.1/r2", pub.ToString("yyyy/MM/dd  HH:mm") }, new[] { w[0, 0], w[0, 1], w[0, 2] });
                    Assert.Equal("http://127.0.0.1/r1", w[1, 1]);
                    Assert.Null(w[2, 1]);
                    // A successful read leaves the tray icon on the normal icon.
                    Assert.Same(FormMain.normalIcon, FormMain.fm.notifyIcon1.Icon);
                }
            });
        }

        [Fact]
        public void FeedError_EmptiesItemsShowsWarningIcon_ClickShowsErrorAgain()
        {
            Ui.Run(() =>
            {
                string missing = Path.Combine(Ui.TempDir(), "missing.xml");
                // For a missing file no row is filled, the icon switches to warning, and
                // errorMessage keeps the path for the later click.
                string[,] w = Check(missing);
                Assert.Null(w[0, 1]);
                Assert.Same(FormMain.warningIcon, FormMain.fm.notifyIcon1.Icon);
                Assert.Contains(missing, FormMain.errorMessage);

                // 警告アイコンの左クリックでエラーを再表示し、通常アイコンに戻す
                Ui.Call(FormMain.fm, "notifyIcon1_MouseUp", FormMain.fm.notifyIcon1, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
                Assert.Same(FormMain.normalIcon, FormMain.fm.notifyIcon1.Icon);
            });
        }

        [Fact]
        public void FeedWithUserAndPassword_IsReadWithBasicAuthentication()
        {
            // Port 0 lets the OS pick a free port, which is then released for HttpListener, whose
            // prefix needs an explicit port number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            // The Basic scheme makes ctx.User a HttpListenerBasicIdentity, which the cast below
            // relies on.
            server.AuthenticationSchemes = AuthenticationSchemes.Basic;
            server.Start();
            Thread serverThread = new Thread(() =>
            {
                try
                {
                    // GetContext throws once server.Close runs in the finally block; the empty
                    // catch ends the thread quietly.
                    while (true)
                    {
                        HttpListenerContext ctx = server.GetContext();
                        HttpListenerBasicIdentity id = (HttpListenerBasicIdentity)ctx.User.Identity;
                        byte[] body = Encoding.UTF8.GetBytes(Rss2);
                        // Only user1/pass1 gets 200 with the Rss2 body; any other credentials get
                        // 403 and an empty body.
                        ctx.Response.StatusCode = id.Name == "user1" && id.Password == "pass1" ? 200 : 403;
                        ctx.Response.OutputStream.Write(body, 0, ctx.Response.StatusCode == 200 ? body.Length : 0);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            });
            // A background thread cannot keep the test process alive if the loop never exits.
            serverThread.IsBackground = true;
            serverThread.Start();
            try
            {
                Ui.Run(() =>
                {
                    string uri = "http://127.0.0.1:" + port + "/feed.xml";
                    // Row 0 reads r2 only if the credentials were sent and accepted.
                    Assert.Equal("http://127.0.0.1/r2", Check(uri, "user1", "pass1")[0, 1]);
                });
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public void FeedThatAnswersOnlyPost_IsReadByPost()
        {
            // GET には 503 を返し、POST にだけフィードを返すサーバ（Mono の POST には Content-Length が無く、HttpListener は答えない）
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 takes a free port, read back from LocalEndpoint when building the URI below.
            server.Start();
            Thread serverThread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = server.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            string request = "";
                            int c;
                            while (!request.EndsWith("\r\n\r\n") && (c = stream.ReadByte()) >= 0) request += (char)c;
                            bool post = request.StartsWith("POST");
                            byte[] body = Encoding.UTF8.GetBytes(post ? Rss2 : "");
                            // Every non-POST request gets 503 with an empty body; Content-Length
                            // and Connection: close mark where each response ends.
                            byte[] head = Encoding.ASCII.GetBytes((post ? "HTTP/1.1 200 OK" : "HTTP/1.1 503 Service Unavailable")
                                + "\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(body, 0, body.Length);
                        }
                    }
                }
                catch (Exception) { }
            });
            serverThread.IsBackground = true;
            serverThread.Start();
            try
            {
                Ui.Run(() =>
                {
                    string[,] w = Check("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/feed.xml");
                    // Row 1 holding r1 shows the whole feed arrived by POST. The icon stays
                    // normal, so the earlier 503 on GET is not reported as an error.
                    Assert.Equal("http://127.0.0.1/r1", w[1, 1]);
                    Assert.Same(FormMain.normalIcon, FormMain.fm.notifyIcon1.Icon);
                });
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
