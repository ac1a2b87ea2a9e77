using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Microsoft.Web.WebView2.Core;
using System.Runtime.InteropServices;

namespace OnsenV4
{
    /// <summary>
    /// Groups the enums shared by program listings and the download state. Members are compared and
    /// cast by position, so reordering any enum changes the stored and compared values.
    /// </summary>
    public class OnsenEnum
    {
        public OnsenEnum(){}

        /// <summary>
        /// The Japanese member names double as display text for the list filters. ALL comes first,
        /// so it is the default value, 0.
        /// </summary>
        public enum Category
        {
            ALL,
            月曜日,
            火曜日,
            水曜日,
            木曜日,
            金曜日,
            土日,
            新番組,
            プレミアム,
            ランキング,
            アニメゲーム,
            不定期配信,
        };

        public enum MediaType
        {
            Sound,
            Movie,
        };

        /// <summary>
        /// Backed by int so a status can be cast to and from a number. None (0) is the default for
        /// a new item.
        /// </summary>
        public enum Status : int
        {
            None,
            DownloadFlaged,
            Downloaded,
            Error,
        };
    }


    /// <summary>
    /// Shape of the service's program JSON. Property names match the JSON keys, which is why they
    /// are lower_snake_case.
    /// </summary>
    public class OnsenJson
    {
        public OnsenJson()
        {

        }

        public class OnsenProgram
        {
            public int id { get; set; }
            public string directory_name { get; set; }
            public bool display { get; set; }
            /// <summary>
            /// Nullable because the key can be absent or null in the JSON.
            /// </summary>
            public int? show_contents_count { get; set; }
            public string title { get; set; }
            public Image image { get; set; }

            /// <summary>
            /// "new" is a C# keyword, so the property is named _new. The attribute carries the JSON
            /// key name.
            /// </summary>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "new")]
            public bool _new { get; set; }
            public bool list { get; set; }
            public string delivery_interval { get; set; }
            public int[] delivery_day_of_week { get; set; }
            public string[] category_list { get; set; }
            public string copyright { get; set; }
            public string sponsor_name { get; set; }
            public string updated { get; set; }
            public Performer[] performers { get; set; }
            public Related_Links[] related_links { get; set; }
            public Related_Infos[] related_infos { get; set; }
            public Related_Programs[] related_programs { get; set; }
            public Guest_In_New_Content[] guest_in_new_content { get; set; }
            public Guest[] guests { get; set; }
            public Content[] contents { get; set; }
        }

        public class Image
        {
            public string url { get; set; }
        }

        public class Performer
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool allow_like { get; set; }
        }

        public class Related_Links
        {
            public string link_url { get; set; }
            public string image { get; set; }
        }

        public class Related_Infos
        {
            public string category { get; set; }
            public string link_url { get; set; }
            public string caption { get; set; }
            public string image { get; set; }
        }

        public class Related_Programs
        {
            public string title { get; set; }
            public string directory_name { get; set; }
            public string category { get; set; }
            public string image { get; set; }
        }

        public class Guest_In_New_Content
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool allow_like { get; set; }
        }

        public class Guest
        {
            public int id { get; set; }
            public string name { get; set; }
            public bool allow_like { get; set; }
        }

        public class Content
        {
            public int id { get; set; }
            public string title { get; set; }
            public bool bonus { get; set; }
            public bool sticky { get; set; }
            public bool latest { get; set; }
            public string media_type { get; set; }
            public bool premium { get; set; }
            public int program_id { get; set; }
            public int ongen_id { get; set; }
            public string delivery_date { get; set; }
            public bool movie { get; set; }
            public string poster_image_url { get; set; }
            public string streaming_url { get; set; }
            public Tag_Image tag_image { get; set; }
            public Guest[] guests { get; set; }
            public bool expiring { get; set; }
        }

        public class Tag_Image
        {
            public string url { get; set; }
        }
    }

    static class Program
    {
        enum DPI_AWARENESS_CONTEXT
        {
            // DPI unaware. This window does not scale for DPI changes and is always
            // assumed to have a scale factor of 100% (96 DPI). It will be
            // automatically scaled by the system on all other DPI settings.
            UNAWARE = -1,

            // System DPI aware.  This window does not scale for DPI changes.
            // It will query for the DPI once and use that value for the lifetime of the app.
            // If the DPI changes, the scaling will be handled by the system automatically.
            SYSTEM_AWARE = -2,

            // Per monitor DPI aware.  This window checks for the DPI when it is created and
            // adjusts the scale factor whenever the DPI changes. All these are automatically resized
            // and controls inside it need to be resized manually.
            PER_MONITOR_AWARE = -3,

            // Per monitor v2 DPI aware.  This window checks for the DPI when it is created and
            // adjusts the scale factor whenever the DPI changes. All these are automatically resized
            // and controls inside it need to be resized manually.
            PER_MONITOR_AWARE_V2 = -4,

            // Windows 10.0.17134 new value. All Non - Client area will be automatically
            // scaled while the client area should be managed by the developer
            UNAWARE_GDISCALED = -5,
        }

        /// <summary>
        /// Exists only on newer Windows builds. Calling it elsewhere throws
        /// EntryPointNotFoundException, which the caller swallows.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetProcessDpiAwarenessContext")]
        private static extern int SetProcessDpiAwarenessContext(IntPtr value);
        //将此进程中线程的默认(thread’s default)的DPI感知(DPI awareness)上下文设置为提供的值(supplied value)

        static void SetProcessDpiAwarenessContext()
        {
            // Failure here is non-fatal. The process just keeps its default DPI behaviour.
            try
            {
                // Gates on Windows 10 build 15063 or later before touching the API.
                if (Environment.OSVersion.Version.Major >= 10 && Environment.OSVersion.Version.Build >= 15063)
                {
                    // The negative enum value is passed as a pseudo-handle, e.g. -5 becomes
                    // (IntPtr)(-5).
                    SetProcessDpiAwarenessContext((IntPtr)DPI_AWARENESS_CONTEXT.UNAWARE_GDISCALED);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// IE11の互換表示機能に登録させる
        /// </summary>
        private static void IESetting()
        {
            // Per-user key, so no elevation is needed. Each value is named after an exe file.
            const string regKey = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
            // exe名
            string execName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";
            // IE11対応指定
            const int ie11Setting = 11001;

            // Returns null when the key is missing and 0 when the value is missing. The cast below
            // expects a DWORD.
            object chkValue = Microsoft.Win32.Registry.GetValue(regKey, execName, 0);
            // Writes only when unset or 0, so a non-zero value already there is left as it is.
            if (chkValue == null || (int)chkValue == 0)
            {
                Microsoft.Win32.Registry.SetValue(regKey, execName, ie11Setting, Microsoft.Win32.RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            SetProcessDpiAwarenessContext();

            // Runs before any form is created, so the browser emulation setting is in place for
            // this process.
            IESetting();

            // Settings must be loaded before MainForm is constructed, since the form reads them.
            RegistryConfig.Load();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
