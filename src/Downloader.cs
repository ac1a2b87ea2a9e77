/*
 * Builds the output folder, file name and ffmpeg command line for a ProgramItem from
 * RegistryConfig settings, then runs ffmpeg to save it. Save drives the sequence: it marks the
 * item, takes the name from GetFileName and the folder from GetSaveFolder, and gets arguments from
 * GetArguments, which fills either a default template or the user's own command line and passes
 * the result to ReplaceTokens. Values placed inside quoted arguments go through Escape, and names
 * used as paths go through ToSafeName. Save blocks until ffmpeg exits, and reports the outcome
 * both in item.Stat and in its return value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OnsenV4
{
    /// <summary>
    /// チェックされた番組をffmpegで保存する。ファイル名・拡張子・保存先・ffmpegの引数は設定画面(Config)の説明どおりに決める。
    /// </summary>
    public static class Downloader
    {
        /// <summary>
        /// 上級者向け機能を使わないときの引数。MP4/M4Aはコピー、MP3はlibmp3lameで変換する。
        /// </summary>
        private const string DEFAULT_COPY = "-i \"$URL$\"$THUMBS_INPUT$ -vcodec copy -acodec copy -bsf:a aac_adtstoasc$THUMBS_MAP$$TAGS$ \"$FNAME_NOEXT$$OUTEXT$\"";
        /// <summary>
        /// Maps only the audio streams of the first input, and -id3v2_version 3 writes ID3v2.3
        /// tags.
        /// </summary>
        private const string DEFAULT_MP3 = "-i \"$URL$\"$THUMBS_INPUT$ -map 0:a -acodec libmp3lame $MP3_RATE$$THUMBS_MAP$$TAGS$ -id3v2_version 3 \"$FNAME_NOEXT$$OUTEXT$\"";

        /// <summary>
        /// 空ならツールと同じフォルダのffmpeg.exe
        /// </summary>
        public static string GetFFMpegPath()
        {
            // A configured path is returned as is without checking that the file exists; a wrong
            // path shows up as a start failure caught in Save.
            if (string.IsNullOrEmpty(RegistryConfig.FFMpegPath))
            {
                return Path.Combine(Application.StartupPath, "ffmpeg.exe");
            }
            return RegistryConfig.FFMpegPath;
        }

        /// <summary>
        /// 動画は .mp4、音声は MP3変換なら .mp3、そうでなければ .m4a 指定で .m4a、それ以外は .mp4 (Config.Preview と同じ)
        /// </summary>
        public static string GetExtension(ProgramItem item)
        {
            if (item.メディア種別 == OnsenEnum.MediaType.Movie)
            {
                return ".mp4";
            }
            // For sound, MP3 conversion takes precedence over UseExtM4A.
            if (RegistryConfig.ConvertMP3)
            {
                return ".mp3";
            }
            return RegistryConfig.UseExtM4A ? ".m4a" : ".mp4";
        }

        /// <summary>
        /// 空ならツールのdownloadフォルダ。フォルダ作成指定なら番組名のフォルダを足す。
        /// </summary>
        public static string GetSaveFolder(ProgramItem item)
        {
            string folder = RegistryConfig.SaveFolder;
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Application.StartupPath, "download");
            }
            if (RegistryConfig.CreateFolder)
            {
                // The program name goes through ToSafeName, so a name such as A/B gives the folder
                // A_B.
                folder = Path.Combine(folder, ToSafeName(item.番組名));
            }
            return folder;
        }

        /// <summary>
        /// ProgramItem.ToString() と同じ「番組名 話数 YYYY年M月D日 放送」の形。ファイル名に使えない文字は _ にする。
        /// </summary>
        public static string GetFileName(ProgramItem item)
        {
            string count = item.話数 ?? "";
            string month = item.更新日.Month.ToString();
            string day = item.更新日.Day.ToString();
            if (RegistryConfig.Padding0)
            {
                // Pads every digit run to at least two digits, so 第3回 becomes 第03回 while 第12回
                // stays; month 3 and day 5 become 03 and 05.
                count = Regex.Replace(count, @"\d+", m => m.Value.PadLeft(2, '0'));
                month = month.PadLeft(2, '0');
                day = day.PadLeft(2, '0');
            }
            if (RegistryConfig.OlderClassifier)
            {
                // Runs after padding, so with both settings on 第3回 ends as 第03話.
                count = Regex.Replace(count, @"第(\d+)回", "第$1話");
            }
            // A null 話数 leaves two spaces between the name and the date, because only the ends are
            // trimmed.
            return ToSafeName(item.番組名 + " " + count + " " + item.更新日.Year + "年" + month + "月" + day + "日 放送");
        }

        /// <summary>
        /// Replaces characters Windows forbids in file names, plus CR, LF and tab, with _ and trims
        /// the ends; for example "A/B: C " becomes "A_B_ C".
        /// </summary>
        private static string ToSafeName(string name)
        {
            foreach (char c in "\\/:*?\"<>|\r\n\t")
            {
                name = name.Replace(c, '_');
            }
            return name.Trim();
        }

        /// <summary>
        /// ffmpegへ渡す引数。上級者向け機能が有効ならその設定のコマンドライン、そうでなければ既定の引数。
        /// </summary>
        public static string GetArguments(ProgramItem item, string strFileNoExt)
        {
            bool movie = item.メディア種別 == OnsenEnum.MediaType.Movie;
            // In this mode the user's command line is used as is, so the extension, thumbnail, tag
            // and MP3 settings below do not apply; only ReplaceTokens runs on it.
            if (RegistryConfig.FFMpegProModeUnlock)
            {
                return ReplaceTokens(movie ? RegistryConfig.FFMpegCmdLine_Movie : RegistryConfig.FFMpegCmdLine_Sound, item, strFileNoExt);
            }

            string ext = GetExtension(item);
            bool mp3 = ext == ".mp3";
            bool thumbs = RegistryConfig.EmbeddedThumbs && !string.IsNullOrEmpty(item.画像URL);
            // Order matters: $THUMBS_INPUT$ and $TAGS$ insert the tokens $THUMBS_URL$, $TITLE$ and
            // $CAST$, which the $TITLE$ step and ReplaceTokens fill in afterwards. MP3CBRMode
            // picks a constant 192k bitrate, otherwise libmp3lame VBR quality 2.
            string args = (mp3 ? DEFAULT_MP3 : DEFAULT_COPY)
                .Replace("$OUTEXT$", ext)
                .Replace("$MP3_RATE$", RegistryConfig.MP3CBRMode ? "-b:a 192k" : "-q:a 2")
                .Replace("$THUMBS_INPUT$", thumbs ? " -i \"$THUMBS_URL$\"" : "")
                // カバー画像は2つ目の入力。動画では2本目の映像、音声では1本目の映像になる
                .Replace("$THUMBS_MAP$", !thumbs ? "" : mp3 ? " -map 1:v -c:v copy -disposition:v:0 attached_pic" : " -map 0 -map 1 -disposition:v:" + (movie ? "1" : "0") + " attached_pic")
                .Replace("$TAGS$", RegistryConfig.EmbeddedTag ? " -metadata title=\"$TITLE$\" -metadata artist=\"$CAST$\"" : "")
                .Replace("$TITLE$", Escape(item.ToString()));
            return ReplaceTokens(args, item, strFileNoExt);
        }

        /// <summary>
        /// CmdDescriptionForm に並んでいる置換文字をその説明どおりに置き換える。
        /// </summary>
        public static string ReplaceTokens(string cmdLine, ProgramItem item, string strFileNoExt)
        {
            // Null cast or guest lists count as empty, so their tokens become empty strings. With
            // casts A and B, guest C and delimiter ",", $CAST$ gives A,B,C and $ALL_CASTS$ gives
            // A,B,[C].
            string delimiter = RegistryConfig.Delimiter;
            var casts = item.出演者 ?? new List<string>();
            var guests = item.ゲスト ?? new List<string>();
            DateTime d = item.更新日;

            // $EXT$ follows only the media type (.mp4 for movies, .m4a otherwise) and $FNAME$
            // always appends .mp4. $DIR$ is the folder of strFileNoExt with a trailing separator,
            // e.g. C:\dl\Show\ for C:\dl\Show\name. $YYYYMMDD$ uses full-width slashes.
            return cmdLine
                .Replace("$BNAME$", Escape(item.番組名))
                .Replace("$URL$", Escape(item.ストリーミングURL))
                .Replace("$FNAME_NOEXT$", Escape(strFileNoExt))
                .Replace("$FNAME$", Escape(strFileNoExt + ".mp4"))
                .Replace("$EXT$", item.メディア種別 == OnsenEnum.MediaType.Movie ? ".mp4" : ".m4a")
                .Replace("$DIR$", Escape(Path.GetDirectoryName(strFileNoExt) + Path.DirectorySeparatorChar))
                .Replace("$CNT$", Escape(item.話数))
                .Replace("$YYYYMMDD_JA$", d.ToString("yyyy'年'MM'月'dd'日'"))
                .Replace("$YYYYMMDD$", d.ToString("yyyy'／'MM'／'dd"))
                .Replace("$CAST$", Escape(string.Join(delimiter, casts.Concat(guests))))
                .Replace("$ALL_CASTS$", Escape(string.Join(delimiter, casts.Concat(guests.Select(g => "[" + g + "]")))))
                .Replace("$CASTS$", Escape(string.Join(delimiter, casts)))
                .Replace("$GUESTS$", Escape(string.Join(delimiter, guests)))
                .Replace("$THUMBS_URL$", Escape(item.画像URL));
        }

        private static string Escape(string value)
        {
            // Backslash-escapes double quotes so a value stays inside its quoted argument, e.g.
            // a"b becomes a\"b; null becomes an empty string.
            return (value ?? "").Replace("\"", "\\\"");
        }

        /// <summary>
        /// 1件保存する。ffmpegの終了コードが0なら Downloaded、それ以外や起動失敗は Error。
        /// </summary>
        public static bool Save(ProgramItem item, Common.NotifyAddLog EventNotifyAddLog)
        {
            // Set before anything can fail; every later path overwrites it with Downloaded or
            // Error, and only Downloaded makes the method return true.
            item.Stat = OnsenEnum.Status.DownloadFlaged;
            // Computed before the try so the failure message in the catch can name the file.
            string name = GetFileName(item);
            try
            {
                string folder = GetSaveFolder(item);
                Directory.CreateDirectory(folder);
                string args = GetArguments(item, Path.Combine(folder, name));
                EventNotifyAddLog?.Invoke("保存開始 => " + name);

                var psi = new ProcessStartInfo(GetFFMpegPath(), args);
                // 最小化で表示するにはシェル経由で起動する。隠す・ログを取るときは直接起動する
                psi.UseShellExecute = !RegistryConfig.HideFFMpeg && !RegistryConfig.OutputStdLog;
                // CreateNoWindow only has an effect without the shell, and HideFFMpeg turns the
                // shell off in the line above.
                psi.CreateNoWindow = RegistryConfig.HideFFMpeg;
                psi.WindowStyle = RegistryConfig.HideFFMpeg ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Minimized;
                // 上書き確認で止まらないよう、標準入力は空で渡す
                psi.RedirectStandardInput = !psi.UseShellExecute;
                // Redirection requires UseShellExecute to be false, which the assignment above
                // guarantees whenever OutputStdLog is set.
                psi.RedirectStandardOutput = psi.RedirectStandardError = RegistryConfig.OutputStdLog;

                int exitCode;
                StreamWriter log = null;
                if (RegistryConfig.OutputStdLog)
                {
                    string tmp = Path.Combine(Application.StartupPath, "tmp");
                    Directory.CreateDirectory(tmp);
                    // The log goes to tmp under the program folder as the file name plus .log,
                    // replacing an earlier log of the same name; its first line is the full
                    // command.
                    log = new StreamWriter(Path.Combine(tmp, name + ".log")) { AutoFlush = true };
                    log.WriteLine(psi.FileName + " " + args);
                }
                // using accepts a null log; the writer and the process are both disposed only
                // after ffmpeg has exited.
                using (log)
                using (Process p = Process.Start(psi))
                {
                    if (psi.RedirectStandardInput)
                    {
                        p.StandardInput.Close();
                    }
                    if (log != null)
                    {
                        // Output and error lines arrive on separate threads, so writes take a
                        // lock; null Data marks the end of a stream and is skipped.
                        DataReceivedEventHandler write = (s, e) => { if (e.Data != null) lock (log) log.WriteLine(e.Data); };
                        p.OutputDataReceived += write;
                        p.ErrorDataReceived += write;
                        p.BeginOutputReadLine();
                        p.BeginErrorReadLine();
                    }
                    // Without a timeout, WaitForExit also waits for the asynchronous readers to
                    // reach end of stream, so the log is complete before it is disposed.
                    p.WaitForExit();
                    exitCode = p.ExitCode;
                }

                // Success is judged only by exit code 0; the output file itself is not checked.
                item.Stat = exitCode == 0 ? OnsenEnum.Status.Downloaded : OnsenEnum.Status.Error;
                EventNotifyAddLog?.Invoke(exitCode == 0 ? "保存完了 => " + name : "保存失敗 (ffmpeg終了コード " + exitCode + ") => " + name);
            }
            catch (Exception ex)
            {
                // Reached for folder creation errors, a missing or unstartable ffmpeg and log file
                // errors.
                item.Stat = OnsenEnum.Status.Error;
                EventNotifyAddLog?.Invoke("保存失敗 => " + name + " : " + ex.Message);
            }
            return item.Stat == OnsenEnum.Status.Downloaded;
        }
    }
}
