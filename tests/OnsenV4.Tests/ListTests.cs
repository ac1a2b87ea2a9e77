/*
 * Drives MainForm through reflection on its private list view, filter combo box, FetchComplete and
 * ApplySettings. The tests check filtering, row checks and status across filter changes. They also
 * check that the browser panel follows ExtractMode, that OpenEdge shows the site and that the
 * static Filter keeps lanes apart from weekdays. The shared programs are A (day 1), B (day 2) and
 * C (no days).
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace OnsenV4.Tests
{
    public class ListTests
    {
        /// <summary>
        /// Each field is program JSON with one episode. A is expected to fall under 月曜日, B under
        /// 火曜日 and C under 不定期配信.
        /// </summary>
        private static readonly string A = TestPage.Program("番組A", new[] { 1 }, new string[0], TestPage.Content("第1回", "1/1", "http://127.0.0.1/a"));
        private static readonly string B = TestPage.Program("番組B", new[] { 2 }, new string[0], TestPage.Content("第1回", "1/1", "http://127.0.0.1/b"));
        private static readonly string C = TestPage.Program("番組C", new int[0], new string[0], TestPage.Content("第1回", "1/1", "http://127.0.0.1/c"));

        [Fact]
        public void FilterShowsTheChosenRowsAndKeepsChecksAndStat()
        {
            RegistryConfig.Load();
            // Only B is placed in lane 7, which is 新番組.
            var list = TestPage.Fetch(TestPage.Html(new[] { A, B, C }, new[] { B }), new List<string>(), out var dic);
            using (var form = new MainForm())
            {
                var lv = TestPage.Field<ListView>(form, "listView1");
                var cmb = TestPage.Field<ComboBox>(form, "cmbFilter");
                // FetchComplete is invoked with true, the list and the dictionary, as after a
                // successful fetch.
                TestPage.Call(form, "FetchComplete", true, list, dic);
                string[] Rows(OnsenEnum.Category cat)
                {
                    // Using the enum's value as the index means the combo box entries are expected
                    // to follow the enum's order. Changing the selection is expected to rebuild
                    // the rows.
                    cmb.SelectedIndex = (int)cat;
                    return lv.Items.Cast<ListViewItem>().Select(x => x.Text).ToArray();
                }

                Assert.Equal(new[] { "番組A", "番組B", "番組C" }, Rows(OnsenEnum.Category.ALL));
                // Row 1 is program B. Its check and its Stat must survive the filter changes
                // below, so they are expected to live on the item rather than on the row.
                lv.Items[1].Checked = true;
                list[1].Stat = OnsenEnum.Status.Downloaded;
                Assert.Equal(new[] { "番組A" }, Rows(OnsenEnum.Category.月曜日));
                Assert.Equal(new[] { "番組B" }, Rows(OnsenEnum.Category.新番組));
                Assert.True(lv.Items[0].Checked);
                // Column 9 shows the item's status text.
                Assert.Equal("Downloaded", lv.Items[0].SubItems[9].Text);
                Assert.Equal(new[] { "番組C" }, Rows(OnsenEnum.Category.不定期配信));
                // After returning to ALL, only B should still be checked.
                Assert.Equal(new[] { false, true, false }, Rows(OnsenEnum.Category.ALL).Select((x, i) => lv.Items[i].Checked));
            }
        }

        [Fact]
        public void BrowserFollowsTheFetchModeAfterTheSettingsClose()
        {
            RegistryConfig.Load();
            // Mode 0 is expected to show the panel with a single WebBrowser. Mode 1, applied
            // through ApplySettings, should hide the panel and empty it.
            RegistryConfig.ExtractMode = 0;
            using (var form = new MainForm())
            {
                var panel = TestPage.Field<Panel>(form, "pnlBrowser");
                form.Show();
                Assert.True(panel.Visible);
                Assert.IsType<WebBrowser>(panel.Controls.Cast<Control>().Single());

                RegistryConfig.ExtractMode = 1;
                TestPage.Call(form, "ApplySettings");
                Assert.False(panel.Visible);
                Assert.Empty(panel.Controls);
            }
        }

        [Fact]
        public void EdgeLoginOpensTheSiteInAShownWindow()
        {
            // Constructing OpenEdge is expected to open a visible form holding a WebView2. The
            // test finds that form among the open forms and disposes it.
            new OpenEdge();
            using (var form = Application.OpenForms.Cast<Form>().Single(f => f.Controls.OfType<WebView2>().Any()))
            {
                Assert.True(form.Visible);
                Assert.Equal("https://www.onsen.ag/", form.Controls.OfType<WebView2>().Single().Source.AbsoluteUri);
            }
        }

        [Fact]
        public void LanesFilterByLaneAndWeekdaysByCategory()
        {
            var list = TestPage.Fetch(TestPage.Html(new[] { A, B }, new[] { B }), new List<string>(), out var dic);

            // Lane categories such as 新番組 and 土日 select through the dictionary, and weekday
            // categories select by the item's own category. With an empty dictionary, a lane
            // category yields nothing.
            Assert.Same(list[1], MainForm.Filter(OnsenEnum.Category.新番組, list, dic).Single());
            Assert.Empty(MainForm.Filter(OnsenEnum.Category.土日, list, dic));
            Assert.Same(list[1], MainForm.Filter(OnsenEnum.Category.火曜日, list, dic).Single());
            Assert.Empty(MainForm.Filter(OnsenEnum.Category.アニメゲーム, list, new Dictionary<string, List<ProgramItem>>()));
        }
    }
}
