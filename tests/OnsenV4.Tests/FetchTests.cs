/*
 * Feeds hand-built pages through MainForm.CreateHtmlSendJS and Common.GetOnsenProgramJson, mostly
 * by way of TestPage.Fetch. The tests check the resulting episode list, the lane dictionary, how
 * dates are read and what is logged. One test checks that RegistryConfig settings survive a save
 * and load. xUnit creates a new instance for every test, so the constructor's FixYear value is in
 * place before each one runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace OnsenV4.Tests
{
    public class FetchTests
    {
        public FetchTests()
        {
            // DatesAreReadAsMonthDayOfThisOrLastYear expects the program named here to get a
            // different year than the others.
            RegistryConfig.FixYear = "Lump of Sugar放送部;";
        }

        [Fact]
        public void SavedPageListsItsEpisodes()
        {
            // Program A delivers on day 1 and lists two episodes, newest first. Program B has no
            // delivery days and one movie episode with a guest.
            var html = TestPage.Html(new[]
            {
                TestPage.Program("番組A", new[] { 1 }, new[] { "声優A" }, TestPage.Content("第2回", "1/2", "http://127.0.0.1/a2.m3u8"), TestPage.Content("第1回", "1/1", "http://127.0.0.1/a1.m3u8")),
                TestPage.Program("番組B", new int[0], new[] { "声優B" }, TestPage.Content("第5回", "1/3", "http://127.0.0.1/b5.m3u8", true, "", "ゲストC")),
            });
            var log = new List<string>();
            var list = TestPage.Fetch(html, log, out var dic);

            // The expected order follows the programs as given and, within each program, the
            // page's content order.
            Assert.Equal(new[] { "番組A 第2回", "番組A 第1回", "番組B 第5回" }, list.Select(x => x.番組名 + " " + x.話数));
            // Day 1 is expected to map to 月曜日, and an empty day list to 不定期配信.
            Assert.Equal(OnsenEnum.Category.月曜日, list[0].カテゴリー);
            Assert.Equal(OnsenEnum.Category.不定期配信, list[2].カテゴリー);
            Assert.Equal(OnsenEnum.MediaType.Sound, list[0].メディア種別);
            Assert.Equal(OnsenEnum.MediaType.Movie, list[2].メディア種別);
            Assert.Equal(new[] { "ゲストC" }, list[2].ゲスト);
            Assert.Contains("番組情報取得が正常終了しました", log);
        }

        [Fact]
        public void PageWithoutNuxtThrows()
        {
            var log = new List<string>();
            // The page contains no __NUXT__ assignment, and its second script is a syntax error.
            var sendJS = MainForm.CreateHtmlSendJS("<html><script>var x = 1;</script><script>broken(</script></html>", log.Add);

            Assert.ThrowsAny<Exception>(() => Common.GetOnsenProgramJson(sendJS, log.Add, out _, out _));
            Assert.Contains(log, l => l.StartsWith("スクリプトを実行できませんでした"));
        }

        [Fact]
        public void LanesGoToTheirKeysAsTheSameItems()
        {
            var a = TestPage.Program("番組A", new[] { 2 }, new string[0], TestPage.Content("第1回", "1/1", "http://127.0.0.1/a"));
            var b = TestPage.Program("番組B", new[] { 3 }, new string[0], TestPage.Content("第1回", "1/1", "http://127.0.0.1/b"));
            // The lanes are 7 (a), 8 (b), 9 (a and b) and 10 (empty).
            var list = TestPage.Fetch(TestPage.Html(new[] { a, b }, new[] { a }, new[] { b }, new[] { a, b }, new string[0]), new List<string>(), out var dic);

            // The test expects a fifth key, 不定期配信, although no lane is built for it.
            Assert.Equal(new[] { "新番組", "PREMIUM", "ランキング", "アニメ・ゲーム", "不定期配信" }, dic.Keys);
            // Assert.Same requires the dictionary to hold the very items in the list, not copies.
            Assert.Same(list[0], dic["新番組"].Single());
            Assert.Same(list[1], dic["PREMIUM"].Single());
            Assert.Equal(2, dic["ランキング"].Count);
            Assert.Empty(dic["アニメ・ゲーム"]);
        }

        [Fact]
        public void DatesAreReadAsMonthDayOfThisOrLastYear()
        {
            // Tomorrow's month and day has not yet come this year, so it is expected to be read as
            // last year's date.
            var tomorrow = DateTime.Today.AddDays(1);
            // This walks back from this year until 5 January falls on a Monday; the FixYear
            // program's "1/5" on day 1 is expected to land in that year.
            var fix = new DateTime(DateTime.Today.Year, 1, 5);
            while (fix.DayOfWeek != DayOfWeek.Monday)
            {
                fix = new DateTime(fix.Year - 1, 1, 5);
            }
            var html = TestPage.Html(new[]
            {
                TestPage.Program("番組A", new[] { 1 }, new string[0],
                    TestPage.Content("第1回", "1/5", "http://127.0.0.1/1"),
                    TestPage.Content("第2回", tomorrow.Month + "/" + tomorrow.Day, "http://127.0.0.1/2"),
                    TestPage.Content("第3回", "x/y", "http://127.0.0.1/3"),
                    TestPage.Content("第4回", "1/6", "")),
                TestPage.Program("Lump of Sugar放送部", new[] { 1 }, new string[0], TestPage.Content("第1回", "1/5", "http://127.0.0.1/4")),
            });
            var log = new List<string>();
            var list = TestPage.Fetch(html, log, out _);

            // Five contents are built, and the one with an empty URL is expected to be dropped,
            // leaving four.
            Assert.Equal(4, list.Count);
            Assert.Equal(new DateTime(DateTime.Today.Year, 1, 5), list[0].更新日);
            // On 31 December, tomorrow is already in next year and is kept as is; on any other day
            // it moves back one year.
            Assert.Equal(tomorrow.Year == DateTime.Today.Year ? tomorrow.AddYears(-1) : tomorrow, list[1].更新日);
            // The unparseable "x/y" gives the default DateTime and a log line.
            Assert.Equal(new DateTime(), list[2].更新日);
            Assert.Contains("異常な日付が入りました => x/y", log);
            Assert.Equal(fix, list[3].更新日);
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            // Loading first makes the untouched settings start from stored values. The in-memory
            // values are then overwritten after Save, so only Load can bring back 1, the folder
            // and true.
            RegistryConfig.Load();
            RegistryConfig.ExtractMode = 1;
            RegistryConfig.SaveFolder = "/tmp/保存先";
            RegistryConfig.ConvertMP3 = true;
            RegistryConfig.Save();
            RegistryConfig.ExtractMode = 0;
            RegistryConfig.SaveFolder = "";
            RegistryConfig.ConvertMP3 = false;

            RegistryConfig.Load();

            Assert.Equal(1, RegistryConfig.ExtractMode);
            Assert.Equal("/tmp/保存先", RegistryConfig.SaveFolder);
            Assert.True(RegistryConfig.ConvertMP3);
            // DeleteAll followed by Load keeps these values from reaching later tests.
            RegistryConfig.DeleteAll();
            RegistryConfig.Load();
        }
    }
}
