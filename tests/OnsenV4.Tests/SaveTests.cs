/*
 * Exercises Downloader and the form's save button against real ffmpeg and ffprobe found on the
 * path and at /usr/bin/ffmpeg. Each test reloads RegistryConfig, points output into its own
 * temporary folder and creates a one-second AAC file there; Dispose deletes the folder. The tests
 * then change static settings and check file names, extensions, folders, token replacement, ffmpeg
 * arguments and probed output. A failing run must give Error status and a log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OnsenV4.Tests
{
    public class SaveTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, a fresh folder name for each test
        /// instance.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public SaveTests()
        {
            RegistryConfig.Load();
            RegistryConfig.FFMpegPath = "/usr/bin/ffmpeg";
            RegistryConfig.SaveFolder = Path.Combine(dir, "out");
            Directory.CreateDirectory(dir);
            // lavfi generates a one-second sine tone, encoded to AAC as the audio source for the
            // tests.
            Run("ffmpeg", "-f lavfi -i sine=d=1 -c:a aac " + dir + "/a.m4a");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// "-v error" is put before every argument list so that only errors are printed. Standard
        /// output is read to the end before WaitForExit, so a full pipe cannot stall the child;
        /// standard error is not redirected.
        /// </summary>
        private static string Run(string exe, string args)
        {
            var psi = new ProcessStartInfo(exe, "-v error " + args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        private static string Probe(string file)
        {
            // Prints stream codec types and bit rates, the attached_pic disposition, and the title
            // and artist tags as key=value lines without section wrappers.
            return Run("ffprobe", "-show_entries stream=codec_type,bit_rate:stream_disposition=attached_pic:format_tags=title,artist -of default=nw=1 \"" + file + "\"");
        }

        /// <summary>
        /// The fixed date, two performers and one guest are what the expected names and tokens
        /// below are built from.
        /// </summary>
        private ProgramItem Item(string url, bool movie = false, string image = "")
        {
            return new ProgramItem
            {
                番組名 = "番組A", 話数 = "第1回", 更新日 = new DateTime(2024, 8, 1), ストリーミングURL = url, 画像URL = image,
                メディア種別 = movie ? OnsenEnum.MediaType.Movie : OnsenEnum.MediaType.Sound,
                出演者 = new List<string> { "声優A", "声優B" }, ゲスト = new List<string> { "ゲストC" },
            };
        }

        [Fact]
        public void SaveButtonSavesCheckedRowsAndMarksTheMissingOneError()
        {
            var html = TestPage.Html(new[]
            {
                TestPage.Program("番組A", new[] { 1 }, new[] { "声優A" }, TestPage.Content("第2回", "1/2", dir + "/a.m4a"), TestPage.Content("第1回", "1/1", dir + "/none.m4a")),
                TestPage.Program("番組B", new[] { 2 }, new[] { "声優B" }, TestPage.Content("第5回", "1/3", dir + "/a.m4a")),
            });
            var list = TestPage.Fetch(html, new List<string>(), out var dic);
            using (var form = new MainForm())
            {
                var lv = TestPage.Field<ListView>(form, "listView1");
                var button = TestPage.Field<Button>(form, "btnSave");
                // Reading Handle creates the form's native window without showing it.
                form.Handle.ToString();
                TestPage.Call(form, "FetchComplete", true, list, dic);
                lv.Items.Cast<ListViewItem>().ToList().ForEach(x => x.Checked = true);

                TestPage.Call(form, "btnSave_Click", button, EventArgs.Empty);
                // The loop waits up to 300 × 100 ms, about 30 seconds, pumping messages, until the
                // button is enabled again, which the test takes as the end of saving.
                for (int i = 0; i < 300 && !button.Enabled; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                Assert.Equal(new[] { "Downloaded", "Error", "Downloaded" }, lv.Items.Cast<ListViewItem>().Select(x => x.SubItems[9].Text));
                // The year comes from the fetched items and month and day are unpadded; sorting
                // makes the comparison independent of the save order.
                Assert.Equal(new[] { "番組A 第2回 " + list[0].更新日.Year + "年1月2日 放送.m4a", "番組B 第5回 " + list[2].更新日.Year + "年1月3日 放送.m4a" },
                    Directory.GetFiles(RegistryConfig.SaveFolder).Select(Path.GetFileName).OrderBy(x => x));
            }
        }

        [Fact]
        public void NamesFollowPaddingAndClassifier()
        {
            var item = Item("");
            Assert.Equal("番組A 第1回 2024年8月1日 放送", Downloader.GetFileName(item));
            RegistryConfig.Padding0 = true;
            // Padding0 pads episode number, month and day to two digits.
            Assert.Equal("番組A 第01回 2024年08月01日 放送", Downloader.GetFileName(item));
            RegistryConfig.OlderClassifier = true;
            // OlderClassifier changes 回 to 話.
            Assert.Equal("番組A 第01話 2024年08月01日 放送", Downloader.GetFileName(item));
            item.番組名 = "A/B:C?";
            // The characters '/', ':' and '?' in the program name each become '_'.
            Assert.Equal("A_B_C_ 第01話 2024年08月01日 放送", Downloader.GetFileName(item));
        }

        [Fact]
        public void ExtensionAndFolderFollowTheSettings()
        {
            Assert.Equal(".m4a", Downloader.GetExtension(Item("")));
            Assert.Equal(".mp4", Downloader.GetExtension(Item("", true)));
            // With UseExtM4A off, sound also gets .mp4. ConvertMP3 turns sound into .mp3, while
            // movies stay .mp4.
            RegistryConfig.UseExtM4A = false;
            Assert.Equal(".mp4", Downloader.GetExtension(Item("")));
            RegistryConfig.ConvertMP3 = true;
            Assert.Equal(".mp3", Downloader.GetExtension(Item("")));
            Assert.Equal(".mp4", Downloader.GetExtension(Item("", true)));

            Assert.Equal(RegistryConfig.SaveFolder, Downloader.GetSaveFolder(Item("")));
            // CreateFolder adds a subfolder named after the program.
            RegistryConfig.CreateFolder = true;
            Assert.Equal(Path.Combine(RegistryConfig.SaveFolder, "番組A"), Downloader.GetSaveFolder(Item("")));
            // An empty SaveFolder falls back to download under the application's startup path.
            RegistryConfig.SaveFolder = "";
            Assert.Equal(Path.Combine(Application.StartupPath, "download", "番組A"), Downloader.GetSaveFolder(Item("")));
        }

        [Fact]
        public void AdvancedModeReplacesEveryToken()
        {
            // The quotes in the image URL check that $THUMBS_URL$ escapes them as \".
            var item = Item(dir + "/a.m4a", false, "http://127.0.0.1/\"c\".png");
            string tokens = "$BNAME$|$URL$|$FNAME_NOEXT$|$FNAME$|$EXT$|$DIR$|$CNT$|$YYYYMMDD$|$YYYYMMDD_JA$|$CAST$|$ALL_CASTS$|$CASTS$|$GUESTS$|$THUMBS_URL$";
            // The expected values show the following. $DIR$ is the base's folder with a trailing
            // slash. Dates use the full-width slash. $CAST$ lists performers and guests,
            // $ALL_CASTS$ brackets the guests, and $CASTS$ holds performers only.
            Assert.Equal("番組A|" + dir + "/a.m4a|/o/n|/o/n.mp4|.m4a|/o/|第1回|2024／08／01|2024年08月01日|声優A;声優B;ゲストC|声優A;声優B;[ゲストC]|声優A;声優B|ゲストC|http://127.0.0.1/\\\"c\\\".png",
                Downloader.ReplaceTokens(tokens, item, "/o/n"));

            // With pro mode unlocked, Save is expected to use this custom sound command line. It
            // writes x.m4a into the save folder, with the performers as the artist tag.
            RegistryConfig.FFMpegProModeUnlock = true;
            RegistryConfig.FFMpegCmdLine_Sound = "-i \"$URL$\" -c copy -metadata artist=\"$CASTS$\" \"$DIR$x$EXT$\"";
            Assert.True(Downloader.Save(item, null));
            Assert.Contains("artist=声優A;声優B", Probe(Path.Combine(RegistryConfig.SaveFolder, "x.m4a")));
        }

        [Fact]
        public void DefaultArgumentsEmbedTagsAndCoverPerFormat()
        {
            Run("ffmpeg", "-f lavfi -i color=red:s=32x32:d=1 -frames:v 1 " + dir + "/c.png");
            Run("ffmpeg", "-f lavfi -i testsrc=s=64x48:d=1 -f lavfi -i sine=d=1 -c:v libx264 -c:a aac -shortest " + dir + "/m.mp4");

            // The movie gets the PNG as a second, attached video stream, and the title tag is the
            // file name without its extension.
            Assert.True(Downloader.Save(Item(dir + "/m.mp4", true, dir + "/c.png"), null));
            string movie = Probe(Path.Combine(RegistryConfig.SaveFolder, "番組A 第1回 2024年8月1日 放送.mp4"));
            Assert.Equal(2, movie.Split('\n').Count(l => l == "codec_type=video"));
            Assert.Contains("DISPOSITION:attached_pic=1", movie);
            Assert.Contains("TAG:title=番組A 第1回 2024年8月1日 放送", movie);

            // The default MP3 is expected at a constant 192 kbit/s. It still carries the cover but
            // no tags once EmbeddedTag is off.
            RegistryConfig.ConvertMP3 = true;
            RegistryConfig.EmbeddedTag = false;
            Assert.True(Downloader.Save(Item(dir + "/a.m4a", false, dir + "/c.png"), null));
            string mp3 = Probe(Path.Combine(RegistryConfig.SaveFolder, "番組A 第1回 2024年8月1日 放送.mp3"));
            Assert.Contains("bit_rate=192000", mp3);
            Assert.Contains("DISPOSITION:attached_pic=1", mp3);
            Assert.DoesNotContain("TAG:", mp3);

            RegistryConfig.MP3CBRMode = false;
            RegistryConfig.EmbeddedThumbs = false;
            // In VBR mode without thumbnails, only the audio is mapped and encoded at quality 2,
            // with ID3v2.3 headers.
            Assert.Equal("-i \"a\" -map 0:a -acodec libmp3lame -q:a 2 -id3v2_version 3 \"n.mp3\"", Downloader.GetArguments(Item("a", false, "c.png"), "n"));
        }

        [Fact]
        public void FfmpegFailureGivesErrorAndItsLog()
        {
            // OutputStdLog makes ffmpeg's output land in a log file named after the episode under
            // tmp in the startup path.
            RegistryConfig.OutputStdLog = true;
            var item = Item(dir + "/none.m4a");
            var log = new List<string>();

            Assert.False(Downloader.Save(item, log.Add));
            Assert.Equal(OnsenEnum.Status.Error, item.Stat);
            Assert.StartsWith("保存失敗 (ffmpeg終了コード", log.Last());
            Assert.Contains("No such file", File.ReadAllText(Path.Combine(Application.StartupPath, "tmp", "番組A 第1回 2024年8月1日 放送.log")));

            // A path with no executable behind it must also give false and Error, not an
            // exception.
            RegistryConfig.FFMpegPath = dir + "/ffmpeg.exe";
            Assert.False(Downloader.Save(item, log.Add));
            Assert.Equal(OnsenEnum.Status.Error, item.Stat);
        }
    }
}
