/*
 * MainForm is the main window. 取得 reads the program list with the mode chosen in the settings
 * (0: the embedded IE page, 1: a saved HTML file run through Jint, 2: the embedded WebView2 page)
 * and hands Common.GetOnsenProgramJson a SendJS for it, off the UI thread. The result is shown in
 * the list through the category filter; 保存 saves the checked rows with Downloader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Jint;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace OnsenV4
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Page that both embedded browsers open when they are created.
        /// </summary>
        internal const string ONSEN_URL = "https://www.onsen.ag/";

        /// <summary>
        /// 一覧の列。ProgramItem のプロパティ名をそのまま見出しにする。
        /// </summary>
        private static readonly string[] COLUMNS = { "番組名", "話数", "更新日", "カテゴリー", "メディア種別", "出演者", "ゲスト", "プレミアム", "新着フラグ", "Stat", "ストリーミングURL", "画像URL" };

        /// <summary>
        /// レーンで選ぶ絞り込みと、GetOnsenProgramJson が返す辞書のキーの対応
        /// </summary>
        private static readonly Dictionary<OnsenEnum.Category, string> LANE_KEYS = new Dictionary<OnsenEnum.Category, string>
        {
            { OnsenEnum.Category.新番組, "新番組" },
            { OnsenEnum.Category.プレミアム, "PREMIUM" },
            { OnsenEnum.Category.ランキング, "ランキング" },
            { OnsenEnum.Category.アニメゲーム, "アニメ・ゲーム" },
        };

        /// <summary>
        /// Full list from the last successful fetch; each fetch replaces it whole rather than
        /// merging.
        /// </summary>
        private List<ProgramItem> m_programList = new List<ProgramItem>();
        /// <summary>
        /// Lane lists keyed by the LANE_KEYS values, used by Filter for the lane categories.
        /// </summary>
        private Dictionary<string, List<ProgramItem>> m_categoryDic = new Dictionary<string, List<ProgramItem>>();
        /// <summary>
        /// Checks are held by ProgramItem reference here rather than in the ListView, so they
        /// survive RefreshList rebuilding the rows for another filter.
        /// </summary>
        private readonly HashSet<ProgramItem> m_checked = new HashSet<ProgramItem>();
        /// <summary>
        /// Each thumbnail URL is requested at most once per run, including URLs whose download
        /// failed.
        /// </summary>
        private readonly HashSet<string> m_thumbRequested = new HashSet<string>();
        /// <summary>
        /// True while RefreshList sets Checked on new rows, so listView1_ItemChecked ignores those
        /// programmatic changes.
        /// </summary>
        private bool m_bUpdating;

        /// <summary>
        /// Starts at -1 so the first SetupBrowser call differs from a setting of 0, 1 or 2 and
        /// builds the browser.
        /// </summary>
        private int m_browserMode = -1;
        private WebBrowser webBrowser;
        private WebView2 webView;

        public MainForm()
        {
            this.InitializeComponent();

            // The combo lists Category names in enum value order, and RefreshList casts
            // SelectedIndex straight back to Category, so the two line up only while the enum
            // values run 0, 1, 2 without gaps.
            foreach (string name in Enum.GetNames(typeof(OnsenEnum.Category)))
            {
                this.cmbFilter.Items.Add(name);
            }
            foreach (string col in COLUMNS)
            {
                this.listView1.Columns.Add(col, 120);
            }
            // This raises SelectedIndexChanged, which runs RefreshList on the still empty list.
            this.cmbFilter.SelectedIndex = 0;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            RegistryConfig.LoadWindow();
            // Empty values mean nothing was saved; Manual is needed or the form's StartPosition
            // would override the restored Location.
            if (RegistryConfig._WindowLocation != Point.Empty)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = RegistryConfig._WindowLocation;
            }
            if (RegistryConfig._WindowSize != Size.Empty)
            {
                this.Size = RegistryConfig._WindowSize;
            }
            if (RegistryConfig._WindowMaximum)
            {
                this.WindowState = FormWindowState.Maximized;
            }

            // Runs after the window is placed, so the browser is built at the restored size.
            this.ApplySettings();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 最大化・最小化中は元に戻したときの位置と大きさを保存する
            Rectangle bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            // The maximized flag is stored separately so the next start opens at the normal bounds
            // and then maximizes; a minimized window is saved as not maximized.
            RegistryConfig._WindowMaximum = this.WindowState == FormWindowState.Maximized;
            RegistryConfig._WindowLocation = bounds.Location;
            RegistryConfig._WindowSize = bounds.Size;
            RegistryConfig.SaveWindow();
        }

        /// <summary>
        /// 設定値をブラウザ・一覧に反映する。起動時と設定ウィンドウを閉じたときに呼ぶ。
        /// </summary>
        private void ApplySettings()
        {
            this.SetupBrowser();
            try
            {
                // A value the Font constructor rejects is logged and the previous font stays,
                // while the list is still refreshed.
                this.listView1.Font = new Font(RegistryConfig.ListFontName, RegistryConfig.ListFontSize);
            }
            catch (Exception ex)
            {
                this.AddLog("フォントを設定できませんでした => " + ex.Message);
            }
            this.RefreshList();
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The dialog result is ignored, so settings are reapplied even after Cancel.
            using (Config conf = new Config())
            {
                conf.ShowDialog(this);
            }
            this.ApplySettings();
        }

        /// <summary>
        /// 取得方式に合わせて、IE(0)・新Edge(2)のブラウザを作り直す。HTML貼り付け(1)ではブラウザを出さない。
        /// </summary>
        private void SetupBrowser()
        {
            int mode = RegistryConfig.ExtractMode;
            // An unchanged mode keeps the existing browser and its loaded page, so closing the
            // settings dialog does not reload it.
            if (mode == this.m_browserMode)
            {
                return;
            }
            // The mode is recorded before creation, so a failed creation is not retried until the
            // mode setting changes.
            this.m_browserMode = mode;

            // The controls are copied first because disposing a control removes it from the
            // collection being enumerated.
            foreach (Control c in this.pnlBrowser.Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            this.webBrowser = null;
            this.webView = null;
            this.pnlBrowser.Visible = mode == 0 || mode == 2;

            try
            {
                if (mode == 0)
                {
                    this.webBrowser = new WebBrowser();
                    this.webBrowser.ScriptErrorsSuppressed = true;
                    this.webBrowser.Dock = DockStyle.Fill;
                    this.pnlBrowser.Controls.Add(this.webBrowser);
                    this.webBrowser.Navigate(ONSEN_URL);
                }
                else if (mode == 2)
                {
                    // Repeats until the runtime is found, the user declines, or installation
                    // reports failure; both exits leave the panel shown with no browser.
                    while (!OpenEdge.IsCheckWebView2Runtime())
                    {
                        if (MessageBox.Show("Microsoft Edge (Chromium) WebView2 ランタイムがインストールされていません。自動ダウンロードしてインストールしますか？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                        {
                            this.AddLog("WebView2 ランタイムがないため、新Edgeで取得できません");
                            return;
                        }

                        if (!OpenEdge.InstallWebView2Runtime())
                        {
                            return;
                        }
                    }

                    this.webView = new WebView2();
                    // Config のログインボタンと同じプロファイルを使う。Source より先に設定する
                    this.webView.CreationProperties = new CoreWebView2CreationProperties();
                    this.webView.CreationProperties.UserDataFolder = OpenEdge.WEBVIEW2_USER_DATA_PATH;
                    this.webView.Dock = DockStyle.Fill;
                    this.pnlBrowser.Controls.Add(this.webView);
                    // Setting Source starts the WebView2 initialization, which completes
                    // asynchronously.
                    this.webView.Source = new Uri(ONSEN_URL);
                }
            }
            catch (Exception ex)
            {
                this.AddLog("ブラウザを起動できませんでした => " + ex.Message);
            }
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // Any value other than 1 or 2 uses the IE page.
            switch (RegistryConfig.ExtractMode)
            {
                case 1:
                    this.GetFromHtml();
                    break;
                case 2:
                    this.StartFetch(this.SendJS_Edge, null);
                    break;
                default:
                    this.StartFetch(this.SendJS_IE, null);
                    break;
            }
        }

        /// <summary>
        /// IEで表示中のページでスクリプトを実行する (UIスレッドで実行)
        /// </summary>
        private string SendJS_IE(string script)
        {
            // Called from the fetch worker, so Invoke runs the script on the UI thread that owns
            // the browser; a null result becomes an empty string through Convert.ToString.
            return (string)this.Invoke((Func<string>)(() => Convert.ToString(this.webBrowser.Document.InvokeScript("eval", new object[] { script }))));
        }

        /// <summary>
        /// WebView2で表示中のページでスクリプトを実行する。結果はJSON文字列で返るので戻す。
        /// </summary>
        private string SendJS_Edge(string script)
        {
            // Invoke only starts ExecuteScriptAsync on the UI thread and returns its Task; the
            // worker then blocks on Result while the UI thread stays free to complete it. The
            // value arrives JSON-encoded, so a script returning abc yields the quoted text "abc",
            // which goes through Common.ToObject<string>.
            var task = (Task<string>)this.Invoke((Func<Task<string>>)(() => this.webView.ExecuteScriptAsync(script)));
            return Common.ToObject<string>(task.Result);
        }

        /// <summary>
        /// 保存したHTMLファイルのインラインスクリプトを実行し、window をグローバルオブジェクトとして SendJS を返す。
        /// </summary>
        internal static Common.SendJS CreateHtmlSendJS(string html, Common.NotifyAddLog EventNotifyAddLog)
        {
            var engine = new Engine();
            // Makes the global object reachable as window, so page scripts that read or assign
            // window properties work.
            engine.Execute("var window = this;");
            // Matches only inline script blocks with no src attribute; Singleline lets a body span
            // lines, and the lazy body stops at the first closing tag.
            foreach (Match m in Regex.Matches(html, @"<script(?![^>]*\bsrc\s*=)[^>]*>(.*?)</script\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                try
                {
                    // Scripts run in page order; a failing one is logged and the rest still run
                    // against whatever state it left.
                    engine.Execute(m.Groups[1].Value);
                }
                catch (Exception ex)
                {
                    EventNotifyAddLog?.Invoke("スクリプトを実行できませんでした => " + ex.Message);
                }
            }
            // The engine lives on in this delegate, so later calls see the globals the page
            // scripts defined.
            return script => engine.Evaluate(script).ToString();
        }

        private void GetFromHtml()
        {
            if (!string.IsNullOrEmpty(RegistryConfig.LastHTMLPath))
            {
                this.openFileDialog1.InitialDirectory = Path.GetDirectoryName(RegistryConfig.LastHTMLPath);
                this.openFileDialog1.FileName = Path.GetFileName(RegistryConfig.LastHTMLPath);
            }
            if (this.openFileDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            string path = this.openFileDialog1.FileName;
            // Remembered before reading, so the next dialog opens there even if reading fails.
            RegistryConfig.LastHTMLPath = path;
            RegistryConfig.Save();

            string html;
            try
            {
                html = File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                this.AddLog("HTMLファイルを読み込めませんでした => " + ex.Message);
                return;
            }

            Common.SendJS sendJS = null;
            // The engine is built on the first call, which happens on StartFetch's worker thread,
            // so running the page scripts does not block the UI; later calls reuse the cached
            // delegate. With DeleteHTML the path is passed so the file goes only after a
            // successful fetch.
            this.StartFetch(script => (sendJS = sendJS ?? CreateHtmlSendJS(html, this.AddLog))(script), RegistryConfig.DeleteHTML ? path : null);
        }

        /// <summary>
        /// 番組一覧の取得をUIスレッド外で行い、終わったら NotifyComplete で一覧へ戻す。例外はログに出す。
        /// </summary>
        private void StartFetch(Common.SendJS sendJS, string deletePath)
        {
            // Stays disabled until FetchComplete runs, so only one fetch runs at a time.
            this.btnGet.Enabled = false;
            Common.NotifyComplete complete = this.FetchComplete;
            Task.Run(() =>
            {
                bool bRet = false;
                List<ProgramItem> list = null;
                Dictionary<string, List<ProgramItem>> dic = null;
                try
                {
                    // Runs on a worker thread; AddLog marshals itself to the UI thread.
                    bRet = Common.GetOnsenProgramJson(sendJS, this.AddLog, out list, out dic);
                    if (bRet && deletePath != null)
                    {
                        File.Delete(deletePath);
                        this.AddLog("HTMLファイルを削除しました => " + deletePath);
                    }
                }
                catch (Exception ex)
                {
                    bRet = false;
                    this.AddLog("番組情報の取得に失敗しました => " + ex.Message);
                }
                // Posted on success and failure alike, so the button is always re-enabled.
                this.BeginInvoke(complete, bRet, list, dic);
            });
        }

        private void FetchComplete(bool bRet, List<ProgramItem> list, Dictionary<string, List<ProgramItem>> dic)
        {
            this.btnGet.Enabled = true;
            if (!bRet)
            {
                // A failed fetch keeps the previous list on screen.
                return;
            }
            this.m_programList = list;
            this.m_categoryDic = dic;
            // Checks belonged to the previous list, so they are dropped.
            this.m_checked.Clear();
            this.RefreshList();
            this.AddLog(list.Count + " 件の番組を取得しました");
        }

        /// <summary>
        /// ALL は全件、レーン(新番組・プレミアム・ランキング・アニメゲーム)は取得時のレーン、それ以外はカテゴリーで絞り込む。
        /// </summary>
        internal static List<ProgramItem> Filter(OnsenEnum.Category cat, List<ProgramItem> list, Dictionary<string, List<ProgramItem>> dic)
        {
            if (cat == OnsenEnum.Category.ALL)
            {
                // Returns the caller's list itself, not a copy.
                return list;
            }
            if (LANE_KEYS.TryGetValue(cat, out string key))
            {
                // A lane missing from the dictionary shows an empty list.
                return dic.TryGetValue(key, out List<ProgramItem> lane) ? lane : new List<ProgramItem>();
            }
            return list.Where(x => x.カテゴリー == cat).ToList();
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (this.m_bUpdating)
            {
                return;
            }
            // RefreshList stores the ProgramItem in Tag for every row.
            var item = (ProgramItem)e.Item.Tag;
            if (e.Item.Checked)
            {
                this.m_checked.Add(item);
            }
            else
            {
                this.m_checked.Remove(item);
            }
        }

        private static string[] GetRowTexts(ProgramItem item)
        {
            // Each COLUMNS entry must name a public ProgramItem property; lists are joined with
            // the Delimiter setting, dates shown as yyyy/MM/dd, and other values use
            // Convert.ToString, which gives an empty string for null.
            return COLUMNS.Select(col =>
            {
                object v = typeof(ProgramItem).GetProperty(col).GetValue(item);
                if (v is List<string> names)
                {
                    return string.Join(RegistryConfig.Delimiter, names);
                }
                return v is DateTime d ? d.ToString("yyyy/MM/dd") : Convert.ToString(v);
            }).ToArray();
        }

        /// <summary>
        /// 絞り込みに合わせて一覧を作り直す。チェックは m_checked、状態は ProgramItem が持つので作り直しても残る。
        /// </summary>
        private void RefreshList()
        {
            // SelectedIndex is -1 when nothing is selected; Math.Max maps that to the first
            // category.
            var cat = (OnsenEnum.Category)Math.Max(0, this.cmbFilter.SelectedIndex);
            var items = Filter(cat, this.m_programList, this.m_categoryDic);

            this.m_bUpdating = true;
            this.listView1.BeginUpdate();
            this.listView1.Items.Clear();
            this.listView1.SmallImageList = RegistryConfig.ShowThumbs ? this.imageList1 : null;
            foreach (var item in items)
            {
                var lvi = new ListViewItem(GetRowTexts(item));
                lvi.Tag = item;
                lvi.Checked = this.m_checked.Contains(item);
                // Only images already cached are attached now; LoadThumbs attaches the rest as
                // they arrive.
                if (RegistryConfig.ShowThumbs && !string.IsNullOrEmpty(item.画像URL) && this.imageList1.Images.ContainsKey(item.画像URL))
                {
                    lvi.ImageKey = item.画像URL;
                }
                this.listView1.Items.Add(lvi);
            }

            this.AutoResizeColumns();
            this.listView1.EndUpdate();
            this.m_bUpdating = false;

            if (RegistryConfig.ShowThumbs)
            {
                // HashSet.Add returns false for a URL already requested, so each URL is downloaded
                // at most once per run.
                this.LoadThumbs(items.Select(x => x.画像URL).Where(url => !string.IsNullOrEmpty(url) && this.m_thumbRequested.Add(url)).Distinct().ToList());
            }
        }

        /// <summary>
        /// ListAutoResize のとき、番組名以外の列を文字に合わせる。
        /// </summary>
        private void AutoResizeColumns()
        {
            if (!RegistryConfig.ListAutoResize)
            {
                return;
            }
            foreach (ColumnHeader col in this.listView1.Columns)
            {
                if (col.Text == "番組名")
                {
                    continue;
                }
                // Width is the widest of the header and every cell plus 16 pixels, e.g. a 40-pixel
                // header and a 95-pixel longest cell give 111; 番組名 keeps its width.
                int width = TextRenderer.MeasureText(col.Text, this.listView1.Font).Width;
                foreach (ListViewItem lvi in this.listView1.Items)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(lvi.SubItems[col.Index].Text, this.listView1.Font).Width);
                }
                col.Width = width + 16;
            }
        }

        /// <summary>
        /// サムネイル画像をUIスレッド外で取得し、届いたものから行に付ける。取得できない画像は付けない。
        /// </summary>
        private void LoadThumbs(List<string> urls)
        {
            if (urls.Count == 0)
            {
                return;
            }
            // URLs are downloaded one after another on a single worker task; a failed URL is
            // skipped and the loop continues.
            Task.Run(() =>
            {
                foreach (string url in urls)
                {
                    try
                    {
                        Image img;
                        using (var client = new WebClient())
                        {
                            // The MemoryStream is not disposed because an Image created from a
                            // stream needs that stream for its lifetime.
                            img = Image.FromStream(new MemoryStream(client.DownloadData(url)));
                        }
                        this.BeginInvoke((Action)(() =>
                        {
                            // Runs on the UI thread; rows shown now get the image here, and rows
                            // built later find it by key in RefreshList.
                            this.imageList1.Images.Add(url, img);
                            foreach (ListViewItem lvi in this.listView1.Items)
                            {
                                if (((ProgramItem)lvi.Tag).画像URL == url)
                                {
                                    lvi.ImageKey = url;
                                }
                            }
                        }));
                    }
                    catch (Exception)
                    {
                        // 取得できない画像は表示しない
                    }
                }
            });
        }

        /// <summary>
        /// チェックされた番組を順に保存する。状態は一覧の Stat 列に出る。
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Targets follow m_programList order and include checked items hidden by the current
            // filter.
            var targets = this.m_programList.Where(this.m_checked.Contains).ToList();
            if (targets.Count == 0)
            {
                this.AddLog("保存する番組にチェックを入れてください");
                return;
            }

            foreach (var item in targets)
            {
                // Every target is marked up front so the list shows all queued items before the
                // first save starts.
                item.Stat = OnsenEnum.Status.DownloadFlaged;
                this.UpdateRow(item);
            }

            this.btnSave.Enabled = false;
            Task.Run(() =>
            {
                foreach (var item in targets)
                {
                    // Saves run one at a time on a worker thread, each blocking until its ffmpeg
                    // exits.
                    Downloader.Save(item, this.AddLog);
                    this.BeginInvoke((Action)(() => this.UpdateRow(item)));
                }
                this.BeginInvoke((Action)(() =>
                {
                    this.btnSave.Enabled = true;
                    // Column widths are recomputed because the Stat texts have changed.
                    this.AutoResizeColumns();
                    this.AddLog("保存処理が終了しました");
                }));
            });
        }

        private void UpdateRow(ProgramItem item)
        {
            foreach (ListViewItem lvi in this.listView1.Items)
            {
                // Compares by reference; an item not currently shown updates no row.
                if (lvi.Tag == item)
                {
                    // The subitem index is the position of Stat in COLUMNS, which is 9.
                    lvi.SubItems[Array.IndexOf(COLUMNS, "Stat")].Text = item.Stat.ToString();
                }
            }
        }

        private void AddLog(string strMsg)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the message without making the worker wait for the UI thread.
                this.BeginInvoke((Action<string>)this.AddLog, strMsg);
                return;
            }
            this.txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + strMsg + "\r\n");
        }
    }
}
