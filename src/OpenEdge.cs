/*
 * Makes sure the WebView2 runtime is present and opens a browser window on the site.
 * IsCheckWebView2Runtime first looks for the runtime's registry entry under the key chosen by
 * GetReg, and if that entry is missing it asks the WebView2 API through IsCheckWebView2Runtime_V2.
 * InstallWebView2Runtime downloads the installer into a temp folder under the startup path, runs
 * it and waits for it to finish. On failure it shows a message box and returns false. Constructing
 * OpenEdge opens a separate window that hosts a WebView2 control whose profile is kept in
 * WEBVIEW2_USER_DATA_PATH.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.Serialization.Json;
using System.IO;

namespace OnsenV4
{
    /// <summary>
    /// https://docs.microsoft.com/ja-jp/microsoft-edge/webview2/get-started/winforms
    /// </summary>
    public class OpenEdge
    {
        private WebView2 webview = null;

        // https://developer.microsoft.com/ja-jp/microsoft-edge/webview2/
        // https://developer.microsoft.com/ja-jp/microsoft-edge/webview2/runtime/
        // https://go.microsoft.com/fwlink/p/?LinkId=2124703
        private const string EDGE2_WEBVIEW2_RUNTIME_URL = "https://go.microsoft.com/fwlink/p/?LinkId=2124703";

        /// <summary>
        /// Profile folder under the roaming application data folder; WebView2 keeps cookies and
        /// other browsing data here, so what the user does in this window carries over between
        /// runs.
        /// </summary>
        public static string WEBVIEW2_USER_DATA_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\HinekureSoft\OnsenV4\WebView2";

        private static string GetReg()
        {
            if (!Environment.Is64BitOperatingSystem) // For 32 bit Operating System...
            {
                return @"SOFTWARE\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
            }

            return @"SOFTWARE\WOW6432Node\Microsoft\EdgeUpdate\Clients\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}";
        }

        public static bool IsCheckWebView2Runtime()
        {
            // The runtime counts as installed when this key exists and holds a pv value. A missing
            // key or value does not mean the runtime is absent; it only hands the question to the
            // API check.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetReg()))
            {
                if (key == null)
                {
                    return IsCheckWebView2Runtime_V2();
                }

                Object value = key.GetValue("pv");

                if (value == null)
                {
                    return IsCheckWebView2Runtime_V2();
                }
            }

            return true;
        }

        public static bool IsCheckWebView2Runtime_V2()
        {
            // GetAvailableBrowserVersionString(null) throws WebView2RuntimeNotFoundException when
            // no runtime can be found. The version string it returns is discarded; only whether it
            // throws matters, and other exceptions are not caught here.
            try
            {
                // それ専用のAPIで確認
                CoreWebView2Environment.GetAvailableBrowserVersionString(null);
            }
            catch (WebView2RuntimeNotFoundException)
            {
                return false;
            }

            return true;
        }

        public static bool InstallWebView2Runtime()
        {
            try
            {
                // 古いファイルを削除
                if (File.Exists(Application.StartupPath + @"\temp\WebView2Runtime.exe"))
                {
                    // Any earlier installer at the same path is removed first, so the file started
                    // below is the one just downloaded.
                    File.Delete(Application.StartupPath + @"\temp\WebView2Runtime.exe");
                }

                DialogResult ret;
                using (DownloadForm form = new DownloadForm())
                {
                    form.SetPath("Microsoft Edge (Chromium) WebView2 ランタイムのダウンロードを行っています...", Application.StartupPath + @"\temp\WebView2Runtime.exe", EDGE2_WEBVIEW2_RUNTIME_URL);
                    ret = form.ShowDialog();
                }

                // Any result from the download dialog other than OK counts as failure; the user
                // may then open the runtime download page in the default browser.
                if (ret != DialogResult.OK)
                {
                    if (MessageBox.Show("Microsoft Edge (Chromium) WebView2 ランタイム のダウンロードに失敗しました。手動でダウンロードしてください。Webブラウザを表示しますか？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        // ブラウザ表示
                        System.Diagnostics.Process.Start(EDGE2_WEBVIEW2_RUNTIME_URL);
                    }

                    return false;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Microsoft Edge (Chromium) WebView2 ランタイムのダウンロードに失敗しました。" + "\r\n" + err.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            try
            {
                // ダウンロード形式成功のためインストールを起動する
                using (System.Diagnostics.Process install = Process.Start(Application.StartupPath + @"\temp\WebView2Runtime.exe"))
                {
                    // Blocks the calling thread until the installer exits. Its exit code is not
                    // checked, so reaching the final return true means only that the installer
                    // ran.
                    install.WaitForExit();
                }
            }
            catch (Exception err)
            {
                if (MessageBox.Show("Microsoft Edge (Chromium) WebView2 ランタイム のインストールに失敗しました。手動でダウンロードしてください。Webブラウザを表示しますか？" + "\r\n\r\n" + err.ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // ブラウザ表示
                    System.Diagnostics.Process.Start(EDGE2_WEBVIEW2_RUNTIME_URL);
                }

                return false;
            }

            return true;
        }


        public OpenEdge()
        {
            this.webview = new WebView2();
            // The user data folder has to be set before the control creates its browser core,
            // which here happens once the form below is shown.
            this.webview.CreationProperties = new CoreWebView2CreationProperties();
            this.webview.CreationProperties.UserDataFolder = WEBVIEW2_USER_DATA_PATH;
            this.webview.Source = new Uri(MainForm.ONSEN_URL);
            // The control starts only once it has a window; the user closes it with × after logging in.
            this.webview.Dock = DockStyle.Fill;
            // The form is shown modeless and no reference to it is kept; it stays open until the
            // user closes it.
            Form form = new Form() { Text = "onsen.ag", Size = new System.Drawing.Size(1024, 768) };
            form.Controls.Add(this.webview);
            form.Show();
        }
    }
}
