/*
 * Gives tests one long-lived STA background thread that runs queued actions in turn, so every
 * Ui.Run body uses the thread that created FormMain.fm. Run blocks the caller until its action
 * finishes and rethrows any failure with its original stack. The other helpers call private
 * members by reflection, pump messages while waiting, answer message boxes, create temporary
 * folders and recording scripts, and reset the static arrays. InDomain instead runs a body in a
 * fresh AppDomain with new static state.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RssNews.Tests
{
    /// <summary>
    /// テスト用: FormMain.fm を作った一つのUIスレッドで本体を実行し、非公開メンバーを呼ぶ
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            // The queue is never completed, so this loop waits for work for the life of the
            // process; as a background thread it does not keep the test host alive.
            Thread thread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            // The apartment state must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            // Captured inside the queued action and rethrown on the caller's thread once done is
            // set.
            ExceptionDispatchInfo error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try
                {
                    // 前のテストの状態を残さない: 本体のフォーム（ダイアログ）が開いていれば閉じ、FormMain_Load と同じく
                    // 設定値の配列を空にして通常状態にし、RssCheckItem の Invoke が届くよう FormMain.fm の窓を作っておく
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != FormMain.fm && f.GetType().Assembly == typeof(FormMain).Assembly).ToArray())
                    {
                        f.Dispose();
                    }
                    ResetItems();
                    FormMain.fm.WindowState = FormWindowState.Normal;
                    // Reading Handle forces the window to be created.
                    _ = FormMain.fm.Handle;
                    body();
                }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                // Set after the catch, so Wait returns even when the body throws.
                done.Set();
            });
            done.Wait();
            error?.Throw();
        }

        /// <summary>別のAppDomain（FormMain の静的な状態が新しい）で本体を実行する（data は GetData("data") で読む）</summary>
        public static void InDomain(CrossAppDomainDelegate body, string data = null)
        {
            // The domain reuses the current setup so it loads the same test and program
            // assemblies; it is named after the body's method.
            AppDomain domain = AppDomain.CreateDomain(body.Method.Name, null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("data", data);
            // DoCallBack runs synchronously; DomainCall is Serializable, so it is copied into the
            // new domain along with its delegate.
            domain.DoCallBack(new DomainCall { Body = body }.Run);
        }

        [Serializable]
        class DomainCall
        {
            public CrossAppDomainDelegate Body;

            // xunit の例外はAppDomainを越えられないので、内容を文字列にして投げ直す
            public void Run()
            {
                // Only the exception text crosses back.
                try { Body(); } catch (Exception e) { throw new Exception(e.ToString()); }
            }
        }

        /// <summary>メッセージを処理しながら条件が満たされるまで待つ</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 30000)
        {
            // The condition is checked before any wait, so a condition that already holds returns
            // true at once. Otherwise messages are pumped every 20 ms, and false is returned after
            // the timeout so callers can assert with a message.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>メッセージボックスが表示されたら answer で答える（表示する処理の前に呼ぶ）</summary>
        public static System.Windows.Forms.Timer Answer(DialogResult answer)
        {
            // The timer ticks through the message loop, which keeps running inside a modal message
            // box. Setting DialogResult on the visible box closes it with the chosen answer.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible) f.DialogResult = answer;
                }
            };
            timer.Start();
            return timer;
        }

        public static object Call(object target, string name, params object[] args)
        {
            // A Type target means a static member, which is invoked with a null instance. The
            // lookup is by name alone, so an overloaded name throws AmbiguousMatchException.
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            try { return m.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>作業用の一時フォルダ</summary>
        public static string TempDir()
        {
            // The "N" format gives 32 hex digits without hyphens, so every call makes a new, empty
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "rssnews-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>受け取った引数を path.txt に1行ずつ追記するスクリプト（外部アプリケーション・Webブラウザの代わり）</summary>
        public static string Script(string path)
        {
            // $0 is the script's own path, so calling it with "a b" appends two lines, "a" and
            // "b", to path + ".txt".
            File.WriteAllText(path, "#!/bin/sh\nprintf '%s\\n' \"$@\" >> \"$0.txt\"\n");
            // Waits for chmod so the script is executable before it is returned.
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        /// <summary>FormMain_Load と同じく設定値の配列を空にする</summary>
        public static void ResetItems()
        {
            // New arrays sized from FormMain's maxima. In historyItem, column 0 holds the title
            // and column 4 the feed title, as the ticker tests read them.
            FormMain.rssItems = new string[FormMain.rssItemsMax, 4];
            FormMain.rssItemsCheck = new bool[FormMain.rssItemsMax];
            FormMain.saveItems = new string[FormMain.rssItemsMax, FormMain.itemMax, 3];
            FormMain.historyItem = new string[FormMain.historyItemsMax, 5];
        }
    }
}
