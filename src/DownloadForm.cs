/*
 * Shows a fixed dialog that downloads one URL to one file with WebClient and moves the progress
 * bar as data arrives. The caller fills the message, save path and URL through SetPath and then
 * shows the form. The Shown handler creates the folder and starts the asynchronous download. The
 * completion handler closes with OK only when the transfer ended without error or cancellation and
 * the file exists; otherwise it deletes the file and closes with Abort. Closing the window during
 * a download cancels it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace OnsenV4
{
    /// <summary>
    /// SetPath で渡されたURLをファイルへダウンロードし、進捗を表示するウィンドウ。
    /// 保存できたときだけ DialogResult.OK で閉じ、失敗したときは Abort で閉じる。
    /// </summary>
    public class DownloadForm : Form
    {
        private Label lblMessage;
        private ProgressBar progressBar1;
        private WebClient client;

        private string m_strSavePath = "";
        private string m_strUrl = "";

        public DownloadForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called before the form is shown, because the Shown handler reads both values;
        /// with the empty defaults the directory or Uri step throws and the form ends with Abort.
        /// </summary>
        public void SetPath(string strMessage, string strSavePath, string strUrl)
        {
            this.lblMessage.Text = strMessage;
            this.m_strSavePath = strSavePath;
            this.m_strUrl = strUrl;
        }

        private void DownloadForm_Shown(object sender, EventArgs e)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.m_strSavePath));
                this.client = new WebClient();
                // WebClient raises its events on the UI thread that started it, so the bar is set
                // directly; ProgressPercentage runs from 0 to 100, matching the bar's default
                // range.
                this.client.DownloadProgressChanged += (s, ev) => this.progressBar1.Value = ev.ProgressPercentage;
                this.client.DownloadFileCompleted += this.Client_DownloadFileCompleted;
                this.client.DownloadFileAsync(new Uri(this.m_strUrl), this.m_strSavePath);
            }
            catch (Exception)
            {
                this.DialogResult = DialogResult.Abort;
            }
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled && File.Exists(this.m_strSavePath))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // 途中まで書かれたファイルは残さない
                try { File.Delete(this.m_strSavePath); } catch (Exception) { }
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// CancelAsync makes the completion handler run with Cancelled set, so it takes the branch
        /// that deletes the partial file.
        /// </summary>
        private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.client != null && this.client.IsBusy)
            {
                this.client.CancelAsync();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.client != null))
            {
                this.client.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 24);
            this.lblMessage.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(16, 54);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(600, 30);
            this.progressBar1.TabIndex = 1;
            // 
            // DownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(632, 100);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ダウンロード";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadForm_FormClosing);
            this.Shown += new System.EventHandler(this.DownloadForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
