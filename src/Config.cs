/*
 * Config is a settings form. Config_Load copies every value from the static RegistryConfig into
 * the controls. Correlation and Preview keep the dependent controls and the extension preview
 * consistent whenever the output format or advanced mode changes. The OK button's path runs Save,
 * which writes the controls back and calls RegistryConfig.Save. m_bClose tells that path apart
 * from a plain close, which asks for confirmation instead. The other buttons open helper windows:
 * folder and file pickers, the font dialog, IE settings, the command description window and a
 * WebView2 login, plus a registry wipe that ends or restarts the application.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace OnsenV4
{
    public class Config : Form
    {
        /// <summary>
        /// Set to true only by btnOK_Click just before Close, so Config_FormClosing knows to skip
        /// its discard prompt.
        /// </summary>
        private bool m_bClose;
        private IContainer components;
        private Button btnOK;
        private TextBox txtDownloadPath;
        private Button btnFolderDlg;
        private CheckBox chkRenameOlder;
        private RadioButton rbIE;
        private RadioButton rbEdge;
        private RadioButton rbHTML;
        private TextBox txtFFMpegCmdLine_Movie;
        private CheckBox chkAudioM4A;
        private CheckBox chkShowThumbs;
        private CheckBox chkWaitMode;
        private CheckBox chkUpdateCheck;
        private CheckBox chkMP3CBRMode;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private CheckBox chkHideFFMpeg;
        private GroupBox groupBox3;
        private Label label1;
        private GroupBox groupBox4;
        private GroupBox groupBox6;
        private RadioButton rbMP4;
        private RadioButton rbMP3;
        private Label label2;
        private Label lblMovie;
        private CheckBox chkStdOutLog;
        private ToolTip toolTip1;
        private Label lblSound;
        private TextBox txtFFMpegCmdLine_Sound;
        private Button btnCmdDescription;
        private CheckBox chkFFMpegProModeUnlock;
        private CheckBox chkEmbeddedTag;
        private CheckBox chkEmbeddedThumbs;
        private Button btnFont;
        private FontDialog fontDialog1;
        private CheckBox chkAutoResize_Without_Program;
        private Button btnIEConfig;
        private Button btnClear;
        private CheckBox chkPadding0;
        private TextBox txtDelimiter;
        private Label label3;
        private Button btnEdgeLogin;
        private CheckBox chkCreateFolder;
        private Label label4;
        private Button btnFileDlg;
        private TextBox txtFFmpegPath;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// Tests only the form's top-left corner against each screen's working area and returns
        /// true on the first match. A form whose corner is off every screen reports false, even if
        /// part of its body is visible.
        /// </summary>
        public Boolean IsOnScreen(Form form)
        {
            foreach (Screen scrn in Screen.AllScreens)
            {
                Point formTopLeft = new Point(form.Left, form.Top);
                if (scrn.WorkingArea.Contains(formTopLeft)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Created along with this form. btnCmdDescription_Click replaces it once it has been
        /// disposed, for example after the user closes that window.
        /// </summary>
        CmdDescriptionForm cdf = new CmdDescriptionForm();

        public Config()
        {
            this.InitializeComponent();
        }

        private void btnFolderDlg_Click(object sender, EventArgs e)
        {
            FolderSelect dlg = new FolderSelect();
            dlg.Path = this.txtDownloadPath.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                this.txtDownloadPath.Text = dlg.Path;
            }
        }

        /// <summary>
        /// m_bClose must be set before Close, because Close raises FormClosing synchronously and
        /// the handler reads the flag.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Save();
            this.m_bClose = true;
            base.Close();
        }

        /// <summary>
        /// Copies each control into its RegistryConfig property and persists them with
        /// RegistryConfig.Save at the end. SaveSaveSetting runs first so the format choices are
        /// part of that final save.
        /// </summary>
        private void Save()
        {
            RegistryConfig.OlderClassifier = chkRenameOlder.Checked;
            RegistryConfig.SaveFolder = this.txtDownloadPath.Text;
            RegistryConfig.ShowThumbs = this.chkShowThumbs.Checked;
            RegistryConfig.WaitMode = this.chkWaitMode.Checked;
            RegistryConfig.UpdateCheck = this.chkUpdateCheck.Checked;

            // The mapping of 0 = IE, 1 = HTML, 2 = Edge must match Config_Load. If no button is
            // checked, ExtractMode keeps its previous value.
            if (this.rbIE.Checked)
            {
                RegistryConfig.ExtractMode = 0;
            }
            else if (this.rbHTML.Checked)
            {
                RegistryConfig.ExtractMode = 1;
            }
            else if (this.rbEdge.Checked)
            {
                RegistryConfig.ExtractMode = 2;
            }

            RegistryConfig.HideFFMpeg = this.chkHideFFMpeg.Checked;
            RegistryConfig.FFMpegProModeUnlock = this.chkFFMpegProModeUnlock.Checked;
            RegistryConfig.OutputStdLog = this.chkStdOutLog.Checked;

            if (string.IsNullOrEmpty(this.txtFFMpegCmdLine_Movie.Text) || string.IsNullOrEmpty(this.txtFFMpegCmdLine_Sound.Text))
            {
                RegistryConfig.FFMpegProModeUnlock = false;
            }
            else
            {
                RegistryConfig.FFMpegProModeUnlock = this.chkFFMpegProModeUnlock.Checked;
            }

            RegistryConfig.FFMpegCmdLine_Movie = this.txtFFMpegCmdLine_Movie.Text;
            RegistryConfig.FFMpegCmdLine_Sound = this.txtFFMpegCmdLine_Sound.Text;

            RegistryConfig.FFMpegPath = this.txtFFmpegPath.Text;

            RegistryConfig.EmbeddedThumbs = this.chkEmbeddedThumbs.Checked;
            RegistryConfig.EmbeddedTag = this.chkEmbeddedTag.Checked;

            // The size is cast to int, so 10.5 pt is stored as 10. If the font dialog was
            // cancelled, the font loaded at startup is written back.
            RegistryConfig.ListFontName = this.fontDialog1.Font.Name;
            RegistryConfig.ListFontSize = (int)this.fontDialog1.Font.Size;

            RegistryConfig.ListAutoResize = chkAutoResize_Without_Program.Checked;

            RegistryConfig.Padding0 = this.chkPadding0.Checked;
            RegistryConfig.Delimiter = this.txtDelimiter.Text;
            RegistryConfig.CreateFolder = this.chkCreateFolder.Checked;

            SaveSaveSetting();
            RegistryConfig.Save();
        }

        private void Config_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only for a user close that did not come through OK; other close
            // reasons skip it. Answering No cancels the close, and Yes closes without saving.
            if (((e.CloseReason == CloseReason.UserClosing) && !this.m_bClose) && (MessageBox.Show(this, "設定を保存せずに設定ウィンドウを閉じますか？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Event handlers are wired in InitializeComponent, so these assignments fire
        /// CheckedChanged and TextChanged whenever a value differs from its designer default. The
        /// explicit calls at the end cover the cases where no event fired.
        /// </summary>
        private void Config_Load(object sender, EventArgs e)
        {
            this.chkRenameOlder.Checked = RegistryConfig.OlderClassifier;
            this.txtDownloadPath.Text = RegistryConfig.SaveFolder;
            this.chkShowThumbs.Checked = RegistryConfig.ShowThumbs;
            this.chkWaitMode.Checked = RegistryConfig.WaitMode;
            this.chkUpdateCheck.Checked = RegistryConfig.UpdateCheck;

            // The designer checks rbIE by default. If the stored value is outside 0 to 2, all
            // three buttons end up unchecked.
            this.rbIE.Checked = RegistryConfig.ExtractMode == 0;
            this.rbHTML.Checked = RegistryConfig.ExtractMode == 1;
            this.rbEdge.Checked = RegistryConfig.ExtractMode == 2;

            this.chkHideFFMpeg.Checked = RegistryConfig.HideFFMpeg;
            this.chkFFMpegProModeUnlock.Checked = RegistryConfig.FFMpegProModeUnlock;

            this.chkStdOutLog.Checked = RegistryConfig.OutputStdLog;

            // Correlation runs again later in this method and empties both boxes when advanced
            // mode is off. They therefore keep the loaded text only when advanced mode is on.
            this.txtFFMpegCmdLine_Movie.Text = RegistryConfig.FFMpegCmdLine_Movie;
            this.txtFFMpegCmdLine_Sound.Text = RegistryConfig.FFMpegCmdLine_Sound;

            this.txtFFmpegPath.Text = RegistryConfig.FFMpegPath;

            this.chkEmbeddedThumbs.Checked = RegistryConfig.EmbeddedThumbs;
            this.chkEmbeddedTag.Checked = RegistryConfig.EmbeddedTag;

            this.chkPadding0.Checked = RegistryConfig.Padding0;
            this.txtDelimiter.Text = RegistryConfig.Delimiter;

            // The stored integer size is converted to float. A name Windows does not know falls
            // back to whatever substitute font GDI+ chooses.
            this.fontDialog1.Font = new System.Drawing.Font(RegistryConfig.ListFontName, RegistryConfig.ListFontSize);
            this.chkAutoResize_Without_Program.Checked = RegistryConfig.ListAutoResize;
            this.chkCreateFolder.Checked = RegistryConfig.CreateFolder;

            LoadSaveSetting();

            // Needed because an empty stored path leaves the text unchanged, so TextChanged never
            // fires to colour the box.
            UpdateFFmpegPath();

            Correlation();

            Preview();
        }

        /// <summary>
        /// Both buttons are set explicitly because the designer leaves neither checked; this way
        /// exactly one ends up selected.
        /// </summary>
        private void LoadSaveSetting()
        {
            Boolean bConvertMP3 = RegistryConfig.ConvertMP3;

            rbMP3.Checked = bConvertMP3;
            rbMP4.Checked = !bConvertMP3;

            chkAudioM4A.Checked = RegistryConfig.UseExtM4A;
            chkMP3CBRMode.Checked = RegistryConfig.MP3CBRMode;
        }

        /// <summary>
        /// Only rbMP3 is read; MP4 is whatever is left when MP3 is unchecked.
        /// </summary>
        private void SaveSaveSetting()
        {
            RegistryConfig.ConvertMP3 = rbMP3.Checked;

            RegistryConfig.MP3CBRMode  = chkMP3CBRMode.Checked;
            RegistryConfig.UseExtM4A = chkAudioM4A.Checked;
        }

        /// <summary>
        /// The video extension is always .mp4. Sound becomes .mp3 when MP3 is chosen, otherwise
        /// .m4a when that box is checked, otherwise .mp4. MP3 wins even if the now-disabled .m4a
        /// box stays checked; for example, MP4 with .m4a checked shows .mp4 for video and .m4a for
        /// sound.
        /// </summary>
        private void Preview()
        {
            string sExtMovie = ".mp4";
            string sExtSound = ".mp4";

            if (rbMP3.Checked)
            {
                sExtSound = ".mp3";
            }
            else if (chkAudioM4A.Checked)
            {
                sExtSound = ".m4a";
            }

            label2.Text = $"【動画】 {sExtMovie} 【音声】 {sExtSound}";
        }

        /// <summary>
        /// Enables each option only where it applies: the .m4a choice for MP4 and CBR for MP3.
        /// Advanced mode unlocks the command lines and locks the format group and both embedding
        /// boxes. It shows a 3-second balloon each time it runs with advanced mode on, including
        /// during load.
        /// </summary>
        private void Correlation()
        {
            if (rbMP3.Checked)
            {
                chkAudioM4A.Enabled = false;
                chkMP3CBRMode.Enabled = true;
            }
            else
            {
                chkAudioM4A.Enabled = true;
                chkMP3CBRMode.Enabled = false;
            }

            if (chkFFMpegProModeUnlock.Checked)
            {
                txtFFMpegCmdLine_Movie.Enabled = true;
                txtFFMpegCmdLine_Sound.Enabled = true;
                btnCmdDescription.Enabled = true;
                lblMovie.ForeColor = Color.Red;
                lblSound.ForeColor = Color.Red;

                groupBox6.Enabled = false;
                chkEmbeddedTag.Enabled = false;
                chkEmbeddedThumbs.Enabled = false;

                toolTip1.Show("上級者向け機能が解放されたため、使用できなくなりました。", groupBox6, 3000);
            }
            else
            {
                txtFFMpegCmdLine_Movie.Enabled = false;
                txtFFMpegCmdLine_Sound.Enabled = false;

                btnCmdDescription.Enabled = false;

                // This runs every time Correlation sees advanced mode off. Unchecking the box
                // therefore discards typed arguments, and re-checking it does not restore them.
                txtFFMpegCmdLine_Movie.Text = "";
                txtFFMpegCmdLine_Sound.Text = "";

                lblMovie.ForeColor = SystemColors.ControlDark;
                lblSound.ForeColor = SystemColors.ControlDark;

                groupBox6.Enabled = true;

                chkEmbeddedTag.Enabled = true;
                chkEmbeddedThumbs.Enabled = true;
            }
        }

        /// <summary>
        /// A switch between MP3 and MP4 fires this handler and rbMP4_CheckedChanged. The same work
        /// runs twice with the same result.
        /// </summary>
        private void rbMP3_CheckedChanged(object sender, EventArgs e)
        {
            Correlation();
            Preview();
        }

        private void rbMP4_CheckedChanged(object sender, EventArgs e)
        {
            Correlation();
            Preview();
        }

        private void chkAudioM4A_CheckedChanged(object sender, EventArgs e)
        {
            Correlation();
            Preview();
        }

        /// <summary>
        /// Reuses one non-modal description window owned by this form and creates a new one only
        /// after the old one is disposed. Hiding it first, if visible, lets Show be called on it
        /// again.
        /// </summary>
        private void btnCmdDescription_Click(object sender, EventArgs e)
        {
            if (cdf == null || cdf.IsDisposed)
            {
                cdf = new CmdDescriptionForm();
            }

            if (cdf.Visible)
            {
                cdf.Visible = false;
            }

            cdf.Show(this);

            // It is placed flush against this form's right edge. If its corner then lies on no
            // screen, it is placed at this form's top-left instead.
            cdf.Location = new Point(this.Location.X + this.Width, this.Location.Y);
            if (!this.IsOnScreen(cdf))
            {
                cdf.Location = this.Location;
            }
        }

        /// <summary>
        /// Preview is not needed here, since the extensions do not depend on advanced mode.
        /// </summary>
        private void chkFFMpegProModeUnlock_CheckedChanged(object sender, EventArgs e)
        {
            Correlation();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            // The result is ignored. On OK the dialog's Font changes and Save reads it later;
            // Cancel leaves the previous font.
            fontDialog1.ShowDialog();
        }

        private void btnIEConfig_Click(object sender, EventArgs e)
        {
            using (IEConfig ieconf = new IEConfig())
            {
                ieconf.ShowDialog();
            }
        }

        /// <summary>
        /// Nothing on this form is saved: the registry is wiped, then the process either exits at
        /// once with code 0 or restarts.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "設定を保存しているレジストリを消去しますか？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            RegistryConfig.DeleteAll();

            if (MessageBox.Show(this, "本ツールを再起動しますか？しない場合は終了します。", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                System.Environment.Exit(0);
            }
            else
            {
                Application.Restart();
            }
        }

        /// <summary>
        /// Loops until the runtime is detected. Each pass asks the user, tries an install and
        /// checks again; declining or a failed install leaves the method.
        /// </summary>
        private void btnEdgeLogin_Click(object sender, EventArgs e)
        {
            while (!(OpenEdge.IsCheckWebView2Runtime()))
            {
                if (MessageBox.Show("Microsoft Edge (Chromium) WebView2 ランタイムがインストールされていません。自動ダウンロードしてインストールしますか？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                if (!OpenEdge.InstallWebView2Runtime())
                {
                    return;
                }
            }

            MessageBox.Show(this, "Edgeを起動します。ログイン処理が終わったら、手動で×ボタンで閉じてください。", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            try
            {
                // The instance is not kept. Only construction is needed, and any exception it
                // throws is shown to the user below.
                OpenEdge op = new OpenEdge();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Edgeの起動に失敗しました。\r\n\r\n" + ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The current path pre-fills the dialog. UpdateFFmpegPath runs even when the dialog is
        /// cancelled, so the colour always matches the text.
        /// </summary>
        private void btnFileDlg_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.FileName = this.txtFFmpegPath.Text;

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtFFmpegPath.Text = this.openFileDialog1.FileName;
            }

            UpdateFFmpegPath();
        }

        /// <summary>
        /// Green marks an empty path, which the tooltip documents as using the ffmpeg.exe beside
        /// the executable, or an existing file. Coral marks anything else. File.Exists returns
        /// false for a folder or a malformed path rather than throwing.
        /// </summary>
        private void UpdateFFmpegPath()
        {
            if (string.IsNullOrEmpty(this.txtFFmpegPath.Text)) {
                this.txtFFmpegPath.BackColor = System.Drawing.Color.PaleGreen;
            }
            else
            {
                if (File.Exists(this.txtFFmpegPath.Text))
                {
                    this.txtFFmpegPath.BackColor = System.Drawing.Color.PaleGreen;
                }
                else
                {
                    this.txtFFmpegPath.BackColor = System.Drawing.Color.LightCoral;
                }
            }
        }

        private void txtFFmpegPath_TextChanged(object sender, EventArgs e)
        {
            UpdateFFmpegPath();
        }

        /// <summary>
        /// components holds toolTip1. cdf is not in it and is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler. Because the wiring
        /// happens here, later property assignments in Config_Load trigger those handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config));
            this.btnOK = new System.Windows.Forms.Button();
            this.txtDownloadPath = new System.Windows.Forms.TextBox();
            this.btnFolderDlg = new System.Windows.Forms.Button();
            this.chkRenameOlder = new System.Windows.Forms.CheckBox();
            this.rbIE = new System.Windows.Forms.RadioButton();
            this.rbEdge = new System.Windows.Forms.RadioButton();
            this.rbHTML = new System.Windows.Forms.RadioButton();
            this.txtFFMpegCmdLine_Movie = new System.Windows.Forms.TextBox();
            this.chkAudioM4A = new System.Windows.Forms.CheckBox();
            this.chkShowThumbs = new System.Windows.Forms.CheckBox();
            this.chkWaitMode = new System.Windows.Forms.CheckBox();
            this.chkUpdateCheck = new System.Windows.Forms.CheckBox();
            this.chkMP3CBRMode = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnEdgeLogin = new System.Windows.Forms.Button();
            this.btnIEConfig = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkFFMpegProModeUnlock = new System.Windows.Forms.CheckBox();
            this.btnCmdDescription = new System.Windows.Forms.Button();
            this.lblSound = new System.Windows.Forms.Label();
            this.txtFFMpegCmdLine_Sound = new System.Windows.Forms.TextBox();
            this.chkStdOutLog = new System.Windows.Forms.CheckBox();
            this.lblMovie = new System.Windows.Forms.Label();
            this.chkHideFFMpeg = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkCreateFolder = new System.Windows.Forms.CheckBox();
            this.txtDelimiter = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkPadding0 = new System.Windows.Forms.CheckBox();
            this.chkEmbeddedThumbs = new System.Windows.Forms.CheckBox();
            this.chkEmbeddedTag = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbMP4 = new System.Windows.Forms.RadioButton();
            this.rbMP3 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkAutoResize_Without_Program = new System.Windows.Forms.CheckBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.btnClear = new System.Windows.Forms.Button();
            this.txtFFmpegPath = new System.Windows.Forms.TextBox();
            this.btnFileDlg = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(829, 632);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(160, 54);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtDownloadPath
            // 
            this.txtDownloadPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDownloadPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtDownloadPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtDownloadPath.Location = new System.Drawing.Point(20, 65);
            this.txtDownloadPath.Name = "txtDownloadPath";
            this.txtDownloadPath.Size = new System.Drawing.Size(880, 35);
            this.txtDownloadPath.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtDownloadPath, "保存先フォルダを指定します。空欄にした場合は、ツールのdownloadフォルダに保存します。");
            // 
            // btnFolderDlg
            // 
            this.btnFolderDlg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFolderDlg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFolderDlg.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFolderDlg.Location = new System.Drawing.Point(906, 66);
            this.btnFolderDlg.Name = "btnFolderDlg";
            this.btnFolderDlg.Size = new System.Drawing.Size(52, 34);
            this.btnFolderDlg.TabIndex = 3;
            this.btnFolderDlg.Text = "...";
            this.btnFolderDlg.UseVisualStyleBackColor = true;
            this.btnFolderDlg.Click += new System.EventHandler(this.btnFolderDlg_Click);
            // 
            // chkRenameOlder
            // 
            this.chkRenameOlder.AutoSize = true;
            this.chkRenameOlder.Location = new System.Drawing.Point(20, 106);
            this.chkRenameOlder.Name = "chkRenameOlder";
            this.chkRenameOlder.Size = new System.Drawing.Size(568, 32);
            this.chkRenameOlder.TabIndex = 4;
            this.chkRenameOlder.Text = "助数詞を「第**回」ではなく「第**話」にする（V1系互換）";
            this.toolTip1.SetToolTip(this.chkRenameOlder, "旧バージョンで●●話で出力していた形式に戻します。");
            this.chkRenameOlder.UseVisualStyleBackColor = true;
            // 
            // rbIE
            // 
            this.rbIE.AutoSize = true;
            this.rbIE.Checked = true;
            this.rbIE.Location = new System.Drawing.Point(20, 35);
            this.rbIE.Name = "rbIE";
            this.rbIE.Size = new System.Drawing.Size(316, 32);
            this.rbIE.TabIndex = 5;
            this.rbIE.TabStop = true;
            this.rbIE.Text = "Internet Explorer （自動）";
            this.toolTip1.SetToolTip(this.rbIE, "Internet Explorer 11を使用して、番組情報を全自動で取得するモードです。");
            this.rbIE.UseVisualStyleBackColor = true;
            // 
            // rbEdge
            // 
            this.rbEdge.AutoSize = true;
            this.rbEdge.Location = new System.Drawing.Point(20, 115);
            this.rbEdge.Name = "rbEdge";
            this.rbEdge.Size = new System.Drawing.Size(207, 32);
            this.rbEdge.TabIndex = 7;
            this.rbEdge.Text = "新Edge （自動）";
            this.rbEdge.UseVisualStyleBackColor = true;
            // 
            // rbHTML
            // 
            this.rbHTML.AutoSize = true;
            this.rbHTML.Location = new System.Drawing.Point(20, 75);
            this.rbHTML.Name = "rbHTML";
            this.rbHTML.Size = new System.Drawing.Size(261, 32);
            this.rbHTML.TabIndex = 8;
            this.rbHTML.Text = "HTML貼り付け（手動）";
            this.toolTip1.SetToolTip(this.rbHTML, "お使いのWebブラウザのHTML保存機能を使用して、番組情報を取得します。\r\n全自動取得が行えません。\r\n(※ Firefox、Chrome にて動作確認)");
            this.rbHTML.UseVisualStyleBackColor = true;
            // 
            // txtFFMpegCmdLine_Movie
            // 
            this.txtFFMpegCmdLine_Movie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFFMpegCmdLine_Movie.Location = new System.Drawing.Point(98, 72);
            this.txtFFMpegCmdLine_Movie.Name = "txtFFMpegCmdLine_Movie";
            this.txtFFMpegCmdLine_Movie.Size = new System.Drawing.Size(460, 35);
            this.txtFFMpegCmdLine_Movie.TabIndex = 10;
            this.toolTip1.SetToolTip(this.txtFFMpegCmdLine_Movie, "動画番組の時に使用するffmpegのコマンドライン引数を指定します。");
            // 
            // chkAudioM4A
            // 
            this.chkAudioM4A.AutoSize = true;
            this.chkAudioM4A.Location = new System.Drawing.Point(126, 104);
            this.chkAudioM4A.Name = "chkAudioM4A";
            this.chkAudioM4A.Size = new System.Drawing.Size(160, 32);
            this.chkAudioM4A.TabIndex = 13;
            this.chkAudioM4A.Text = "拡張子.m4a";
            this.toolTip1.SetToolTip(this.chkAudioM4A, "音声番組の場合のみ拡張子を.m4aに変更します。");
            this.chkAudioM4A.UseVisualStyleBackColor = true;
            this.chkAudioM4A.CheckedChanged += new System.EventHandler(this.chkAudioM4A_CheckedChanged);
            // 
            // chkShowThumbs
            // 
            this.chkShowThumbs.AutoSize = true;
            this.chkShowThumbs.Location = new System.Drawing.Point(18, 73);
            this.chkShowThumbs.Name = "chkShowThumbs";
            this.chkShowThumbs.Size = new System.Drawing.Size(267, 32);
            this.chkShowThumbs.TabIndex = 15;
            this.chkShowThumbs.Text = "画像サムネイルを表示する";
            this.toolTip1.SetToolTip(this.chkShowThumbs, "番組のサムネイルを表示します。");
            this.chkShowThumbs.UseVisualStyleBackColor = true;
            // 
            // chkWaitMode
            // 
            this.chkWaitMode.AutoSize = true;
            this.chkWaitMode.Enabled = false;
            this.chkWaitMode.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.chkWaitMode.Location = new System.Drawing.Point(250, 644);
            this.chkWaitMode.Name = "chkWaitMode";
            this.chkWaitMode.Size = new System.Drawing.Size(319, 32);
            this.chkWaitMode.TabIndex = 17;
            this.chkWaitMode.Text = "ffmpeg終了時に一時停止する";
            this.chkWaitMode.UseVisualStyleBackColor = true;
            this.chkWaitMode.Visible = false;
            // 
            // chkUpdateCheck
            // 
            this.chkUpdateCheck.AutoSize = true;
            this.chkUpdateCheck.Location = new System.Drawing.Point(18, 34);
            this.chkUpdateCheck.Name = "chkUpdateCheck";
            this.chkUpdateCheck.Size = new System.Drawing.Size(415, 32);
            this.chkUpdateCheck.TabIndex = 19;
            this.chkUpdateCheck.Text = "起動時に最新バージョンがあるかを確認する";
            this.toolTip1.SetToolTip(this.chkUpdateCheck, "本ツール起動時に最新バージョンがあるかをサーバーへ問い合わせをし、存在する場合は通知を行います。");
            this.chkUpdateCheck.UseVisualStyleBackColor = true;
            // 
            // chkMP3CBRMode
            // 
            this.chkMP3CBRMode.AutoSize = true;
            this.chkMP3CBRMode.Location = new System.Drawing.Point(126, 64);
            this.chkMP3CBRMode.Name = "chkMP3CBRMode";
            this.chkMP3CBRMode.Size = new System.Drawing.Size(127, 32);
            this.chkMP3CBRMode.TabIndex = 20;
            this.chkMP3CBRMode.Text = "CBR形式";
            this.toolTip1.SetToolTip(this.chkMP3CBRMode, "MP3を固定ビットレートで再エンコードします。");
            this.chkMP3CBRMode.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnEdgeLogin);
            this.groupBox1.Controls.Add(this.btnIEConfig);
            this.groupBox1.Controls.Add(this.rbIE);
            this.groupBox1.Controls.Add(this.rbEdge);
            this.groupBox1.Controls.Add(this.rbHTML);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(462, 160);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "番組取得方式（全方式プレミアム対応）";
            // 
            // btnEdgeLogin
            // 
            this.btnEdgeLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdgeLogin.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEdgeLogin.Location = new System.Drawing.Point(279, 110);
            this.btnEdgeLogin.Name = "btnEdgeLogin";
            this.btnEdgeLogin.Size = new System.Drawing.Size(177, 37);
            this.btnEdgeLogin.TabIndex = 10;
            this.btnEdgeLogin.Text = "ログイン...";
            this.toolTip1.SetToolTip(this.btnEdgeLogin, "プレミアム番組の場合は事前設定が必要です。");
            this.btnEdgeLogin.UseVisualStyleBackColor = true;
            this.btnEdgeLogin.Click += new System.EventHandler(this.btnEdgeLogin_Click);
            // 
            // btnIEConfig
            // 
            this.btnIEConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIEConfig.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnIEConfig.Location = new System.Drawing.Point(357, 33);
            this.btnIEConfig.Name = "btnIEConfig";
            this.btnIEConfig.Size = new System.Drawing.Size(99, 37);
            this.btnIEConfig.TabIndex = 9;
            this.btnIEConfig.Text = "設定...";
            this.toolTip1.SetToolTip(this.btnIEConfig, "プレミアム番組の場合は事前設定が必要です。");
            this.btnIEConfig.UseVisualStyleBackColor = true;
            this.btnIEConfig.Click += new System.EventHandler(this.btnIEConfig_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btnFileDlg);
            this.groupBox2.Controls.Add(this.txtFFmpegPath);
            this.groupBox2.Controls.Add(this.chkFFMpegProModeUnlock);
            this.groupBox2.Controls.Add(this.btnCmdDescription);
            this.groupBox2.Controls.Add(this.lblSound);
            this.groupBox2.Controls.Add(this.txtFFMpegCmdLine_Sound);
            this.groupBox2.Controls.Add(this.chkStdOutLog);
            this.groupBox2.Controls.Add(this.lblMovie);
            this.groupBox2.Controls.Add(this.chkHideFFMpeg);
            this.groupBox2.Controls.Add(this.txtFFMpegCmdLine_Movie);
            this.groupBox2.Location = new System.Drawing.Point(380, 194);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(578, 246);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ffmpeg設定";
            // 
            // chkFFMpegProModeUnlock
            // 
            this.chkFFMpegProModeUnlock.AutoSize = true;
            this.chkFFMpegProModeUnlock.ForeColor = System.Drawing.Color.Red;
            this.chkFFMpegProModeUnlock.Location = new System.Drawing.Point(23, 34);
            this.chkFFMpegProModeUnlock.Name = "chkFFMpegProModeUnlock";
            this.chkFFMpegProModeUnlock.Size = new System.Drawing.Size(285, 32);
            this.chkFFMpegProModeUnlock.TabIndex = 25;
            this.chkFFMpegProModeUnlock.Text = "上級者向け機能を開放する";
            this.toolTip1.SetToolTip(this.chkFFMpegProModeUnlock, "上級者向け機能であり、変更した場合は正常に動作しなくなる場合があります。");
            this.chkFFMpegProModeUnlock.UseVisualStyleBackColor = true;
            this.chkFFMpegProModeUnlock.CheckedChanged += new System.EventHandler(this.chkFFMpegProModeUnlock_CheckedChanged);
            // 
            // btnCmdDescription
            // 
            this.btnCmdDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCmdDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCmdDescription.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCmdDescription.Location = new System.Drawing.Point(354, 28);
            this.btnCmdDescription.Name = "btnCmdDescription";
            this.btnCmdDescription.Size = new System.Drawing.Size(204, 38);
            this.btnCmdDescription.TabIndex = 24;
            this.btnCmdDescription.Text = "コマンド説明...";
            this.btnCmdDescription.UseVisualStyleBackColor = true;
            this.btnCmdDescription.Click += new System.EventHandler(this.btnCmdDescription_Click);
            // 
            // lblSound
            // 
            this.lblSound.AutoSize = true;
            this.lblSound.Location = new System.Drawing.Point(15, 119);
            this.lblSound.Name = "lblSound";
            this.lblSound.Size = new System.Drawing.Size(65, 28);
            this.lblSound.TabIndex = 23;
            this.lblSound.Text = "音声:";
            // 
            // txtFFMpegCmdLine_Sound
            // 
            this.txtFFMpegCmdLine_Sound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFFMpegCmdLine_Sound.Location = new System.Drawing.Point(98, 116);
            this.txtFFMpegCmdLine_Sound.Name = "txtFFMpegCmdLine_Sound";
            this.txtFFMpegCmdLine_Sound.Size = new System.Drawing.Size(460, 35);
            this.txtFFMpegCmdLine_Sound.TabIndex = 22;
            this.toolTip1.SetToolTip(this.txtFFMpegCmdLine_Sound, "音声のみの番組の時に使用するffmpegのコマンドライン引数を指定します。");
            // 
            // chkStdOutLog
            // 
            this.chkStdOutLog.AutoSize = true;
            this.chkStdOutLog.Location = new System.Drawing.Point(246, 157);
            this.chkStdOutLog.Name = "chkStdOutLog";
            this.chkStdOutLog.Size = new System.Drawing.Size(274, 32);
            this.chkStdOutLog.TabIndex = 20;
            this.chkStdOutLog.Text = "標準出力をログへ出力する";
            this.toolTip1.SetToolTip(this.chkStdOutLog, "ツールのtmpフォルダへログを出力します。エラー確認などで使用できます。");
            this.chkStdOutLog.UseVisualStyleBackColor = true;
            // 
            // lblMovie
            // 
            this.lblMovie.AutoSize = true;
            this.lblMovie.Location = new System.Drawing.Point(15, 75);
            this.lblMovie.Name = "lblMovie";
            this.lblMovie.Size = new System.Drawing.Size(65, 28);
            this.lblMovie.TabIndex = 19;
            this.lblMovie.Text = "動画:";
            // 
            // chkHideFFMpeg
            // 
            this.chkHideFFMpeg.AutoSize = true;
            this.chkHideFFMpeg.Location = new System.Drawing.Point(23, 157);
            this.chkHideFFMpeg.Name = "chkHideFFMpeg";
            this.chkHideFFMpeg.Size = new System.Drawing.Size(202, 32);
            this.chkHideFFMpeg.TabIndex = 18;
            this.chkHideFFMpeg.Text = "非表示で起動する";
            this.toolTip1.SetToolTip(this.chkHideFFMpeg, "ffmpegを非表示で起動します。チェックを外した場合は、最小化で起動します。");
            this.chkHideFFMpeg.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.chkCreateFolder);
            this.groupBox3.Controls.Add(this.txtDelimiter);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.chkPadding0);
            this.groupBox3.Controls.Add(this.chkEmbeddedThumbs);
            this.groupBox3.Controls.Add(this.chkEmbeddedTag);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.groupBox6);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txtDownloadPath);
            this.groupBox3.Controls.Add(this.btnFolderDlg);
            this.groupBox3.Controls.Add(this.chkRenameOlder);
            this.groupBox3.Location = new System.Drawing.Point(12, 178);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(974, 446);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ファイル保存設定";
            // 
            // chkCreateFolder
            // 
            this.chkCreateFolder.AutoSize = true;
            this.chkCreateFolder.Location = new System.Drawing.Point(617, 105);
            this.chkCreateFolder.Name = "chkCreateFolder";
            this.chkCreateFolder.Size = new System.Drawing.Size(283, 32);
            this.chkCreateFolder.TabIndex = 28;
            this.chkCreateFolder.Text = "番組名のフォルダを生成する";
            this.toolTip1.SetToolTip(this.chkCreateFolder, "保存先フォルダに番組名でサブフォルダを自動作成します。");
            this.chkCreateFolder.UseVisualStyleBackColor = true;
            // 
            // txtDelimiter
            // 
            this.txtDelimiter.Location = new System.Drawing.Point(767, 143);
            this.txtDelimiter.Name = "txtDelimiter";
            this.txtDelimiter.Size = new System.Drawing.Size(133, 35);
            this.txtDelimiter.TabIndex = 27;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(646, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 28);
            this.label3.TabIndex = 26;
            this.label3.Text = "区切り文字";
            // 
            // chkPadding0
            // 
            this.chkPadding0.AutoSize = true;
            this.chkPadding0.Location = new System.Drawing.Point(20, 143);
            this.chkPadding0.Name = "chkPadding0";
            this.chkPadding0.Size = new System.Drawing.Size(390, 32);
            this.chkPadding0.TabIndex = 25;
            this.chkPadding0.Text = "回数や日付を0で埋める（V2系互換）";
            this.toolTip1.SetToolTip(this.chkPadding0, "第1回→第01回、8月1日 → 08月01日");
            this.chkPadding0.UseVisualStyleBackColor = true;
            // 
            // chkEmbeddedThumbs
            // 
            this.chkEmbeddedThumbs.AutoSize = true;
            this.chkEmbeddedThumbs.Location = new System.Drawing.Point(187, 355);
            this.chkEmbeddedThumbs.Name = "chkEmbeddedThumbs";
            this.chkEmbeddedThumbs.Size = new System.Drawing.Size(170, 32);
            this.chkEmbeddedThumbs.TabIndex = 24;
            this.chkEmbeddedThumbs.Text = "サムネイル埋込";
            this.toolTip1.SetToolTip(this.chkEmbeddedThumbs, "ファイルにサムネイル画像を埋め込みます。");
            this.chkEmbeddedThumbs.UseVisualStyleBackColor = true;
            // 
            // chkEmbeddedTag
            // 
            this.chkEmbeddedTag.AutoSize = true;
            this.chkEmbeddedTag.Location = new System.Drawing.Point(22, 355);
            this.chkEmbeddedTag.Name = "chkEmbeddedTag";
            this.chkEmbeddedTag.Size = new System.Drawing.Size(114, 32);
            this.chkEmbeddedTag.TabIndex = 23;
            this.chkEmbeddedTag.Text = "タグ埋込";
            this.toolTip1.SetToolTip(this.chkEmbeddedTag, "ファイルにタイトルとアーティスト情報を埋め込みます。");
            this.chkEmbeddedTag.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.rbMP4);
            this.groupBox6.Controls.Add(this.rbMP3);
            this.groupBox6.Controls.Add(this.chkAudioM4A);
            this.groupBox6.Controls.Add(this.chkMP3CBRMode);
            this.groupBox6.Location = new System.Drawing.Point(20, 195);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(335, 154);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "保存形式";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.LightSkyBlue;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(24, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(279, 30);
            this.label2.TabIndex = 0;
            this.label2.Text = "【動画】 .mp4 【音声】 .mp4";
            this.toolTip1.SetToolTip(this.label2, "拡張子のプレビュー");
            // 
            // rbMP4
            // 
            this.rbMP4.AutoSize = true;
            this.rbMP4.Location = new System.Drawing.Point(22, 103);
            this.rbMP4.Name = "rbMP4";
            this.rbMP4.Size = new System.Drawing.Size(82, 32);
            this.rbMP4.TabIndex = 22;
            this.rbMP4.TabStop = true;
            this.rbMP4.Text = "MP4";
            this.toolTip1.SetToolTip(this.rbMP4, "MP4形式のまま再エンコードせずに保存します。");
            this.rbMP4.UseVisualStyleBackColor = true;
            this.rbMP4.CheckedChanged += new System.EventHandler(this.rbMP4_CheckedChanged);
            // 
            // rbMP3
            // 
            this.rbMP3.AutoSize = true;
            this.rbMP3.Location = new System.Drawing.Point(22, 64);
            this.rbMP3.Name = "rbMP3";
            this.rbMP3.Size = new System.Drawing.Size(82, 32);
            this.rbMP3.TabIndex = 21;
            this.rbMP3.TabStop = true;
            this.rbMP3.Text = "MP3";
            this.toolTip1.SetToolTip(this.rbMP3, "MP3形式で再エンコードします。");
            this.rbMP3.UseVisualStyleBackColor = true;
            this.rbMP3.CheckedChanged += new System.EventHandler(this.rbMP3_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 34);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(424, 28);
            this.label1.TabIndex = 1;
            this.label1.Text = "保存先フォルダ （空欄で download フォルダ)";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkAutoResize_Without_Program);
            this.groupBox4.Controls.Add(this.btnFont);
            this.groupBox4.Controls.Add(this.chkUpdateCheck);
            this.groupBox4.Controls.Add(this.chkShowThumbs);
            this.groupBox4.Location = new System.Drawing.Point(490, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(496, 160);
            this.groupBox4.TabIndex = 24;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "その他";
            // 
            // chkAutoResize_Without_Program
            // 
            this.chkAutoResize_Without_Program.AutoSize = true;
            this.chkAutoResize_Without_Program.Location = new System.Drawing.Point(18, 113);
            this.chkAutoResize_Without_Program.Name = "chkAutoResize_Without_Program";
            this.chkAutoResize_Without_Program.Size = new System.Drawing.Size(172, 32);
            this.chkAutoResize_Without_Program.TabIndex = 21;
            this.chkAutoResize_Without_Program.Text = "リスト自動調整";
            this.toolTip1.SetToolTip(this.chkAutoResize_Without_Program, "リストの番組名列以外を文字列長に合わせて自動調整します。");
            this.chkAutoResize_Without_Program.UseVisualStyleBackColor = true;
            // 
            // btnFont
            // 
            this.btnFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFont.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFont.Location = new System.Drawing.Point(246, 108);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(244, 37);
            this.btnFont.TabIndex = 20;
            this.btnFont.Text = "リストのフォント変更...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // fontDialog1
            // 
            this.fontDialog1.AllowScriptChange = false;
            this.fontDialog1.AllowVerticalFonts = false;
            this.fontDialog1.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.fontDialog1.ShowEffects = false;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClear.BackColor = System.Drawing.Color.Yellow;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Location = new System.Drawing.Point(12, 633);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(204, 53);
            this.btnClear.TabIndex = 26;
            this.btnClear.Text = "設定全消去...";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // txtFFmpegPath
            // 
            this.txtFFmpegPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFFmpegPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtFFmpegPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtFFmpegPath.Location = new System.Drawing.Point(181, 195);
            this.txtFFmpegPath.Name = "txtFFmpegPath";
            this.txtFFmpegPath.Size = new System.Drawing.Size(311, 35);
            this.txtFFmpegPath.TabIndex = 26;
            this.toolTip1.SetToolTip(this.txtFFmpegPath, "ffmpeg.exe のパスを指定します。空欄にした場合は、OnsenV4.exe と同じフォルダのffmpeg.exeを使用します。");
            this.txtFFmpegPath.TextChanged += new System.EventHandler(this.txtFFmpegPath_TextChanged);
            // 
            // btnFileDlg
            // 
            this.btnFileDlg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFileDlg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFileDlg.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnFileDlg.Location = new System.Drawing.Point(506, 195);
            this.btnFileDlg.Name = "btnFileDlg";
            this.btnFileDlg.Size = new System.Drawing.Size(52, 34);
            this.btnFileDlg.TabIndex = 29;
            this.btnFileDlg.Text = "...";
            this.btnFileDlg.UseVisualStyleBackColor = true;
            this.btnFileDlg.Click += new System.EventHandler(this.btnFileDlg_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 198);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 28);
            this.label4.TabIndex = 30;
            this.label4.Text = "ffmpegのパス:";
            this.toolTip1.SetToolTip(this.label4, "ffmpeg.exe のパスを指定します。空欄にした場合は、OnsenV4.exe と同じフォルダのffmpeg.exeを使用します。");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "実行ファイル|*.exe|すべてのファイル|*.*";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.SupportMultiDottedExtensions = true;
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1002, 696);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkWaitMode);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Meiryo UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Config";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Config_FormClosing);
            this.Load += new System.EventHandler(this.Config_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
