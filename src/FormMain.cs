/*
 * Runs a tray-resident RSS/Atom ticker: a borderless, top-most window shows new article titles,
 * and the settings live in an XML file that is read at load and written when the form closes.
 * FormMain_Load allocates the shared static arrays, calls ReadParameter and then starts
 * RssCheckThread. In each cycle that thread fetches every enabled feed through RssCheckItem,
 * compares article URLs with saveItems, and passes unseen articles to ShowRssMessage. The worker
 * and the UI exchange state through static fields such as paintMessage, viewRssUri, refreshNowFlg
 * and skipRefAndViewFlg, and repaints go through Invoke so that FrmRefresh and FormMain_Paint run
 * on the UI thread. Clicks on the window or on the tray balloon open the current article URL in
 * the configured browser.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace RssNews
{
    public class FormMain : Form
    {
        /// <summary>
        /// Embedded icons loaded by the constructor. The worker swaps notifyIcon1.Icon between them
        /// to show access, failure and normal state. notifyIcon1_MouseUp compares the current icon
        /// with warningIcon by reference, so the instances assigned must be these same objects.
        /// </summary>
        public static Icon normalIcon;
        public static Icon warningIcon;
        public static Icon accessIcon;
        public static Icon pauseIcon;

        /// <summary>
        /// Upper bound on the articles kept per feed. RssCheckItem stops reading at this count, and
        /// both workItems and the second dimension of saveItems are sized by it.
        /// </summary>
        public const int itemMax = 100;                         // 最大常駐数
        /// <summary>
        /// Number of feed slots. A settings file with more rss elements than this overflows
        /// rssItems inside ReadParameter, and that section's catch then handles it as a read error.
        /// </summary>
        public const int rssItemsMax = 100;                     // RSS項目最大数
        /// <summary>
        /// Rows are filled contiguously from index 0. The worker loop and WriteParameter both stop
        /// at the first row whose URL column is null, so a gap in the table hides every feed after
        /// it.
        /// </summary>
        public static string[,] rssItems;                       // RSS項目（0:名称,1:URL,2:ユーザ名,3:パスワード
        /// <summary>
        /// Parallel to rssItems by row. A false entry keeps the feed configured and saved, but
        /// RssCheckThread skips it.
        /// </summary>
        public static bool[] rssItemsCheck;                     // RSS項目チェックフラグ

        /// <summary>
        /// Indexed [feed row, article index, field] and holds the last fetched article list for
        /// each feed. An article counts as already seen when its URL appears anywhere in that
        /// feed's row.
        /// </summary>
        public static string[,,] saveItems;                     // 記事メモリー（0:記事タイトル 1:URL 2:記事公開時刻
        /// <summary>
        /// Row count of historyItem and the upper bound of the replay index in the idle loop.
        /// </summary>
        public const int historyItemsMax = 100;                 // 最大履歴表示数
        /// <summary>
        /// Column 4 holds the feed name of the article. Row 0 is the newest entry, and each new
        /// article shifts every row down by one, so the old row 99 is dropped.
        /// </summary>
        public static string[,] historyItem;                    // 記事履歴メモリー（0:記事タイトル 1:URL 2:記事公開時刻 3:記事確認時刻

        /// <summary>
        /// Background worker running RssCheckThread. It is created and started once, in
        /// FormMain_Load.
        /// </summary>
        public static Thread chThread;                  // 更新チェックスレッド

        /// <summary>
        /// URL of the article currently displayed, opened by clicks on the window and on the
        /// balloon. It is cleared when a fetch fails, so a click in that state opens nothing.
        /// </summary>
        public static string viewRssUri = "";
        /// <summary>
        /// null means hide the window. FrmRefresh and the wait loop in ShowRssMessage both test for
        /// null, so a click that sets it to null ends the current display early.
        /// </summary>
        public static string paintMessage;              // 表示中の速報内容

        /// <summary>
        /// Cleared only after a whole cycle finishes without an exception. If the first cycle
        /// fails, the startup suppression rules apply again on the next cycle.
        /// </summary>
        public static bool firstViewFlg = true;         // true:初回チェック、false:２回目以降

        /// <summary>
        /// $T is replaced with the feed name, so a feed named News gets the label RSS速報 [News].
        /// </summary>
        public const string defaultRssTitle = "RSS速報 [$T]";         // デフォルトの速報内容テンプレート文言
        /// <summary>
        /// Titles that match this pattern, for example ones that begin with AD: or PR:, are
        /// recorded in history but not displayed.
        /// </summary>
        public const string defaultRegularExpression = "^AD:|^PR:";   // デフォルトの表示抑止正規表現文字列

        /// <summary>
        /// Set from the menu. The worker's idle loop polls it about every 100 ms, clears it and
        /// starts the next cycle at once.
        /// </summary>
        public static bool refreshNowFlg = false;
        /// <summary>
        /// 2 shows a tray balloon; any other value draws on the ticker window. Only the value 1
        /// triggers the feed-label blink in ShowRssMessage.
        /// </summary>
        public static int viewMsgType = 1;
        public static string fontName = "Meiryo UI";
        public static float fontSize = 24.0F;
        public static bool fontBold = true;
        public static bool fontItalic = false;
        public static Color fontColor = Color.FromName("White");
        public static Color fuchiColor = Color.FromName("Black");
        public static bool fuchiFlg = true;
        public static int fuchiSize = 2;
        public static bool antiAliasFlg = true;
        /// <summary>
        /// 2 trims long text with a path-style ellipsis and sizes the window to one text line. Any
        /// other value draws untrimmed text in a window three lines high.
        /// </summary>
        public static int ellipsisCharacterType = 1;
        public static bool scrollFlg = false;
        /// <summary>
        /// Higher values scroll faster. FrmRefresh turns the value into pixels per step from its
        /// tens digit and a delay per step from its ones digit.
        /// </summary>
        public static int scrollSpeed = 30;
        public static bool aplFlg = false;
        public static bool aplHideFlg = true;
        public static string aplFile = "";
        /// <summary>
        /// Argument template for the external program. $M, $U and $T become the quoted title, URL
        /// and publish time of the article.
        /// </summary>
        public static string aplArg = "$M";
        /// <summary>
        /// Minutes between fetch cycles, counted from the end of the previous cycle. ReadParameter
        /// rejects values below 1.
        /// </summary>
        public static int checkMin = 30;
        /// <summary>
        /// Seconds each article stays displayed. The same value is passed as the balloon timeout in
        /// balloon mode.
        /// </summary>
        public static int viewSec = 10;
        public static bool startupRssCheckFlg = true;
        /// <summary>
        /// On the first cycle with startupRssCheckFlg set, this is the most new articles displayed
        /// per feed. The remaining articles are only remembered.
        /// </summary>
        public static int startupCnt = 1;
        public static bool todayOnlyFlg = false;
        public static bool startupSleepFlg = false;
        /// <summary>
        /// Seconds to sleep once before the first cycle when startupSleepFlg is set.
        /// </summary>
        public static int startupSleepTime = 10;
        public static bool ErrorShowFlg = true;
        public static string rssTitle = "";
        public static string regularExpression = "";
        public static string soundFile = "";
        /// <summary>
        /// When set, the idle wait between cycles replays up to repeatDisplayCnt history entries,
        /// newest publish time first.
        /// </summary>
        public static bool repeatDisplayFlg = false;
        public static int repeatDisplayCnt = 20;

        /// <summary>
        /// Kept at 2 or 3. WriteParameter resets any other value to 3 before saving.
        /// </summary>
        public static int numOfPane = 3;
        /// <summary>
        /// Empty opens URLs through the shell. A few fixed keywords map to install paths, and any
        /// other text is run as an executable path.
        /// </summary>
        public static string webBrowserExe = "";

        /// <summary>
        /// Message of the last feed that failed in the current cycle. It is reset at the start of
        /// each cycle, and if it is non-empty at the end of the cycle the tray icon switches to
        /// warning.
        /// </summary>
        public static string errorMessage = "";
        /// <summary>
        /// Set by a right-click on the window or when a balloon closes. The feed loop breaks at its
        /// next check, and the flag is cleared at the end of each cycle.
        /// </summary>
        public static bool skipRefAndViewFlg = false;       // RSSの取得をスキップするフラグ(Refresh)
        /// <summary>
        /// Affects one article only: the next new article is recorded in history without being
        /// displayed, and the flag is then cleared.
        /// </summary>
        public static bool skipViewFlg = false;             // RSSの取得表示をスキップするフラグ(Refresh,ToggleView)
        public static bool convGmtFlg = false;              // GMT0の時刻をJST時刻に変換するか否か

        /// <summary>
        /// formListウィンドウ設定
        /// </summary>
        public class fLstClass
        {
            /// <summary>
            /// Bounds and state of the list window, read from and written to the formList element.
            /// WriteParameter writes that element only when state is non-empty.
            /// </summary>
            public static int left;
            public static int top;
            public static int width;
            public static int height;
            public static string state;
            public static int splitX;  //履歴-DataGridView、フィード正常/異常-RichTextBox の分割線位置
            public static int splitY;  //履歴・フィードの分割線位置
        }
        /// <summary>
        /// At most one list window exists at a time. A disposed instance is replaced on the next
        /// request.
        /// </summary>
        private static FormList? frmList = null;    // RSSリストのフォーム

        /// <summary>
        /// Plays soundFile through the multimedia API. Only SND_ASYNC is used below, so playback
        /// does not block the worker.
        /// </summary>
        [DllImport("winmm.dll")]
        private static extern int PlaySound([MarshalAs(UnmanagedType.LPStr)] String pszSound, int hModule, int dwFlags);
        private const int SND_SYNC = 0x0000;
        private const int SND_ASYNC = 0x0001;
        private const int SND_MEMORY = 0x0004;
        private const int SND_LOOP = 0x0008;
        private const int SND_NOSTOP = 0x0010;
        private const int SND_NOWAIT = 0x00002000;

        /// <summary>
        /// ログ書き込み処理（※デバッグ用）
        /// </summary>
        /// <param name="msg">ログ文言</param>
        private static void writeLog(string msg)
        {
            try
            {
                StreamWriter sw;
                sw = new StreamWriter("debug.log", true, Encoding.GetEncoding("Shift-JIS"));
                sw.Write(DateTime.Now.TimeOfDay.ToString() + "│" + msg + "\n");
                sw.Close();
            }
            catch { }
        }

        /// <summary>
        /// Static instance used by the worker thread and by static methods. It gives them
        /// notifyIcon1 and lets them marshal calls onto the UI thread with fm.Invoke.
        /// </summary>
        static public FormMain fm = new FormMain();
        /// <summary>
        /// Cursor position inside the window when the left button was pressed. MouseMove moves the
        /// window by the offset from this point.
        /// </summary>
        private Point mouseDownPoint;
        private bool mouseIsDown = false;
        private bool mouseIsDrag = false;
        /// <summary>
        /// Sum of X and Y from the previous move event. When the sum changes, the gesture counts as
        /// a drag.
        /// </summary>
        private int mousePointBk;
        /// <summary>
        /// Button of the latest press or release. FormMain_Click uses it to tell left clicks from
        /// right clicks, because Click carries no button.
        /// </summary>
        private MouseButtons mouseBtn;
        /// <summary>
        /// Counts move events since the press. The window starts moving only after more than 10, so
        /// small jitter during a click does not move it.
        /// </summary>
        private int moveCnt = 0;
        /// <summary>
        /// Parameterless delegate used to run FrmRefresh on the UI thread through Invoke.
        /// </summary>
        delegate void FrmRefDelegate();       // FormMain::FrmRefreshDelegate()を当クラスから使用する宣言
        /// <summary>
        /// Kept so that repeated menu use reuses one settings window instead of opening another.
        /// </summary>
        private FormSetting? frmSet = null;   // 設定フォーム
        private AboutBox? frmAbout = null;    // バージョン情報フォーム

        /// <summary>
        /// チェックスレッド本体
        /// </summary>
        private void RssCheckThread()
        {
            // Each pass of the outer loop fetches every enabled feed in rssItems order, shows and
            // records unseen articles, then idles for checkMin minutes or until a refresh request.
            // An exception ends the pass early, and the loop then starts a new pass.
            int k;
            bool flg;
            // Scratch buffer that RssCheckItem refills for each feed. After a fetch, every row
            // past the last article is null, and that null ends the article loop below.
            string[,] workItems = new string[itemMax, 3];
            FrmRefDelegate FrmRefreshDelegate = new(FrmRefresh);   // FormMain::FrmRefreshDelegateをmain()から使用する宣言

            // 起動直後のスリープ
            if (startupSleepFlg)
            {
                // Runs once per thread start, before any fetch.
                Thread.Sleep(startupSleepTime * 1000);
            }

            while (true)
            {
                // Cleared at the start of each cycle, so the warning icon set below reflects only
                // this cycle's failures.
                errorMessage = "";
                try
                {
                    for (k = 0; k < itemMax; k++)
                    {
                        // A right-click or a closed balloon abandons the remaining feeds for this
                        // cycle.
                        if (skipRefAndViewFlg) break;

                        // Becomes true once the first article of this feed is recorded. It is
                        // passed to ShowRssMessage, so the feed-label blink precedes only the
                        // first new article of each feed, and it also decides whether saveItems is
                        // replaced afterwards.
                        flg = false;
                        // A row without a URL marks the end of the configured feeds.
                        if (rssItems[k, 1] == null) break;
                        if (!rssItemsCheck[k]) continue;

                        // On failure RssCheckItem leaves every row null, so nothing is shown and
                        // saveItems keeps its old contents. The exception is a first cycle with
                        // startupRssCheckFlg off, where the silent branch copies the null rows
                        // into saveItems.
                        RssCheckItem(k, workItems);

                        int n;
                        // Counts the articles displayed for this feed in this cycle, for
                        // comparison with startupCnt.
                        int drawItemCnt = 0;
                        for (n = 0; n < itemMax; n++)
                        {
                            // Example with startupRssCheckFlg on and startupCnt 1: the first
                            // unseen article is shown, drawItemCnt becomes 1, and every later row
                            // is copied into saveItems without display. With startupRssCheckFlg
                            // off, the first cycle shows nothing at all.
                            if ((firstViewFlg && startupRssCheckFlg == true && drawItemCnt >= startupCnt) || (firstViewFlg && startupRssCheckFlg == false))
                            {
                                // 初回で速報チェック済件数より先頭から題数を越えたら記事メモリー(saveItems)に記録のみ行い画面表示(paintMessage)しない
                                saveItems[k, n, 0] = workItems[n, 0];
                                saveItems[k, n, 1] = workItems[n, 1];
                                saveItems[k, n, 2] = workItems[n, 2];
                                continue;
                            }

                            // newFlg ends true when the URL is already present in this feed's
                            // saveItems row, which means the article was seen before.
                            bool newFlg = false;
                            int i;
                            // Linear search over every remembered slot. A null URL can match a
                            // null slot, but the next check ends the loop for that row anyway.
                            for (i = 0; i < rssItemsMax; i++)
                            {
                                if (workItems[n, 1] == saveItems[k, i, 1])
                                {
                                    newFlg = true;
                                    break;
                                }
                            }
                            if (workItems[n, 1] == null) break;   // 読み込んだ件数を下回ったら終了

                            bool todayFlg;
                            // The date column has the form yyyy/MM/dd  HH:mm built by
                            // RssCheckItem, so characters 0-3, 5-6 and 8-9 give the date. An
                            // article with no date never counts as today's.
                            if (todayOnlyFlg == true)
                            {
                                todayFlg = false;
                                string todaystr = DateTime.Today.ToString("yyyy/MM/dd");
                                string rssdate = workItems[n, 2] == null ? null : string.Format("{0}/{1:00}/{2:00}", workItems[n, 2].Substring(0, 4), workItems[n, 2].Substring(5, 2), workItems[n, 2].Substring(8, 2));
                                if (todaystr.Equals(rssdate)) todayFlg = true;
                            }
                            else
                            {
                                todayFlg = true;
                            }

                            // Only unseen articles that pass the date filter go on. Seen articles
                            // are left for the saveItems refresh below.
                            if (newFlg == false & todayFlg)
                            {
                                // The pattern is matched before its emptiness is tested. An empty
                                // pattern matches every title, so the Trim check is what lets
                                // titles through when no filter is set.
                                if (Regex.IsMatch(workItems[n, 0], regularExpression) && regularExpression.Trim() != "")
                                {
                                    // 表示抑止正規表現文字列に一致したときは表示しない
                                }
                                else
                                {
                                    if (skipViewFlg == false)
                                    {
                                        // Blocks this thread for the whole display, including any
                                        // blink and viewSec seconds, so later articles wait their
                                        // turn.
                                        ShowRssMessage(rssItems[k, 0], workItems[n, 0], workItems[n, 1], workItems[n, 2], flg, FrmRefreshDelegate);
                                        drawItemCnt++;
                                    }
                                    else
                                    {
                                        // Cleared here, so exactly one article is skipped per
                                        // request.
                                        skipViewFlg = false;
                                    }

                                    // 記事履歴を1行ずつ後ろへずらす
                                    for (i = 99; i > 0; i--)
                                    {
                                        // Copies all five columns of row i-1 into row i, walking
                                        // from the bottom so that no row is overwritten before it
                                        // moves. The old contents of the last row are discarded.
                                        for (int j = 0; j < 5; j++)
                                        {
                                            historyItem[i, j] = historyItem[i - 1, j];
                                        }
                                    }
                                    // 先頭に記事内容を格納
                                    historyItem[0, 0] = workItems[n, 0];
                                    historyItem[0, 1] = workItems[n, 1];
                                    historyItem[0, 2] = workItems[n, 2];
                                    DateTime dt = DateTime.Now;
                                    // Local time the article was noticed, for example 2024/01/05
                                    // 07:30:09, with two spaces between date and time like the
                                    // publish column.
                                    historyItem[0, 3] = string.Format("{0}/{1:00}/{2:00}  {3:00}:{4:00}:{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
                                    historyItem[0, 4] = rssItems[k, 0]; //同一記事参照時のRSS名称
                                    flg = true;
                                }
                            }
                        }

                        // Hides the window after this feed's articles have been shown.
                        paintMessage = null;
                        Invoke(FrmRefreshDelegate);
                        if (flg)  // 新着記事があったら記事メモリーを更新する
                        {
                            // Replaces the whole remembered list with the fresh fetch, trailing
                            // nulls included. An article that drops out of the feed is forgotten
                            // and counts as unseen if it comes back later.
                            for (int i = 0; i < itemMax; i++)
                            {
                                //常駐件数と同じ件数分を記事メモリーに格納
                                saveItems[k, i, 0] = workItems[i, 0];
                                saveItems[k, i, 1] = workItems[i, 1];
                                saveItems[k, i, 2] = workItems[i, 2];
                            }
                        }
                    }
                    // Any feed failure in this cycle leaves the warning icon in place through the
                    // idle period.
                    if (errorMessage != "")
                    {
                        fm.Invoke((MethodInvoker)(() => fm.notifyIcon1.Icon = warningIcon));
                    }
                    paintMessage = null;
                    Invoke(FrmRefreshDelegate);

                    // Start of the idle period. The next cycle begins checkMin minutes after this
                    // point unless a refresh is requested.
                    DateTime OldDt = DateTime.Now;
                    string[,]? histItemTemp = null;
                    if (repeatDisplayFlg)
                    {
                        // Works on a copy, so sorting for replay does not reorder the real
                        // history.
                        histItemTemp = new string[historyItem.GetLength(0), historyItem.GetLength(1)];
                        Array.Copy(historyItem, histItemTemp, historyItem.Length);
                        // 取得した記事の公開時刻の降順に並び替え
                        for (int z = 0; z < histItemTemp.GetLength(0) - 1; z++)
                        {
                            // Exchange sort on the publish column in descending order. The first
                            // row without a publish time stops the scan, so rows after it keep
                            // their order.
                            if (histItemTemp[z, 2] == null) break;
                            for (int x = z + 1; x < histItemTemp.GetLength(0); x++)
                            {
                                if (histItemTemp[x, 2] == null) break;
                                // Strips separators so times compare as numbers. For example,
                                // 2024/01/05  07:30 becomes 202401050730.
                                ulong tempUl1 = Convert.ToUInt64(histItemTemp[z, 2].Replace(" ", "").Replace("/", "").Replace(":", ""));
                                ulong tempUl2 = Convert.ToUInt64(histItemTemp[x, 2].Replace(" ", "").Replace("/", "").Replace(":", ""));
                                if (tempUl1 < tempUl2)
                                {
                                    // 降順になるように要素を先頭方向に入れ替える
                                    for (int y = 0; y < 5; y++)
                                    {
                                        string tempStr = histItemTemp[z, y];
                                        histItemTemp[z, y] = histItemTemp[x, y];
                                        histItemTemp[x, y] = tempStr;
                                    }
                                }
                            }
                        }
                    }
                    int repeatIdx = 0;
                    while (true)
                    {
                        // Elapsed time is measured before the sleep, so a cycle can start up to
                        // one iteration later than checkMin.
                        TimeSpan ts = DateTime.Now - OldDt;
                        Thread.Sleep(100);
                        Application.DoEvents();
                        if (ts.TotalMinutes >= checkMin)
                        {
                            break;  // 指定時間が経過したらループを抜ける
                        }
                        if (refreshNowFlg)
                        {
                            refreshNowFlg = false;
                            break;  // 使用者に「更新チェック」を選択されたらループを抜ける
                        }

                        // Each iteration shows one history entry for about viewSec seconds. During
                        // replay the refresh and timeout checks therefore run only between
                        // entries, not every 100 ms.
                        if (repeatDisplayFlg)
                        {
                            // Empty history rows are skipped, but they still advance the index.
                            if (histItemTemp[repeatIdx, 0] != null)
                            {
                                // 過去の履歴再表示
                                ShowRssMessage(histItemTemp[repeatIdx, 4], histItemTemp[repeatIdx, 0], histItemTemp[repeatIdx, 1], histItemTemp[repeatIdx, 2], true, FrmRefreshDelegate);
                            }
                            // The index runs from 0 to one less than the smaller of
                            // repeatDisplayCnt and historyItemsMax, then wraps. With
                            // repeatDisplayCnt 20 it shows rows 0 to 19 and starts again at 0.
                            repeatIdx++;
                            if ((repeatIdx < repeatDisplayCnt) && (repeatIdx < historyItemsMax)) continue;
                            else repeatIdx = 0;
                        }
                    }
                    // Reached only when the cycle completes. An exception skips this line, so the
                    // first-cycle rules apply again.
                    firstViewFlg = false;
                }
                catch (System.Exception)
                {
                    // Hides the window after a failure. Any exception from hiding is ignored, so
                    // the outer loop keeps running.
                    try
                    {
                        paintMessage = null;
                        Invoke(FrmRefreshDelegate);
                    }
                    catch
                    {
                        //DO_NOTHING
                    }
                }
                // Clears a skip request once per cycle, whether the cycle finished or failed.
                skipRefAndViewFlg = false;
            }
        }

        /// <summary>
        /// コマンドライン引数用に文字列を引用符で囲む
        /// </summary>
        /// <param name="value">引数の文字列</param>
        private static string QuoteArgument(string value)
        {
            // A null value becomes an empty quoted argument.
            if (value == null) return "\"\"";
            // Backslashes before a quote are doubled and the quote itself is escaped. For example,
            // a"b becomes a\"b, and x\"y becomes x\\\"y.
            string escaped = Regex.Replace(value, @"(\\*)""", "$1$1\\\"");
            // Trailing backslashes are doubled because a closing quote follows them. For example,
            // C:\dir\ ends up as "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        /// <summary>
        /// 速報表示処理
        /// </summary>
        /// <param name="title">RSS見出し名称</param>
        /// <param name="message">記事タイトル</param>
        /// <param name="url">記事URL</param>
        private void ShowRssMessage(string title, string message, string url, string datetime, bool showTitle, FrmRefDelegate refDlg)
        {
            // 速報音を鳴らす
            PlaySound(soundFile, 0, SND_ASYNC);

            // 速報内容を配置する
            if (scrollFlg == true)
            {
                // In scroll mode the feed label and the title travel as one line, for example
                // RSS速報 [News]  headline, and there is no blink. This method runs on the worker
                // thread and blocks it until the display ends.
                paintMessage = rssTitle.Replace("$T", title);
                paintMessage = paintMessage + "  " + message;
            }
            else
            {
                // showTitle is false only for the first new article of a feed in a cycle, so the
                // feed label blinks once per feed. Replays pass true and skip the blink.
                if (showTitle == false)
                {
                    paintMessage = " ";
                    if (viewMsgType == 1)   // 1:画面のみ　2:通知領域のみ
                    {
                        // Blinks the feed label four times, 400 ms on and 300 ms off (2.8 s in
                        // all), followed by the 700 ms pause below. With a blank template the loop
                        // does nothing, but the pause still happens.
                        for (int k = 0; k < 4; k++)
                        {
                            if (rssTitle.Trim() != "")
                            {
                                paintMessage = rssTitle.Replace("$T", title);
                                Invoke(refDlg);
                                Thread.Sleep(400);
                                // A click that clears paintMessage during the blink ends it at
                                // once.
                                if (paintMessage == null)
                                {
                                    Application.DoEvents();     //	スリープが処理できるように処理を渡す
                                    break;
                                }
                                paintMessage = " ";
                                Invoke(refDlg);
                                Thread.Sleep(300);
                            }
                        }
                        Thread.Sleep(700);
                    }
                }
                // In static mode the article title replaces the label after any blink.
                paintMessage = message;
            }
            // Assigned only at this point, so until the title appears viewRssUri still holds the
            // previous article's URL.
            viewRssUri = url;

            // 外部アプリケーションを呼び出す
            if (aplFlg == true)
            {
                try
                {
                    ProcessStartInfo ps = new ProcessStartInfo();
                    ps.FileName = aplFile;
                    // Each placeholder becomes one quoted argument. For example, the template $U
                    // $M with the title Big news yields the quoted URL followed by "Big news".
                    string arg = aplArg.Replace("$M", QuoteArgument(message));
                    arg = arg.Replace("$U", QuoteArgument(url));
                    arg = arg.Replace("$T", QuoteArgument(datetime));
                    ps.Arguments = arg;
                    if (aplHideFlg == true)
                    {
                        ps.WindowStyle = ProcessWindowStyle.Hidden;
                        ps.CreateNoWindow = true;
                    }
                    Process.Start(ps);
                }
                catch (System.Exception es)
                {
                    MessageBox.Show("外部アプリケーションの呼び出しに失敗しました。\n設定-表示の[アプリケーションのファイル名]に誤りがあります。\n外部アプリケーションの呼び出しをOFFにします。\n\n" + es.Message, "RSS速報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Turns the call off for the rest of the session so the message does not
                    // repeat for every article. The changed setting is saved on exit.
                    aplFlg = false;
                    aplHideFlg = true;
                }
            }

            // 指定秒数だけ速報を表示する
            switch (viewMsgType)
            {
                case 2:
                    // In balloon mode the feed label becomes the balloon heading and paintMessage
                    // the body. In scroll mode the body already contains the label as well.
                    fm.Invoke((MethodInvoker)(() => fm.notifyIcon1.ShowBalloonTip(viewSec, rssTitle.Replace("$T", title), paintMessage, ToolTipIcon.Info)));
                    break;
                default:
                    Invoke(refDlg);   //	速報を画面に反映させるため、FrmRefreshを呼び出す 
                    break;
            }
            // Waits in one-second steps so that a cleared paintMessage ends the display within a
            // second. With viewSec 10 the wait is at most about 10 s.
            for (int k = 1; k <= viewSec; k++)
            {
                if (paintMessage == null) break;   //	ダブルクリックされたら、待たない (= 速報を消す)
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// RSSの取得を行い、画面に表示する
        /// </summary>
        /// <param name="idx">RSSの項目を格納した配列のインデックス</param>
        /// <param name="workItems">表示するsaveItemsを格納するString配列</param>
        public static void RssCheckItem(int idx, string[,] workItems)
        {
            // Fetches the feed at rssItems[idx, 1] into workItems as title, URL and publish time
            // per row, trying up to three loading paths. On any failure it sets the warning state
            // and nulls every row. flgRdf true means item elements (rdf:RDF or rss root) and false
            // means Atom entry elements. The fallback paths reuse flgRdf without looking at the
            // root again.
            bool flgRdf = true;
            try
            {
                fm.Invoke((MethodInvoker)(() => fm.notifyIcon1.Icon = accessIcon));   // アクセス中アイコンに変更

                string date;
                XmlDocument xmldoc = new XmlDocument();
                // Credentials are attached only when both the user name and the password are
                // non-empty.
                string user = rssItems[idx, 2];
                string passwd = rssItems[idx, 3];
                XmlElement root;
                XmlNodeList items;
                try
                {
                    // 自己署名の証明書を不問とする
                    ServicePointManager.ServerCertificateValidationCallback =
                        new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);

                    // XmlResolverを作成
                    XmlUrlResolver resolver = new XmlUrlResolver();

                    if (user != "" && user != null && passwd != "" && passwd != null)
                    {
                        // 認証情報を設定
                        resolver.Credentials = new NetworkCredential(user, passwd);

                        // XmlDocumentに設定
                        xmldoc.XmlResolver = resolver;
                    }

                    // XMLファイルをロードする
                    xmldoc = Common.XmlOrGZipLoad(xmldoc, rssItems[idx, 1]);
                    root = xmldoc.DocumentElement;

                    // The root element name picks the format: rdf:RDF and rss read item elements,
                    // feed reads entry elements, and any other name makes this path fail and fall
                    // through to the next.
                    switch (root.Name)
                    {
                        case "rdf:RDF":
                        case "rss":
                            flgRdf = true;
                            break;
                        case "feed":
                            flgRdf = false;
                            break;
                        default:
                            throw new System.Exception("不正なフィード形式です。");
                    }

                    // 各記事ごとの内容を取得する
                    if (flgRdf)
                    {
                        items = root.GetElementsByTagName("item");
                    }
                    else
                    {
                        items = root.GetElementsByTagName("entry");
                    }
                }
                catch (System.Exception)
                {
                    try
                    {
                        // ファイルをオープン
                        HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(rssItems[idx, 1]);
                        // Second path: requests the URL with POST and parses the response stream
                        // directly. DTDs are parsed, but with no resolver, so external references
                        // are not fetched.
                        myRequest.Method = "POST";
                        myRequest.ContentType = "text/xml";

                        // 読み込みストリームを取得する
                        using Stream stream = myRequest.GetResponse().GetResponseStream();
                        XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                        xmldoc.Load(XmlReader.Create(stream, readerSettings));
                        root = xmldoc.DocumentElement;

                        // 各記事ごとの内容を取得する
                        if (flgRdf)
                        {
                            items = root.GetElementsByTagName("item");
                        }
                        else
                        {
                            items = root.GetElementsByTagName("entry");
                        }

                        // An empty result counts as a failure here, so the third path still gets a
                        // chance.
                        if (items.Count == 0)
                        {
                            throw new System.Exception("<item>または<entry>タグが存在しません");
                        }
                    }
                    catch (System.Exception)
                    {
                        // Third path loads through the same helper again. An exception here
                        // reaches the outer catch and marks the feed as failed.
                        xmldoc = Common.XmlOrGZipLoad(xmldoc, rssItems[idx, 1]);
                        root = xmldoc.DocumentElement;
                        // 各記事ごとの内容を取得する
                        if (flgRdf)
                        {
                            items = root.GetElementsByTagName("item");
                        }
                        else
                        {
                            items = root.GetElementsByTagName("entry");
                        }
                    }
                }

                // 順番に記事内容をセットする
                for (int i = 0; i < items.Count; i++)
                {
                    // Articles beyond itemMax are ignored.
                    if (i >= itemMax) break;
                    // The URL starts empty rather than null, so the link case below can tell
                    // whether a URL has already been found.
                    workItems[i, 1] = "";
                    if (flgRdf)
                    {
                        // RSS 1.0 items carry their URL in rdf:about. When that attribute is
                        // present it wins over any link element.
                        for (int j = 0; j < items.Item(i)!.Attributes!.Count; j++)
                        {
                            if (items.Item(i)!.Attributes![j].Name.Equals("rdf:about"))
                            {
                                workItems[i, 1] = items.Item(i)!.Attributes![j].InnerText;
                            }
                        }
                    }
                    // The date column is reset for each item, so a missing date stays null instead
                    // of inheriting a value from the earlier fetch.
                    date = null;
                    workItems[i, 2] = null;
                    for (int j = 0; j < items.Item(i)!.ChildNodes.Count; j++)
                    {
                        XmlNode pnode = items.Item(i)!.ChildNodes.Item(j);
                        switch (pnode.Name)
                        {
                            case "title":
                                // An empty title element gives (no title) instead of null.
                                if (pnode.ChildNodes.Count != 0)
                                {
                                    workItems[i, 0] = pnode.FirstChild.Value;
                                }
                                else
                                {
                                    workItems[i, 0] = "(no title)";
                                }
                                break;

                            case "link":
                                // Only the first link that produced a URL is kept.
                                if (workItems[i, 1].Equals("") == false) break;
                                if (flgRdf == true)
                                { // /rss/channel/item ノードのとき
                                    if (pnode.FirstChild != null)
                                    {
                                        workItems[i, 1] = pnode.FirstChild.Value;
                                    }
                                    else
                                    {
                                        workItems[i, 1] = "";
                                    }
                                }
                                else
                                { // /feed/entry/link ノードのとき
                                    // Atom links carry the URL in href. A link without href leaves
                                    // the URL empty, so a later link can still supply it.
                                    workItems[i, 1] = "";
                                    for (int p = 0; p < pnode.Attributes.Count; p++)
                                    {
                                        if (pnode.Attributes[p].Name.Equals("href"))
                                        {
                                            workItems[i, 1] = pnode.Attributes[p].Value;
                                            break;
                                        }
                                    }
                                }
                                break;

                            case "dc:date":
                                if (pnode.FirstChild == null)
                                {
                                    workItems[i, 2] = null;
                                    break;
                                }
                                date = pnode.FirstChild.Value;
                                // Fixed-position parsing: a 25-character value such as
                                // 2024-01-05T07:30:00+09:00 gives 2024/01/05  07:30, and the
                                // offset is dropped without conversion.
                                if (date.Length == 25)
                                {
                                    date = string.Format("{0}/{1:00}/{2:00}  {3:00}:{4:00}", date.Substring(0, 4), date.Substring(5, 2), date.Substring(8, 2), date.Substring(11, 2), date.Substring(14, 2));
                                }
                                else
                                {
                                    // A 26-character value takes the hour from index 13 and the
                                    // minute from index 16. Any other length leaves the date null.
                                    if (date.Length == 26)
                                    {
                                        date = string.Format("{0}/{1:00}/{2:00}  {3:00}:{4:00}", date.Substring(0, 4), date.Substring(5, 2), date.Substring(8, 2), date.Substring(13, 2), date.Substring(16, 2));
                                    }
                                    else
                                    {
                                        date = null;
                                    }
                                }
                                workItems[i, 2] = date;
                                break;

                            case "pubDate":
                                if (pnode.FirstChild == null)
                                {
                                    workItems[i, 2] = null;
                                    break;
                                }
                                date = pnode.FirstChild.Value;
                                DateTime dt;
                                // pubDate text is parsed with DateTime.TryParse and reformatted to
                                // the same yyyy/MM/dd  HH:mm shape. Text that does not parse gives
                                // null.
                                if (DateTime.TryParse(date, out dt) == false)
                                {
                                    workItems[i, 2] = null;
                                    break;
                                }
                                workItems[i, 2] = string.Format("{0}/{1:00}/{2:00}  {3:00}:{4:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
                                break;

                            case "published":
                            case "updated":
                                if (pnode.FirstChild != null)   // データなしの場合はnull
                                {
                                    // published fills the date only if none is set yet, while
                                    // updated always overwrites. An entry with a parsable updated
                                    // time therefore keeps that time, whichever element comes
                                    // first.
                                    if ((pnode.Name == "published" && workItems[i, 2] == null) || (pnode.Name == "updated"))
                                    {
                                        date = pnode.FirstChild.Value;
                                        // Indices 0, 5, 8, 11 and 14 are read at every accepted
                                        // length. For example, 2024-01-05T07:30:00Z (20
                                        // characters) gives 2024/01/05  07:30.
                                        if (date.Length == 20 || date.Length == 23 || date.Length == 25 || date.Length == 28) // 文字数で判定 '2021-06-07T03:12:03GMT+09:00' : 25,'2021-08-13T08:11:50+09:00' : 25,'2022-09-27T10:11:17.482342778+09:00':28
                                        {
                                            date = string.Format("{0}/{1:00}/{2:00}  {3:00}:{4:00}", date.Substring(0, 4), date.Substring(5, 2), date.Substring(8, 2), date.Substring(11, 2), date.Substring(14, 2));
                                        }
                                        else
                                        {
                                            date = null;
                                        }
                                        workItems[i, 2] = date;
                                    }
                                }
                                else
                                {
                                    workItems[i, 2] = null;
                                }
                                break;
                        }
                    }
                }

                // 記事数が足りないときはnullを格納する
                for (int i = items.Count; i < itemMax; i++)
                {
                    // Clears rows left over from the previous feed, so the caller's null checks
                    // find the end of this list.
                    workItems[i, 0] = null;
                    workItems[i, 1] = null;
                    workItems[i, 2] = null;
                }

                fm.Invoke((MethodInvoker)(() => fm.notifyIcon1.Icon = normalIcon));   // 通常アイコンに戻す
            }
            catch (System.Exception es)
            {
                fm.Invoke((MethodInvoker)(() => fm.notifyIcon1.Icon = warningIcon));  // 異常アイコンに変更
                // Overwrites any earlier feed's message, so the tray shows only the last failure
                // of the cycle.
                errorMessage = "RSS/Atomの読み込み処理に失敗しました。\n(" + rssItems[idx, 1] + ")\n\n" + es.Message;
                // Cleared so that a click in the failure state opens nothing, since IsWebUrl
                // rejects an empty string.
                viewRssUri = "";
                // 速報表示
                if (ErrorShowFlg)
                {
                    // Shown only when ErrorShowFlg is set. The message stays in errorMessage for a
                    // later left click on the tray icon.
                    fm.Invoke((MethodInvoker)(() => fm.notifyIcon1.ShowBalloonTip(1000, "RSS速報", errorMessage, ToolTipIcon.Warning)));
                }

                // 記事数が足りないときはnullを格納する
                for (int i = 0; i < itemMax; i++)
                {
                    workItems[i, 0] = null;
                    workItems[i, 1] = null;
                    workItems[i, 2] = null;
                }
            }
        }

        /// <summary>
        /// 自己署名した証明書に対応
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        public static bool OnRemoteCertificateValidationCallback(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }

        /// <summary>
        /// 画面表示処理
        /// </summary>
        private void FrmRefresh()
        {
            // Runs on the UI thread. The worker calls it through Invoke, and the click handler
            // calls it directly. A null message hides the window.
            if (paintMessage == null)
            {
                this.Visible = false;
            }
            else
            {
                if (scrollFlg)
                {
                    // スクロール表示
                    this.Visible = false;
                    this.Refresh();
                    Application.DoEvents();

                    // ディスプレイの全幅を取得
                    int scWidth = 0;
                    // Total width of all monitors side by side. For example, two 1920-pixel
                    // screens give 3840, and the text starts that far to the right.
                    foreach (Screen screen in Screen.AllScreens)
                    {
                        scWidth = scWidth + screen.Bounds.Width;
                    }

                    // Parks the window far to the left before it is shown. The loop below then
                    // jumps it to the right edge and moves it leftwards.
                    this.Left = -scWidth;                           // 画面下の速報文字の開始位置を設定
                    this.Visible = true;

                    int speed;                                      // 画面下の速報文字の移動速度
                    int curSpeed;
                    // Step and delay come from scrollSpeed: the step is the tens digit plus one
                    // pixels, and the delay is 10 minus the ones digit in milliseconds. So 30
                    // gives 4 px every 10 ms, and 35 gives 4 px every 5 ms.
                    speed = 10 - (scrollSpeed % 10);
                    curSpeed = scrollSpeed / 10 + 1;
                    // Stops once the text, measured by labelDummy, plus 100 pixels has passed the
                    // left edge. This loop runs on the UI thread, so the worker's Invoke waits
                    // until the scroll finishes.
                    for (int j = scWidth; j > -(labelDummy.Width + 100); j = j - curSpeed)
                    {
                        this.Left = j;
                        Thread.Sleep(speed);
                        Application.DoEvents();
                        if (fm.notifyIcon1.Visible == false) return;    // 画面下の記事の移動のスリープ中に終了を選択された場合終了
                    }
                }
                else
                {
                    // 静止表示
                    if (this.Left < 0)
                    {
                        // Static mode brings a window sitting left of the screen, for example
                        // after a scroll, back to x 0.
                        this.Left = 0;
                    }
                    this.Visible = true;
                    this.Refresh();
                }
            }

            // ツールチップの設定
            toolTip1.SetToolTip(this, paintMessage + "\n" + viewRssUri);

            // 取得記事履歴一覧
            if (frmList != null && frmList.IsDisposed == false && frmList.treeView1.Nodes[0].IsSelected == true)
            {
                // Refreshes the list window's history view when that window is open and its first
                // tree node is selected, so new articles appear there at once.
                frmList.viewHistoryList();
            }
        }

        /// <summary>
        /// メインウィンドウの初期化
        /// </summary>
        public FormMain()
        {
            // Must run first, because the handlers wired here and the icon loads below depend on
            // the created components.
            InitializeComponent();
            // Each icon is loaded from an embedded resource resolved against this type, so the
            // .ico files must be embedded in the assembly.
            normalIcon = new Icon(GetType(), "normal.ico");
            accessIcon = new Icon(GetType(), "access.ico");
            warningIcon = new Icon(GetType(), "warning.ico");
            pauseIcon = new Icon(GetType(), "pause.ico");
        }

        private void FormMain_Click(object sender, EventArgs e)
        {
            switch (mouseBtn)
            {
                case MouseButtons.Left:
                    // A press that moved the window is not treated as a request to open the
                    // article.
                    if (mouseIsDrag == true) break;
                    // Webブラウザを開く
                    this.openWebBrowser(viewRssUri);
                    this.Visible = false;
                    break;

                case MouseButtons.Right:
                    // 記事更新、記事未表示を次のスレッドループ時とする
                    skipRefAndViewFlg = true;
                    // Clearing the text also ends ShowRssMessage's wait loop within about a
                    // second.
                    paintMessage = null;
                    FrmRefresh();
                    break;
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved whenever the form closes, including through the exit menu.
            WriteParameter();
        }

        /// <summary>
        /// フォームのロードイベントハンドラ
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // 通知アイコン用の[通常][異常][処理中]アイコン画像
            fm.notifyIcon1.Icon = normalIcon;

            // 記事メモリー(saveItems)全体の初期化
            rssItems = new string[rssItemsMax, 4];
            // The shared arrays are allocated here, before ReadParameter fills rssItems and before
            // the worker starts reading them.
            rssItemsCheck = new bool[rssItemsMax];
            saveItems = new string[rssItemsMax, itemMax, 3];
            historyItem = new string[historyItemsMax, 5];

            // フォームを通常状態に初期化する（字幕の座標を読み込む前に）
            this.WindowState = FormWindowState.Normal;

            // 各種ファイルの読み込み
            ReadParameter();
            Application.DoEvents();

            //チェックスレッド起動
            chThread = new Thread(RssCheckThread);
            // A background thread does not keep the process alive once the UI exits. The thread
            // also runs at the lowest priority.
            chThread.IsBackground = true;
            chThread.Priority = ThreadPriority.Lowest;
            chThread.Start();
        }


        /// <summary>
        /// 速報ウィンドウのマウスボタン押下処理
        /// </summary>
        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            // Remembered for FormMain_Click. The move counter restarts with each press.
            mouseBtn = e.Button;
            if (e.Button == MouseButtons.Left)
            {
                this.mouseDownPoint = new Point(e.X, e.Y);
                mouseIsDown = true;
            }
            moveCnt = 0;
        }

        /// <summary>
        /// 速報ウィンドウのマウスカーソル移動処理
        /// </summary>
        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseIsDown && e.Button == MouseButtons.Left)
            {
                moveCnt++;
                // Each move adds the cursor's offset from the press point, so the window follows
                // the cursor while the grab point stays fixed within it.
                if (moveCnt > 10)
                {
                    this.Top = this.Top + (e.Y - this.mouseDownPoint.Y);
                    this.Left = this.Left + (e.X - this.mouseDownPoint.X);
                    if (mouseIsDown)
                    {
                        // Uses the coordinate sum as a quick change test. For example, (10,5)
                        // followed by (12,5) gives 15 and then 17, so the gesture becomes a drag.
                        if (mousePointBk != e.X + e.Y)
                        {
                            mouseIsDrag = true;
                            this.Cursor = Cursors.NoMove2D;
                            // While dragging, red becomes the transparent color. The dark
                            // background, normally transparent, then shows the window's area.
                            this.TransparencyKey = Color.Red;
                        }
                        mousePointBk = e.X + e.Y;
                    }
                }
            }
            else
            {
                // Restores the hand cursor and background transparency whenever the left button is
                // not held.
                this.Cursor = Cursors.Hand;
                this.TransparencyKey = BackColor;
            }
        }

        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            mouseBtn = e.Button;
            if (e.Button == MouseButtons.Left)
            {
                mouseIsDown = false;
                mouseIsDrag = false;
            }
            moveCnt = 0;
        }

        /// <summary>
        /// メインウィンドウの描画
        /// </summary>
        private void FormMain_Paint(object sender, PaintEventArgs e)
        {
            // Draws paintMessage with an outline. labelDummy is hidden here and only measures the
            // text in the chosen font.
            Graphics g = e.Graphics;

            // メインウィンドウのフォントの初期化
            FontStyle fs = 0;
            if (fontBold) fs |= FontStyle.Bold;
            if (fontItalic) fs |= FontStyle.Italic;
            Font f = new Font(fontName, fontSize, fs);
            using Brush brsFont = new SolidBrush(fontColor);
            using Brush brsFuchi = new SolidBrush(fuchiColor);

            // 画面配置の準備
            labelDummy.Visible = false;
            labelDummy.Font = f;
            labelDummy.Text = paintMessage;
            float left;
            float top;
            // 画面左端の開始位置を設定
            if (labelDummy.Width * 1.1 > this.Width)
            {
                // Text wider than the window plus a 10% margin starts at the left edge.
                left = 0;
                top = 0;
            }
            else
            {
                if (scrollFlg == false)
                {
                    // Centres the text with a 10% margin. For example, a window 1920 wide and text
                    // 800 wide give left = (1920 - 880) / 2 = 520.
                    left = (this.Width - (labelDummy.Width * 1.1f)) / 2;
                }
                else
                {
                    left = 0;
                }
                top = 0;
            }

            //ウィンドウメインで画面幅・高さ調整
            float w, h;
            StringFormat sf;


            switch (ellipsisCharacterType)
            {
                case 2:
                    h = labelDummy.Height;
                    break;
                default:
                    // Three line heights leave room for wrapped text when no trimming is used.
                    h = labelDummy.Height * 3;
                    break;
            }
            // The width always follows the primary screen, whatever the text length.
            w = Screen.PrimaryScreen.Bounds.Width;   // プライマリモニタのフルスクリーンサイズ
            this.Width = (int)w; //表示速報内容により、縮小しない
            this.Height = (int)h;
            if (antiAliasFlg)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
            else
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            }


            // 省略記号はPathElipsesに対応
            sf = null;
            switch (ellipsisCharacterType)
            {
                case 2:
                    sf = new StringFormat();
                    sf.Trimming = StringTrimming.EllipsisPath;
                    break;
            }

            // 縁取りを描画する
            if (fuchiFlg)
            {
                // Draws the outline text shifted diagonally by 1 to fuchiSize*2-1 pixels in each
                // direction. With fuchiSize 2 the offsets run from 1 to 3, giving 9 pairs and 36
                // outline draws before the main text.
                for (float i = 1; i < fuchiSize * 2; i++)
                {
                    for (float j = 1; j < fuchiSize * 2; j++)
                    {
                        switch (ellipsisCharacterType)
                        {
                            case 2:
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left - i, top - j, w, h), sf);
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left - i, top + j, w, h), sf);
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left + i, top - j, w, h), sf);
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left + i, top + j, w, h), sf);
                                break;
                            default:
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left - i, top - j, w, h));
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left - i, top + j, w, h));
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left + i, top - j, w, h));
                                g.DrawString(paintMessage, f, brsFuchi, new RectangleF(left + i, top + j, w, h));
                                break;
                        }
                    }
                }
            }

            // 本体の速報メッセージを描画する
            switch (ellipsisCharacterType)
            {
                case 2:
                    // The main text is drawn last so it sits on top of the outline.
                    g.DrawString(paintMessage, f, brsFont, new RectangleF(left, top, w, h), sf);
                    break;
                default:
                    g.DrawString(paintMessage, f, brsFont, new RectangleF(left, top, w, h));
                    break;
            }
            // sf exists only for ellipsis type 2.
            sf?.Dispose();
        }



        /// <summary>
        /// 記事一覧の表示
        /// </summary>
        private void 簡易ブラウザBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates the list window only when none is open. An open window is left as it is.
                if (frmList == null || frmList.IsDisposed)
                {
                    frmList = new FormList(this);
                    frmList.Show();
                    frmList.Activate();
                }
            }
            catch (System.Exception es)
            {
                MessageBox.Show("記事一覧の表示に失敗しました。\n\n" + es.Message, "RSS速報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 更新チェック
        /// </summary>
        private void 更新チェックRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Picked up by the worker's idle loop at its next poll.
            refreshNowFlg = true;
        }

        /// <summary>
        /// 一時停止
        /// </summary>
        private void 一時停止PToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 設定
        /// </summary>
        private void 設定SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses one settings window. ShowDialog blocks the UI until that window closes.
            if (frmSet == null || frmSet.IsDisposed)
            {
                frmSet = new FormSetting();
            }
            if (frmSet.Visible)
            {
                frmSet.Activate();
            }
            else
            {
                frmSet.ShowDialog();    // モーダルで表示することで、表示乗っ取り実行中にエラーを出さない
            }
        }

        /// <summary>
        /// ヘルプ
        /// </summary>
        private void ヘルプHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help page through the shell's default handler.
            Process.Start(new ProcessStartInfo()
            {
                UseShellExecute = true
    , FileName = "https://www.lormeria.example/help/rssnews/"
            });
        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        private void バージョン情報AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (frmAbout == null || frmAbout.IsDisposed)
            {
                frmAbout = new AboutBox();
                frmAbout.Show();
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hiding the tray icon first is also the signal that FrmRefresh's scroll loop checks
            // in order to stop.
            fm.notifyIcon1.Visible = false;
            if (chThread.IsAlive) chThread.Abort();
            this.Close();
            Application.Exit();
        }

        /// <summary>
        /// 16進数の入力文字を数値に変換
        /// </summary>
        private int hexToInt(string strIn)
        {
            // Builds the value digit by digit, shifting each digit left by 4 bits per remaining
            // position. For example, 1F gives (1 << 4) + 15 = 31. Characters other than 0-9 and
            // A-F make Convert.ToInt32 throw.
            int i, n, digit;
            n = 0;
            strIn = strIn.ToUpper();
            int j = strIn.Length - 1;
            for (i = 0; i < strIn.Length; i++)
            {
                switch (strIn[i])
                {
                    case 'A':
                        digit = 0x0a;
                        break;
                    case 'B':
                        digit = 0x0b;
                        break;
                    case 'C':
                        digit = 0x0c;
                        break;
                    case 'D':
                        digit = 0x0d;
                        break;
                    case 'E':
                        digit = 0x0e;
                        break;
                    case 'F':
                        digit = 0x0f;
                        break;
                    default:
                        digit = Convert.ToInt32(strIn[i].ToString());
                        break;
                }
                digit = digit << (j * 4);
                j--;
                n = n + digit;
            }
            return n;
        }

        /// <summary>
        /// 設定リセット
        /// </summary>
        /// <returns></returns>
        private void setDefaultRssItems()
        {
            // Default list used when the settings file is missing or its feed list is reset: two
            // feeds, with only the first enabled.
            rssItems[0, 0] = "Yahoo!ニュース・トピックス - 主要";
            rssItems[0, 1] = "https://news.yahoo.co.jp/rss/topics/top-picks.xml";
            rssItems[0, 2] = "";
            rssItems[0, 3] = "";
            rssItemsCheck[0] = true;
            // RSS2
            rssItems[1, 0] = "LormeRia";
            rssItems[1, 1] = "https://www.lormeria.example/feed/";
            rssItems[1, 2] = "";
            rssItems[1, 3] = "";
            rssItemsCheck[1] = false;
        }

        /// <summary>
        /// 実行構成パラメーターの読み込みを行う
        /// </summary>
        private void ReadParameter()
        {
            // Reads each settings section from Program.settingFile in its own try block. A broken
            // section asks whether to reset it: Yes copies the file to a .backup file first, and
            // No ends the process.
            XmlDocument xmldoc = new XmlDocument();
            XmlElement root;
            string backupFile = Program.settingFile + ".backup";
            XmlNodeList items;
            XmlNode pNode;
            int n;

            try
            {
                xmldoc.Load(Program.settingFile);
            }
            catch (System.Exception)
            {
                // A file that exists but does not parse ends the program. A missing file means a
                // first start, which gets the default feeds, title and filter and keeps every
                // other field initializer.
                if (File.Exists(Program.settingFile))
                {
                    MessageBox.Show("設定ファイルの読み込みに失敗しました。\nRSS速報を起動し直してください。", "RSS速報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                    return;
                }
                else
                {
                    setDefaultRssItems();
                    rssTitle = defaultRssTitle;
                    regularExpression = defaultRegularExpression;
                    return;

                }
            }

            root = xmldoc.DocumentElement;
            try
            {
                // RSS,atomの一括読み込み
                items = root.GetElementsByTagName("items");
                #region 初期化
                // Every slot is cleared before parsing, and check defaults to true for feeds whose
                // element has no check attribute.
                for (int i = 0; i < rssItemsMax; i++)
                {
                    rssItems[i, 0] = null;
                    rssItems[i, 1] = null;
                    rssItems[i, 2] = null;
                    rssItems[i, 3] = null;
                    rssItemsCheck[i] = true;
                }
                // n counts rss elements across all items elements, so feeds are packed from row 0.
                // A feed beyond rssItemsMax overflows the array and is handled by the catch below.
                n = 0;
                #endregion
                for (int i = 0; i < items.Count; i++)
                {
                    for (int j = 0; j < items.Item(i)!.ChildNodes.Count; j++)
                    {
                        pNode = items.Item(i)!.ChildNodes.Item(j)!;
                        if (pNode.Name == "rss")
                        {
                            for (int k = 0; k < pNode.Attributes!.Count; k++)
                            {
                                switch (pNode.Attributes.Item(k)!.Name)
                                {
                                    case "title":
                                        rssItems[n, 0] = pNode.Attributes.Item(k)!.Value.Trim();
                                        break;
                                    case "uri":
                                        rssItems[n, 1] = pNode.Attributes.Item(k)!.Value;
                                        break;
                                    case "user":
                                        rssItems[n, 2] = pNode.Attributes.Item(k)!.Value;
                                        break;
                                    case "pass":
                                        // Stored passwords are decrypted with ClassEncrypt using
                                        // the key string rss, the same one WriteParameter passes
                                        // to EncryptString.
                                        rssItems[n, 3] = ClassEncrypt.DecryptString(pNode.Attributes.Item(k)!.Value, "rss");
                                        break;
                                    case "check":
                                        rssItemsCheck[n] = Convert.ToBoolean(pNode.Attributes.Item(k)!.Value);
                                        break;
                                }
                            }
                            n++;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                DialogResult result = MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" +
                    "<items>タグ内の設定に誤りがあります。\n" +
                    "RSS/Atom項目一覧の情報を初期化しRSS速報の起動を続行しますか？", "RSS速報", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result.Equals(DialogResult.Yes))
                {
                    // 設定ファイルの前に、バックアップファイルを作成する
                    if (File.Exists(Program.settingFile))
                    {
                        File.Copy(Program.settingFile, backupFile, true);
                    }
                    setDefaultRssItems();
                }
                else
                {
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                }
            }

            // 表示設定
            try
            {
                XmlNodeList items2;
                items2 = root.GetElementsByTagName("view");
                // A missing view element makes Item(0) null, and the attribute access then throws.
                // That case is handled like a malformed section.
                for (int i = 0; i < items2.Item(0)!.Attributes!.Count; i++)
                {
                    switch (items2.Item(0)!.Attributes!.Item(i)!.Name)
                    {
                        case "type":
                            viewMsgType = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "ellipsisCharacter":
                            ellipsisCharacterType = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "scroll":
                            scrollFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "scrollSpeed":
                            scrollSpeed = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
                DialogResult result = MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" +
                    "<viewType>タグ内の設定に誤りがあります。\n" +
                    "表示設定内容を初期化しRSS速報の起動を続行しますか？", "RSS速報", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result.Equals(DialogResult.Yes))
                {
                    // 設定ファイルの前に、バックアップファイルを作成する
                    if (File.Exists(Program.settingFile))
                    {
                        File.Copy(Program.settingFile, backupFile, true);
                    }
                    viewMsgType = 1;
                    ellipsisCharacterType = 1;
                    scrollFlg = false;
                    scrollSpeed = 30;
                }
                else
                {
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                }
            }
            // フォント設定
            try
            {
                XmlNodeList items2;
                items2 = root.GetElementsByTagName("font");
                for (int i = 0; i < items2.Item(0)!.Attributes!.Count; i++)
                {
                    switch (items2.Item(0)!.Attributes!.Item(i)!.Name)
                    {
                        case "name":
                            fontName = items2.Item(0)!.Attributes!.Item(i)!.Value;
                            break;
                        case "size":
                            fontSize = Convert.ToSingle(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "bold":
                            fontBold = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "italic":
                            fontItalic = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "color":
                            {
                                string tmpStr;
                                tmpStr = items2.Item(0)!.Attributes!.Item(i)!.Value;
                                fontColor = Color.FromName(tmpStr);
                                // Color.FromName gives ARGB 0 for unknown names, so such a value
                                // is read as eight hex digits AARRGGBB. For example, FF00FF00
                                // gives opaque green. This matches WriteParameter, which saves
                                // Color.Name, the hex ARGB form for unnamed colors.
                                if (fontColor.ToArgb() == 0)
                                {
                                    fontColor = Color.FromArgb(hexToInt(tmpStr.Substring(0, 2)), hexToInt(tmpStr.Substring(2, 2)), hexToInt(tmpStr.Substring(4, 2)), hexToInt(tmpStr.Substring(6, 2)));
                                }
                            }
                            break;
                        case "fuchiColor":
                            {
                                string tmpStr;
                                tmpStr = items2.Item(0)!.Attributes!.Item(i)!.Value;
                                fuchiColor = Color.FromName(tmpStr);
                                if (fuchiColor.ToArgb() == 0)
                                {
                                    fuchiColor = Color.FromArgb(hexToInt(tmpStr.Substring(0, 2)), hexToInt(tmpStr.Substring(2, 2)), hexToInt(tmpStr.Substring(4, 2)), hexToInt(tmpStr.Substring(6, 2)));
                                }
                            }
                            break;
                        case "fuchi":
                            fuchiFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "fuchiSize":
                            fuchiSize = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "antiAlia":
                            antiAliasFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
                DialogResult result = MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" +
                    "<font>タグ内の設定に誤りがあります。\n" +
                    "フォント設定内容を初期化しRSS速報の起動を続行しますか？", "RSS速報", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result.Equals(DialogResult.Yes))
                {
                    // 設定ファイルの前に、バックアップファイルを作成する
                    if (File.Exists(Program.settingFile))
                    {
                        File.Copy(Program.settingFile, backupFile, true);
                    }
                    fontName = "ＭＳ ゴシック";
                    fontSize = 20;
                    fontBold = false;
                    fontItalic = false;
                    fuchiFlg = true;
                    fuchiSize = 2;
                    antiAliasFlg = false;
                }
                else
                {
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                }
            }
            // 外部アプリケーション設定
            try
            {
                XmlNodeList items2;
                items2 = root.GetElementsByTagName("application");
                for (int i = 0; i < items2.Item(0)!.Attributes!.Count; i++)
                {
                    switch (items2.Item(0)!.Attributes!.Item(i)!.Name)
                    {
                        case "use":
                            aplFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "hide":
                            aplHideFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "file":
                            aplFile = items2.Item(0)!.Attributes!.Item(i)!.Value;
                            break;
                        case "argument":
                            aplArg = items2.Item(0)!.Attributes!.Item(i)!.Value;
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
                // 外部アプリケーションは使用しない
                aplFlg = false;
                aplHideFlg = true;
                aplFile = "";
                aplArg = "$M";
            }

            // チェック設定
            try
            {
                bool flgTitle = false;
                bool flgRegularExpression = false;
                XmlNodeList items2;
                items2 = root.GetElementsByTagName("check");
                for (int i = 0; i < items2.Item(0)!.Attributes!.Count; i++)
                {
                    switch (items2.Item(0)!.Attributes!.Item(i)!.Name)
                    {
                        case "minutes":
                            checkMin = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            // Values below 1 throw into the catch, which resets the whole check
                            // section.
                            if (checkMin < 1)
                            {
                                throw new System.Exception("<check>設定値に誤りがあります。");
                            }
                            break;
                        case "viewSecond":
                            viewSec = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            if (viewSec < 1)
                            {
                                throw new System.Exception("<check>設定値に誤りがあります。");
                            }
                            break;
                        case "startup":
                            startupRssCheckFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "startupCnt":
                            startupCnt = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "todayOnly":
                            todayOnlyFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "startupSleep":
                            startupSleepFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "startupSleepTime":
                            startupSleepTime = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "errorShow":
                            ErrorShowFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "soundFile":
                            soundFile = items2.Item(0)!.Attributes!.Item(i)!.Value;
                            break;
                        case "title":
                            rssTitle = items2.Item(0)!.Attributes!.Item(i)!.Value;
                            flgTitle = true;
                            break;
                        case "regularExpression":
                            regularExpression = items2.Item(0)!.Attributes!.Item(i)!.Value;
                            flgRegularExpression = true;
                            break;
                        case "repeatDisplay":
                            repeatDisplayFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "repeatDisplayCnt":
                            repeatDisplayCnt = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                    }
                }
                // The title template and the filter fall back to their defaults only when the
                // attributes are absent. An attribute present but empty keeps the empty value.
                if (flgTitle == false)
                {
                    rssTitle = defaultRssTitle;
                }
                if (flgRegularExpression == false)
                {
                    regularExpression = defaultRegularExpression;
                }
            }
            catch (System.Exception)
            {
                DialogResult result = MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" +
                    "<check>タグ内の設定に誤りがあります。\n" +
                    "速報チェック設定内容を初期化しRSS速報の起動を続行しますか？", "RSS速報", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result.Equals(DialogResult.Yes))
                {
                    // 設定ファイルの前に、バックアップファイルを作成する
                    if (File.Exists(Program.settingFile))
                    {
                        File.Copy(Program.settingFile, backupFile, true);
                    }
                    checkMin = 30;
                    viewSec = 10;
                    startupRssCheckFlg = true;
                    todayOnlyFlg = false;
                    startupSleepFlg = false;
                    startupCnt = 1;
                    startupSleepTime = 10;
                    ErrorShowFlg = true;
                    repeatDisplayFlg = false;
                    repeatDisplayCnt = 20;
                }
                else
                {
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                }
            }

            // 一覧画面設定
            try
            {
                XmlNodeList items2;
                items2 = root.GetElementsByTagName("formList");
                // This is the only section that tolerates a missing element. The list window
                // bounds then stay at zero.
                if (items2.Count > 0)
                {
                    for (int i = 0; i < items2.Item(0)!.Attributes!.Count; i++)
                    {
                        switch (items2.Item(0)!.Attributes!.Item(i)!.Name)
                        {
                            case "left":
                                fLstClass.left = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                                break;
                            case "top":
                                fLstClass.top = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                                break;
                            case "width":
                                fLstClass.width = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                                break;
                            case "height":
                                fLstClass.height = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                                break;
                            case "state":
                                fLstClass.state = items2.Item(0)!.Attributes!.Item(i)!.Value;
                                break;
                            case "splitX":
                                fLstClass.splitX = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                                break;
                            case "splitY":
                                fLstClass.splitY = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                                break;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                DialogResult result = MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" +
                    "<formList>タグ内の設定に誤りがあります。\n" +
                    "画面座標設定内容を初期化しRSS速報の起動を続行しますか？", "RSS速報", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result.Equals(DialogResult.Yes))
                {
                    // 設定ファイルの前に、バックアップファイルを作成する
                    if (File.Exists(Program.settingFile))
                    {
                        File.Copy(Program.settingFile, backupFile, true);
                    }
                    fLstClass.left = 0;
                    fLstClass.top = 0;
                    fLstClass.width = 0;
                    fLstClass.height = 0;
                    fLstClass.splitX = 0;
                    fLstClass.splitY = 0;
                    fLstClass.state = "";
                }
                else
                {
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                }
            }

            #region ウィンドウ座標
            try
            {
                XmlNodeList items2;
                items2 = root.GetElementsByTagName("ticker");
                for (int i = 0; i < items2.Item(0)!.Attributes!.Count; i++)
                {
                    switch (items2.Item(0)!.Attributes!.Item(i)!.Name)
                    {
                        case "top":
                            // Only the position is read. The saved width is not, because
                            // FormMain_Paint sets the width from the primary screen.
                            this.Top = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "left":
                            this.Left = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
                DialogResult result = MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" +
                    "<ticker>タグ内の設定に誤りがあります。\n" +
                    "字幕座標設定内容を初期化しRSS速報の起動を続行しますか？", "RSS速報", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result.Equals(DialogResult.Yes))
                {
                    // 設定ファイルの前に、バックアップファイルを作成する
                    if (File.Exists(Program.settingFile))
                    {
                        File.Copy(Program.settingFile, backupFile, true);
                    }
                    this.Top = 0;
                }
                else
                {
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                }
            }
            #endregion

            // ブラウザ設定
            try
            {
                XmlNodeList items2;
                items2 = root.GetElementsByTagName("browser");
                for (int i = 0; i < items2.Item(0)!.Attributes!.Count; i++)
                {
                    switch (items2.Item(0)!.Attributes!.Item(i)!.Name)
                    {
                        // Attribute names such as pain here and antiAlia in the font section are
                        // the file's keys and must match the ones WriteParameter writes.
                        case "pain":
                            numOfPane = Convert.ToInt32(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "convGmt":
                            convGmtFlg = Convert.ToBoolean(items2.Item(0)!.Attributes!.Item(i)!.Value);
                            break;
                        case "webBrowser":
                            webBrowserExe = items2.Item(0)!.Attributes!.Item(i)!.Value;
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
                DialogResult result = MessageBox.Show("設定ファイルの読み込みに失敗しました。\n\n" +
                    "<browser>タグ内の設定に誤りがあります。\n" +
                    "簡易ブラウザ設定内容を初期化しRSS速報の起動を続行しますか？", "RSS速報", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result.Equals(DialogResult.Yes))
                {
                    // 設定ファイルの前に、バックアップファイルを作成する
                    if (File.Exists(Program.settingFile))
                    {
                        File.Copy(Program.settingFile, backupFile, true);
                    }
                    // On reset convGmtFlg becomes true, unlike its field initializer.
                    convGmtFlg = true;
                    numOfPane = 3;
                }
                else
                {
                    fm.notifyIcon1.Visible = false;
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// 実行構成パラメーターの出力を行う
        /// </summary>
        private void WriteParameter()
        {
            try
            {
                // Rebuilds the whole settings document from the static fields and overwrites
                // Program.settingFile. Any exception only shows a message box.
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlelem = xmldoc.CreateElement("setting");
                xmldoc.AppendChild(xmlelem);

                // RSS情報
                XmlElement xmlitems = xmldoc.CreateElement("items");
                for (int i = 0; i < rssItemsMax; i++)
                {
                    // Stops at the first row without a URL, the same way the reader and the worker
                    // treat the table.
                    if (rssItems[i, 1] == null) break;
                    XmlNode node = xmldoc.CreateElement("rss");
                    // Empty title, user and password are left out. The check attribute is always
                    // written.
                    if (rssItems[i, 0] != null && rssItems[i, 0] != "")
                    {
                        XmlAttribute attr1 = xmldoc.CreateAttribute("title");
                        attr1.Value = rssItems[i, 0];
                        node.Attributes.Append(attr1);
                    }
                    if (rssItems[i, 1] != null && rssItems[i, 1] != "")
                    {
                        XmlAttribute attr2 = xmldoc.CreateAttribute("uri");
                        attr2.Value = rssItems[i, 1];
                        node.Attributes.Append(attr2);
                    }
                    if (rssItems[i, 2] != null && rssItems[i, 2] != "")
                    {
                        XmlAttribute attr3 = xmldoc.CreateAttribute("user");
                        attr3.Value = rssItems[i, 2];
                        node.Attributes.Append(attr3);
                    }
                    if (rssItems[i, 3] != null && rssItems[i, 3] != "")
                    {
                        XmlAttribute attr4 = xmldoc.CreateAttribute("pass");
                        // Encrypted with the same key string that ReadParameter uses to decrypt.
                        attr4.Value = ClassEncrypt.EncryptString(rssItems[i, 3], "rss");
                        node.Attributes.Append(attr4);
                    }
                    XmlAttribute attr5 = xmldoc.CreateAttribute("check");
                    attr5.Value = Convert.ToString(rssItemsCheck[i]);
                    node.Attributes.Append(attr5);
                    xmlitems.AppendChild(node);
                }
                xmlelem.AppendChild(xmlitems);

                // 表示情報
                XmlElement xmlview = xmldoc.CreateElement("view");
                XmlAttribute viewType = xmldoc.CreateAttribute("type");
                viewType.Value = viewMsgType.ToString();
                xmlview.Attributes.Append(viewType);
                XmlAttribute ellipsis = xmldoc.CreateAttribute("ellipsisCharacter");
                ellipsis.Value = ellipsisCharacterType.ToString();
                xmlview.Attributes.Append(ellipsis);
                XmlAttribute scroll = xmldoc.CreateAttribute("scroll");
                scroll.Value = scrollFlg.ToString();
                xmlview.Attributes.Append(scroll);
                XmlAttribute scrollSpd = xmldoc.CreateAttribute("scrollSpeed");
                scrollSpd.Value = scrollSpeed.ToString();
                xmlview.Attributes.Append(scrollSpd);
                xmlelem.AppendChild(xmlview);

                // フォント情報
                XmlElement xmlfont = xmldoc.CreateElement("font");
                XmlAttribute fonttype = xmldoc.CreateAttribute("name");
                fonttype.Value = fontName;
                xmlfont.Attributes.Append(fonttype);
                // These locals shadow the static fields, so the fields are reached as
                // FormMain.fontSize and the like.
                XmlAttribute fontSize = xmldoc.CreateAttribute("size");
                fontSize.Value = FormMain.fontSize.ToString();
                xmlfont.Attributes.Append(fontSize);
                XmlAttribute fontBold = xmldoc.CreateAttribute("bold");
                fontBold.Value = FormMain.fontBold.ToString();
                xmlfont.Attributes.Append(fontBold);
                XmlAttribute fontItalic = xmldoc.CreateAttribute("italic");
                fontItalic.Value = FormMain.fontItalic.ToString();
                xmlfont.Attributes.Append(fontItalic);
                XmlAttribute color = xmldoc.CreateAttribute("color");
                // Color.Name is either a known color name or, for custom colors, eight hex digits,
                // which ReadParameter parses back through hexToInt.
                color.Value = fontColor.Name;
                xmlfont.Attributes.Append(color);
                XmlAttribute fuchi = xmldoc.CreateAttribute("fuchi");
                fuchi.Value = fuchiFlg.ToString();
                xmlfont.Attributes.Append(fuchi);
                XmlAttribute fuchiSize = xmldoc.CreateAttribute("fuchiSize");
                fuchiSize.Value = FormMain.fuchiSize.ToString();
                xmlfont.Attributes.Append(fuchiSize);
                XmlAttribute fcolor = xmldoc.CreateAttribute("fuchiColor");
                fcolor.Value = fuchiColor.Name;
                xmlfont.Attributes.Append(fcolor);
                XmlAttribute antiFont = xmldoc.CreateAttribute("antiAlia");
                antiFont.Value = antiAliasFlg.ToString();
                xmlfont.Attributes.Append(antiFont);
                xmlelem.AppendChild(xmlfont);

                // 外部アプリケーション情報
                XmlElement xmlapl = xmldoc.CreateElement("application");
                XmlAttribute aplUse = xmldoc.CreateAttribute("use");
                aplUse.Value = aplFlg.ToString();
                xmlapl.Attributes.Append(aplUse);
                XmlAttribute aplHide = xmldoc.CreateAttribute("hide");
                aplHide.Value = aplHideFlg.ToString();
                xmlapl.Attributes.Append(aplHide);
                XmlAttribute aplFile = xmldoc.CreateAttribute("file");
                aplFile.Value = FormMain.aplFile;
                xmlapl.Attributes.Append(aplFile);
                XmlAttribute actArg = xmldoc.CreateAttribute("argument");
                actArg.Value = aplArg;
                xmlapl.Attributes.Append(actArg);
                xmlelem.AppendChild(xmlapl);

                // チェック情報
                XmlElement xmlchk = xmldoc.CreateElement("check");
                XmlAttribute chkmin = xmldoc.CreateAttribute("minutes");
                chkmin.Value = checkMin.ToString();
                xmlchk.Attributes.Append(chkmin);
                XmlAttribute chksec = xmldoc.CreateAttribute("viewSecond");
                chksec.Value = viewSec.ToString();
                xmlchk.Attributes.Append(chksec);
                // 起動時の速報処理
                XmlAttribute chkstart = xmldoc.CreateAttribute("startup");
                chkstart.Value = startupRssCheckFlg.ToString();
                xmlchk.Attributes.Append(chkstart);
                XmlAttribute chktoday = xmldoc.CreateAttribute("todayOnly");
                chktoday.Value = todayOnlyFlg.ToString();
                xmlchk.Attributes.Append(chktoday);
                XmlAttribute chkstartupCnt = xmldoc.CreateAttribute("startupCnt");
                chkstartupCnt.Value = startupCnt.ToString();
                xmlchk.Attributes.Append(chkstartupCnt);
                // 起動時の読み込み待機
                XmlAttribute chkslpmode = xmldoc.CreateAttribute("startupSleep");
                chkslpmode.Value = startupSleepFlg.ToString();
                xmlchk.Attributes.Append(chkslpmode);
                XmlAttribute chkslp = xmldoc.CreateAttribute("startupSleepTime");
                chkslp.Value = startupSleepTime.ToString();
                xmlchk.Attributes.Append(chkslp);
                XmlAttribute chkerr = xmldoc.CreateAttribute("errorShow");
                chkerr.Value = ErrorShowFlg.ToString();
                xmlchk.Attributes.Append(chkerr);
                // An empty sound file writes no attribute, and ReadParameter then keeps the empty
                // initializer.
                if (soundFile != "")
                {
                    XmlAttribute chkSnd = xmldoc.CreateAttribute("soundFile");
                    chkSnd.Value = soundFile;
                    xmlchk.Attributes.Append(chkSnd);
                }
                XmlAttribute chkttl = xmldoc.CreateAttribute("title");
                chkttl.Value = rssTitle;
                xmlchk.Attributes.Append(chkttl);
                XmlAttribute chkreg = xmldoc.CreateAttribute("regularExpression");
                chkreg.Value = regularExpression;
                xmlchk.Attributes.Append(chkreg);
                XmlAttribute chkRep = xmldoc.CreateAttribute("repeatDisplay");
                chkRep.Value = repeatDisplayFlg.ToString();
                xmlchk.Attributes.Append(chkRep);
                XmlAttribute chkrepCnt = xmldoc.CreateAttribute("repeatDisplayCnt");
                chkrepCnt.Value = repeatDisplayCnt.ToString();
                xmlchk.Attributes.Append(chkrepCnt);
                xmlelem.AppendChild(xmlchk);

                // 詳細画面
                if (fLstClass.state != "" && fLstClass.state != null)
                {
                    // Written only when state is non-empty. Otherwise no formList element is
                    // saved, and the next start leaves the bounds at zero.
                    XmlElement xmlFLst = xmldoc.CreateElement("formList");
                    XmlAttribute fLstLeft = xmldoc.CreateAttribute("left");
                    XmlAttribute fLstTop = xmldoc.CreateAttribute("top");
                    XmlAttribute fLstWidth = xmldoc.CreateAttribute("width");
                    XmlAttribute fLstHeight = xmldoc.CreateAttribute("height");
                    XmlAttribute fLstState = xmldoc.CreateAttribute("state");
                    XmlAttribute fLstSplitX = xmldoc.CreateAttribute("splitX");
                    XmlAttribute fLstSplitY = xmldoc.CreateAttribute("splitY");
                    fLstLeft.Value = fLstClass.left.ToString();
                    fLstTop.Value = fLstClass.top.ToString();
                    fLstWidth.Value = fLstClass.width.ToString();
                    fLstHeight.Value = fLstClass.height.ToString();
                    fLstState.Value = fLstClass.state;
                    fLstSplitX.Value = fLstClass.splitX.ToString();
                    fLstSplitY.Value = fLstClass.splitY.ToString();
                    xmlFLst.Attributes.Append(fLstLeft);
                    xmlFLst.Attributes.Append(fLstTop);
                    xmlFLst.Attributes.Append(fLstWidth);
                    xmlFLst.Attributes.Append(fLstHeight);
                    xmlFLst.Attributes.Append(fLstState);
                    xmlFLst.Attributes.Append(fLstSplitX);
                    xmlFLst.Attributes.Append(fLstSplitY);
                    xmlelem.AppendChild(xmlFLst);
                }

                // 字幕ウィンドウ情報(X,Y,Width)

                XmlElement xmlticker = xmldoc.CreateElement("ticker");
                XmlAttribute tickerTop = xmldoc.CreateAttribute("top");
                tickerTop.Value = this.Top.ToString();
                xmlticker.Attributes.Append(tickerTop);
                XmlAttribute tickerLeft = xmldoc.CreateAttribute("left");
                tickerLeft.Value = this.Left.ToString();
                xmlticker.Attributes.Append(tickerLeft);
                XmlAttribute tickerWidth = xmldoc.CreateAttribute("width");
                // Width is saved, but ReadParameter does not read it back.
                tickerWidth.Value = this.Width.ToString();
                xmlticker.Attributes.Append(tickerWidth);
                xmlelem.AppendChild(xmlticker);

                //ブラウザウィンドウ情報
                XmlElement xmlBrowser = xmldoc.CreateElement("browser");
                // Clamps the pane count before saving, and this changes the field as well as the
                // saved value.
                if (numOfPane < 2 || numOfPane > 3)
                {
                    numOfPane = 3;
                }
                XmlAttribute brwsrPane = xmldoc.CreateAttribute("pain");
                brwsrPane.Value = numOfPane.ToString();
                xmlBrowser.Attributes.Append(brwsrPane);
                XmlAttribute brwsrConv = xmldoc.CreateAttribute("convGmt");
                brwsrConv.Value = convGmtFlg.ToString();
                xmlBrowser.Attributes.Append(brwsrConv);
                XmlAttribute brwsrExe = xmldoc.CreateAttribute("webBrowser");
                brwsrExe.Value = webBrowserExe;
                xmlBrowser.Attributes.Append(brwsrExe);

                xmlelem.AppendChild(xmlBrowser);

                xmldoc.Save(Program.settingFile);
            }
            catch (System.Exception es3)
            {
                MessageBox.Show("設定の保存処理で失敗しました。\r\n" + es3.Message, "RSS速報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void FormMain_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the ticker opens the list window. Passing null sender and args works
            // because that handler uses neither.
            簡易ブラウザBToolStripMenuItem_Click(null, null);
        }

        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            // Opens the displayed article when the balloon is clicked, with the same browser
            // choice as openWebBrowser. Non-web URLs are ignored.
            if (IsWebUrl(viewRssUri))
            {
                try
                {
                    // Keywords map to fixed install paths under the Program Files folders, and the
                    // URL is passed as the raw argument. Any other value is treated as an
                    // executable path.
                    switch (webBrowserExe.Trim())
                    {
                        case "":
                            Process.Start(new ProcessStartInfo() { UseShellExecute = true, FileName = viewRssUri });
                            break;
                        case "chrome":
                            Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Google\Chrome\Application\chrome.exe", Arguments = viewRssUri });
                            break;
                        case "edge":
                            Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Microsoft\Edge\Application\msedge.exe", Arguments = viewRssUri });
                            break;
                        case "sleipnir":
                            Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Fenrir & Co\Sleipnir\bin\Sleipnir.exe", Arguments = viewRssUri });
                            break;
                        case "safari":
                            Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Safari\Safari.exe", Arguments = viewRssUri });
                            break;
                        default:
                            Process.Start(new ProcessStartInfo() { FileName = webBrowserExe.Trim(), Arguments = viewRssUri });
                            break;
                    }
                }
                catch (System.Exception es)
                {
                    MessageBox.Show("指定したWebブラウザを開けませんでした。\n設定を見直して下さい。\n\n" + es.Message, "RSS速報", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // On failure the settings window opens on its browser tab, found by the tab's
                    // text, unless a settings window already exists.
                    if (frmSet == null || frmSet.IsDisposed)
                    {
                        frmSet = new FormSetting();
                        for (int i = 0; i < frmSet.tabControl1.TabPages.Count; i++)
                        {
                            if (frmSet.tabControl1.TabPages[i].Text.Equals("ブラウザ"))
                            {
                                frmSet.tabControl1.SelectedIndex = i;
                                break;
                            }
                        }
                        frmSet.Show();
                    }
                }
            }
        }

        private void notifyIcon1_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // ツールチップの設定
                    if (fm.notifyIcon1.Icon == warningIcon)
                    {
                        fm.notifyIcon1.ShowBalloonTip(20000, "RSS速報", errorMessage, ToolTipIcon.Warning);
                        fm.notifyIcon1.Icon = normalIcon;
                    }
                    break;

                case MouseButtons.Right:
                    //(タスクトレイを右クリック)コンテキストメニューの表示
                    break;
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            簡易ブラウザBToolStripMenuItem_Click(null, null);
        }

        private void notifyIcon1_BalloonTipClosed(object sender, EventArgs e)
        {
            // Closing any balloon, whether an article or an error, asks the worker to skip the
            // rest of its current cycle.
            skipRefAndViewFlg = true;
        }


        public void openWebBrowser(string url)
        {
            if (!IsWebUrl(url)) return;    // http/https 以外のリンクは開かない
            try
            {
                // Uses the same browser selection as the balloon handler. The URL has already
                // passed IsWebUrl, so only http and https links reach Process.Start.
                switch (webBrowserExe.Trim())
                {
                    case "":
                        Process.Start(new ProcessStartInfo() { UseShellExecute = true, FileName = url });
                        break;
                    case "chrome":
                        Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Google\Chrome\Application\chrome.exe", Arguments = url });
                        break;
                    case "edge":
                        Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Microsoft\Edge\Application\msedge.exe", Arguments = url });
                        break;
                    case "sleipnir":
                        Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Fenrir & Co\Sleipnir\bin\Sleipnir.exe", Arguments = url });
                        break;
                    case "safari":
                        Process.Start(new ProcessStartInfo() { FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Safari\Safari.exe", Arguments = url });
                        break;
                    default:
                        Process.Start(new ProcessStartInfo() { FileName = webBrowserExe.Trim(), Arguments = url });
                        break;
                }
            }
            catch (System.Exception es)
            {
                MessageBox.Show("指定したWebブラウザを開けませんでした。\n設定を見直して下さい。\n\n" + es.Message, "RSS速報", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (frmSet == null || frmSet.IsDisposed)
                {
                    frmSet = new FormSetting();
                    for (int i = 0; i < frmSet.tabControl1.TabPages.Count; i++)
                    {
                        if (frmSet.tabControl1.TabPages[i].Text.Equals("ブラウザ"))
                        {
                            frmSet.tabControl1.SelectedIndex = i;
                            break;
                        }
                    }
                    frmSet.Show();
                }
            }
        }

        /// <summary>
        /// Webブラウザで開くURL(http/https)か否か
        /// </summary>
        private static bool IsWebUrl(string url)
        {
            // Only absolute http or https URLs pass. Null, empty or relative strings fail
            // TryCreate, so the result is false.
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            MessageBox.Show(timer1.Enabled.ToString());
            timer1.Stop();
            MessageBox.Show(timer1.Enabled.ToString());
        }

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 簡易ブラウザBToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 更新チェックRToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 設定SToolStripMenuItem;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        private ToolStripMenuItem バージョン情報AToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem 終了XToolStripMenuItem;
        private ToolTip toolTip1;
        /// <summary>
        /// Public so that static members can reach the tray icon through fm.
        /// </summary>
        public NotifyIcon notifyIcon1;
        /// <summary>
        /// Hidden during each paint. FormMain_Paint gives it the font and text to measure the
        /// message, and FrmRefresh uses its width to end the scroll.
        /// </summary>
        public Label labelDummy;
        private ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tray icon and its context menu, plus a borderless, top-most window that stays
        /// out of the taskbar and starts minimized. BackColor equals TransparencyKey, so only the
        /// painted text shows.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            labelDummy = new Label();
            contextMenuStrip1 = new ContextMenuStrip(components);
            簡易ブラウザBToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            更新チェックRToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            設定SToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            ヘルプHToolStripMenuItem = new ToolStripMenuItem();
            バージョン情報AToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            終了XToolStripMenuItem = new ToolStripMenuItem();
            toolTip1 = new ToolTip(components);
            notifyIcon1 = new NotifyIcon(components);
            timer1 = new System.Windows.Forms.Timer(components);
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // labelDummy
            // 
            labelDummy.AutoSize = true;
            labelDummy.ForeColor = Color.Red;
            labelDummy.Location = new Point(0, 0);
            labelDummy.Name = "labelDummy";
            labelDummy.Size = new Size(43, 12);
            labelDummy.TabIndex = 0;
            labelDummy.Text = "Dummy";
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { 簡易ブラウザBToolStripMenuItem, toolStripSeparator1, 更新チェックRToolStripMenuItem, toolStripSeparator2, 設定SToolStripMenuItem, toolStripSeparator5, ヘルプHToolStripMenuItem, バージョン情報AToolStripMenuItem, toolStripSeparator4, 終了XToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(181, 182);
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;
            // 
            // 簡易ブラウザBToolStripMenuItem
            // 
            簡易ブラウザBToolStripMenuItem.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold);
            簡易ブラウザBToolStripMenuItem.Name = "簡易ブラウザBToolStripMenuItem";
            簡易ブラウザBToolStripMenuItem.Size = new Size(180, 22);
            簡易ブラウザBToolStripMenuItem.Text = "簡易ブラウザ(&B)...";
            簡易ブラウザBToolStripMenuItem.Click += 簡易ブラウザBToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(177, 6);
            // 
            // 更新チェックRToolStripMenuItem
            // 
            更新チェックRToolStripMenuItem.Name = "更新チェックRToolStripMenuItem";
            更新チェックRToolStripMenuItem.Size = new Size(180, 22);
            更新チェックRToolStripMenuItem.Text = "更新チェック(&R)";
            更新チェックRToolStripMenuItem.Click += 更新チェックRToolStripMenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(177, 6);
            // 
            // 設定SToolStripMenuItem
            // 
            設定SToolStripMenuItem.Name = "設定SToolStripMenuItem";
            設定SToolStripMenuItem.Size = new Size(180, 22);
            設定SToolStripMenuItem.Text = "設定(&S)...";
            設定SToolStripMenuItem.Click += 設定SToolStripMenuItem_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(177, 6);
            // 
            // ヘルプHToolStripMenuItem
            // 
            ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            ヘルプHToolStripMenuItem.Size = new Size(180, 22);
            ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)...";
            ヘルプHToolStripMenuItem.Click += ヘルプHToolStripMenuItem_Click;
            // 
            // バージョン情報AToolStripMenuItem
            // 
            バージョン情報AToolStripMenuItem.Name = "バージョン情報AToolStripMenuItem";
            バージョン情報AToolStripMenuItem.Size = new Size(180, 22);
            バージョン情報AToolStripMenuItem.Text = "バージョン情報(&A)...";
            バージョン情報AToolStripMenuItem.Click += バージョン情報AToolStripMenuItem_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(177, 6);
            // 
            // 終了XToolStripMenuItem
            // 
            終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            終了XToolStripMenuItem.Size = new Size(180, 22);
            終了XToolStripMenuItem.Text = "終了(&X)";
            終了XToolStripMenuItem.Click += 終了XToolStripMenuItem_Click;
            // 
            // notifyIcon1
            // 
            notifyIcon1.ContextMenuStrip = contextMenuStrip1;
            notifyIcon1.Text = "RSS速報";
            notifyIcon1.Visible = true;
            notifyIcon1.BalloonTipClicked += notifyIcon1_BalloonTipClicked;
            notifyIcon1.BalloonTipClosed += notifyIcon1_BalloonTipClosed;
            notifyIcon1.MouseDoubleClick += notifyIcon1_MouseDoubleClick;
            notifyIcon1.MouseUp += notifyIcon1_MouseUp;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // FormMain
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(64, 64, 64);
            ClientSize = new Size(106, 47);
            ContextMenuStrip = contextMenuStrip1;
            ControlBox = false;
            Controls.Add(labelDummy);
            Cursor = Cursors.Hand;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormMain";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            TransparencyKey = Color.FromArgb(64, 64, 64);
            WindowState = FormWindowState.Minimized;
            FormClosed += FormMain_FormClosed;
            Load += FormMain_Load;
            Click += FormMain_Click;
            Paint += FormMain_Paint;
            DoubleClick += FormMain_DoubleClick;
            MouseDown += FormMain_MouseDown;
            MouseMove += FormMain_MouseMove;
            MouseUp += FormMain_MouseUp;
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
