/*
 * Keeps the application's settings as static properties and copies them to and from one key under
 * HKEY_CURRENT_USER. Main calls Load once, before the main form is created, and Save writes every
 * setting back. Window position, size and maximized state are handled separately by LoadWindow and
 * SaveWindow; Load does not read them and Save does not write them. DeleteAll removes the whole
 * key with everything beneath it. Changes live only in memory until Save or SaveWindow runs.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace OnsenV4
{
    /// <summary>
    /// レジストリ参照用クラス
    /// </summary>
    public static class RegistryConfig
    {
        // レジストリキー
        private const string REG_KEY = @"HKEY_CURRENT_USER\Software\SelvaRex\OnsenV4";

        // キー内部変数
        public static bool ConvertMP3 { get; set; } = false;
        /// <summary>
        /// Each initializer in this class matches the default Load passes for the same name. A
        /// setting therefore has the same value before Load as after Load on a machine with nothing
        /// stored; Version is the only exception.
        /// </summary>
        public static bool UseExtM4A { get; set; } = true;
        public static string SaveFolder { get; set; } = "";
        public static bool OlderClassifier { get; set; } = false;
        public static bool ShowThumbs { get; set; } = false;
        public static bool WaitMode { get; set; } = false;
        public static bool UpdateCheck { get; set; } = true;
        public static bool _RevokeFlag { get; set; } = false;
        public static bool _FirstBoot { get; set; } = true;
        public static string Version { get; set; } = "0.0.0.0";

        public static bool MP3CBRMode { get; set; } = true;
        /// <summary>
        /// Stored as a DWORD and read back unchanged; no range is checked here.
        /// </summary>
        public static int ExtractMode { get; set; } = 0;
        public static string LastHTMLPath { get; set; } = "";
        public static bool DeleteHTML { get; set; } = false;
        public static bool HideFFMpeg { get; set; } = true;
        public static bool OutputStdLog { get; set; } = false;
        public static bool FFMpegProModeUnlock { get; set; } = false;
        public static string FFMpegCmdLine_Movie { get; set; } = "";
        public static string FFMpegCmdLine_Sound { get; set; } = "";
        public static string FFMpegPath { get; set; } = "";

        public static bool EmbeddedTag { get; set; } = true;
        public static bool EmbeddedThumbs { get; set; } = true;
        public static string ListFontName { get; set; } = "Meiryo UI";
        public static int ListFontSize { get; set; } = 11;
        public static bool ListAutoResize { get; set; } = true;
        public static bool Padding0 { get; set; } = false;
        public static string Delimiter { get; set; } = ";";
        public static string FixYear { get; set; } = "Lump of Sugar放送部;";

        public static bool CreateFolder { get; set; } = false;

        /// <summary>
        /// These three window values are filled only by LoadWindow and written only by SaveWindow;
        /// until LoadWindow runs, they hold the empty point and size.
        /// </summary>
        public static Point _WindowLocation { get; set; } = Point.Empty;
        public static Size _WindowSize { get; set; } = Size.Empty;
        public static bool _WindowMaximum { get; set; } = false;

        public static void Load()
        {
            ConvertMP3 = RegUtil.ReadKey_Bool(REG_KEY, "ConvertMP3", false);
            UseExtM4A = RegUtil.ReadKey_Bool(REG_KEY, "UseExtM4A", true);
            SaveFolder = RegUtil.ReadKey_String(REG_KEY, "SaveFolder", "");
            OlderClassifier = RegUtil.ReadKey_Bool(REG_KEY, "OlderClassifier", false);
            ShowThumbs = RegUtil.ReadKey_Bool(REG_KEY, "ShowThumbs", false);
            WaitMode = RegUtil.ReadKey_Bool(REG_KEY, "WaitMode", false);
            UpdateCheck = RegUtil.ReadKey_Bool(REG_KEY, "UpdateCheck", true);
            _RevokeFlag = RegUtil.ReadKey_Bool(REG_KEY, "_RevokeFlag", false);
            _FirstBoot = RegUtil.ReadKey_Bool(REG_KEY, "_FirstBoot", true);
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            Version = RegUtil.ReadKey_String(REG_KEY, "Version", ver.ToString());

            MP3CBRMode = RegUtil.ReadKey_Bool(REG_KEY, "MP3CBRMode", true);
            ExtractMode = RegUtil.ReadKey_Int32(REG_KEY, "ExtractMode", 0);
            LastHTMLPath = RegUtil.ReadKey_String(REG_KEY, "LastHTMLPath", "");
            DeleteHTML = RegUtil.ReadKey_Bool(REG_KEY, "DeleteHTML", false);
            HideFFMpeg = RegUtil.ReadKey_Bool(REG_KEY, "HideFFMpeg", true);
            OutputStdLog = RegUtil.ReadKey_Bool(REG_KEY, "OutputStdLog", false);
            FFMpegProModeUnlock = RegUtil.ReadKey_Bool(REG_KEY, "FFMpegProModeUnlock", false);
            FFMpegCmdLine_Movie = RegUtil.ReadKey_String(REG_KEY, "FFMpegCmdLine_Movie", "");
            FFMpegCmdLine_Sound = RegUtil.ReadKey_String(REG_KEY, "FFMpegCmdLine_Sound", "");
            FFMpegPath = RegUtil.ReadKey_String(REG_KEY, "FFMpegPath", "");

            EmbeddedTag = RegUtil.ReadKey_Bool(REG_KEY, "EmbeddedTag", true);
            EmbeddedThumbs = RegUtil.ReadKey_Bool(REG_KEY, "EmbeddedThumbs", true);
            ListFontName = RegUtil.ReadKey_String(REG_KEY, "ListFontName", "Meiryo UI");
            ListFontSize = RegUtil.ReadKey_Int32(REG_KEY, "ListFontSize", 11);
            ListAutoResize = RegUtil.ReadKey_Bool(REG_KEY, "ListAutoResize", true);
            Padding0 = RegUtil.ReadKey_Bool(REG_KEY, "Padding0", false);
            Delimiter = RegUtil.ReadKey_String(REG_KEY, "Delimiter", ";");
            FixYear = RegUtil.ReadKey_String(REG_KEY, "FixYear", "Lump of Sugar放送部;");
            CreateFolder = RegUtil.ReadKey_Bool(REG_KEY, "CreateFolder", false);
        }

        public static void Save()
        {
            // Every setting read by Load is written here under the same value name. A name added
            // to one method must be added to the other, or it will not survive a restart.
            RegUtil.WriteKey_Bool(REG_KEY, "ConvertMP3", ConvertMP3);
            RegUtil.WriteKey_Bool(REG_KEY, "UseExtM4A", UseExtM4A);
            RegUtil.WriteKey_String(REG_KEY, "SaveFolder", SaveFolder);
            RegUtil.WriteKey_Bool(REG_KEY, "OlderClassifier", OlderClassifier);
            RegUtil.WriteKey_Bool(REG_KEY, "ShowThumbs", ShowThumbs);
            RegUtil.WriteKey_Bool(REG_KEY, "WaitMode", WaitMode);
            RegUtil.WriteKey_Bool(REG_KEY, "UpdateCheck", UpdateCheck);
            RegUtil.WriteKey_Bool(REG_KEY, "_RevokeFlag", _RevokeFlag);
            RegUtil.WriteKey_Bool(REG_KEY, "_FirstBoot", _FirstBoot);
            RegUtil.WriteKey_String(REG_KEY, "Version", Version);

            RegUtil.WriteKey_Bool(REG_KEY, "MP3CBRMode", MP3CBRMode);
            RegUtil.WriteKey_Int32(REG_KEY, "ExtractMode", ExtractMode);
            RegUtil.WriteKey_String(REG_KEY, "LastHTMLPath", LastHTMLPath);
            RegUtil.WriteKey_Bool(REG_KEY, "DeleteHTML", DeleteHTML);
            RegUtil.WriteKey_Bool(REG_KEY, "HideFFMpeg", HideFFMpeg);
            RegUtil.WriteKey_Bool(REG_KEY, "OutputStdLog", OutputStdLog);
            RegUtil.WriteKey_Bool(REG_KEY, "FFMpegProModeUnlock", FFMpegProModeUnlock);
            RegUtil.WriteKey_String(REG_KEY, "FFMpegCmdLine_Movie", FFMpegCmdLine_Movie);
            RegUtil.WriteKey_String(REG_KEY, "FFMpegCmdLine_Sound", FFMpegCmdLine_Sound);
            RegUtil.WriteKey_String(REG_KEY, "FFMpegPath", FFMpegPath);

            RegUtil.WriteKey_Bool(REG_KEY, "EmbeddedTag", EmbeddedTag);
            RegUtil.WriteKey_Bool(REG_KEY, "EmbeddedThumbs", EmbeddedThumbs);
            RegUtil.WriteKey_String(REG_KEY, "ListFontName", ListFontName);
            RegUtil.WriteKey_Int32(REG_KEY, "ListFontSize", ListFontSize);
            RegUtil.WriteKey_Bool(REG_KEY, "ListAutoResize", ListAutoResize);
            RegUtil.WriteKey_Bool(REG_KEY, "Padding0", Padding0);
            RegUtil.WriteKey_String(REG_KEY, "Delimiter", Delimiter);
            RegUtil.WriteKey_String(REG_KEY, "FixYear", FixYear);
            RegUtil.WriteKey_Bool(REG_KEY, "CreateFolder", CreateFolder);
        }

        public static void LoadWindow()
        {
            {
                // When nothing is stored, location comes back as (0,0) and size as 0x0, which
                // equals Size.Empty, so a caller can tell an unsaved size from a real one.
                int x = RegUtil.ReadKey_Int32(REG_KEY, "_WindowLocation_X", 0);
                int y = RegUtil.ReadKey_Int32(REG_KEY, "_WindowLocation_Y", 0);
                _WindowLocation = new Point(x, y);
            }

            {
                int x = RegUtil.ReadKey_Int32(REG_KEY, "_WindowSize_W", 0);
                int y = RegUtil.ReadKey_Int32(REG_KEY, "_WindowSize_H", 0);
                _WindowSize = new Size(x, y);
            }

            _WindowMaximum = RegUtil.ReadKey_Bool(REG_KEY, "_WindowMaximum", false);
        }

        public static void SaveWindow()
        {
            // Negative coordinates, such as a window on a monitor to the left of the primary one,
            // are written as a DWORD through the int overload and read back by ReadKey_Int32 as
            // the same int.
            RegUtil.WriteKey_Int32(REG_KEY, "_WindowLocation_X", _WindowLocation.X);
            RegUtil.WriteKey_Int32(REG_KEY, "_WindowLocation_Y", _WindowLocation.Y);
            RegUtil.WriteKey_Int32(REG_KEY, "_WindowSize_W", _WindowSize.Width);
            RegUtil.WriteKey_Int32(REG_KEY, "_WindowSize_H", _WindowSize.Height);
            RegUtil.WriteKey_Bool(REG_KEY, "_WindowMaximum", _WindowMaximum);
        }

        public static void DeleteAll()
        {
            // This path must name the same key as REG_KEY without its hive. DeleteSubKeyTree with
            // one argument throws ArgumentException when the key does not exist, for example when
            // DeleteAll runs twice or before anything was saved.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\SelvaRex\\OnsenV4");
        }
    }
}
