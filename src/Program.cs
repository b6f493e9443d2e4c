/*
 * Runs the Windows Forms message loop on the shared FormMain.fm instance, with visual styles
 * enabled first.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RssNews
{
    static class Program
    {
        /// <summary>
        /// Public and writable: ExitTests reassigns it inside its own AppDomain.
        /// </summary>
        public static string settingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.xml");   // 設定ファイル

        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(FormMain.fm);
        }
    }
}
