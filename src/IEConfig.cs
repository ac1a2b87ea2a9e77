/*
 * A Windows Forms dialog that sets Internet Explorer to apply a bundled user stylesheet and opens
 * onsen.ag in IE. ExistCheck runs when the form is built and after every fix attempt. It turns the
 * status dot green only when three things hold: the copied stylesheet exists, the registry points
 * to it, and the stylesheet flag is 1. The fix button copies the CSS from the startup folder into
 * the user's application data folder, then writes both registry values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using SHDocVw;

namespace OnsenV4
{
	public class IEConfig : Form
	{
		public IEConfig()
			: base()
		{
			this.InitializeComponent();
			this.ExistCheck();
		}

		/// <summary>
		/// The path comparison ignores case, so a registry value that differs only in letter case
		/// still counts as a match.
		/// </summary>
		private void ExistCheck()
		{
			if (!File.Exists(strCopyDistination))
			{
				this.lblStat.ForeColor = Color.Red;
			}
			else if (!RegUtil.ReadKey_String(REG_KEY, "User Stylesheet", "").Equals(strCopyDistination, StringComparison.OrdinalIgnoreCase))
			{
				this.lblStat.ForeColor = Color.Red;
			}
			else if (RegUtil.ReadKey_Int32(REG_KEY, "Use My Stylesheet", 0) == 1)
			{
				this.lblStat.ForeColor = Color.LightGreen;
			}
			else
			{
				this.lblStat.ForeColor = Color.Red;
			}
		}

		private void btnFix_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, "音泉用にIEの設定変更をしますか？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
			try
			{
				Directory.CreateDirectory(strCopyDistinationFolder);
				// Passing true overwrites any earlier copy. CreateDirectory before it makes sure
				// the folder exists and does nothing if it already does.
				File.Copy(strCopySource, strCopyDistination, true);

				RegUtil.WriteKey_String(REG_KEY, "User Stylesheet", strCopyDistination);
				RegUtil.WriteKey_Int32(REG_KEY, "Use My Stylesheet", 1);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				// This sits in finally so the dot shows the state that was actually reached, even
				// when the copy worked but a registry write failed.
				this.ExistCheck();
			}
		}

		private void btnOpenIE_Click(object sender, EventArgs e)
		{
			try
			{
				// This is late-bound COM creation. If it fails, the exception text is shown in the
				// message box below.
				var ie = (IWebBrowser2)Microsoft.VisualBasic.Interaction.CreateObject("InternetExplorer.Application");
				ie.Visible = true;
				string url = "https://www.onsen.ag/";
				// Missing.Value marks each optional COM argument of Navigate as not supplied.
				object flags = System.Reflection.Missing.Value,  targetFrameName = System.Reflection.Missing.Value,  postData = System.Reflection.Missing.Value,  headers = System.Reflection.Missing.Value;
				ie.Navigate(url, ref flags, ref targetFrameName, ref postData, ref headers);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.btnFix = new Button();
			this.btnOpenIE = new Button();
			this.lblStat = new Label();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(346, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "IEでプレミアム番組を保存する場合";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(40, 51);
			this.label2.Name = "label2";
			this.label2.Size = new Size(589, 30);
			this.label2.TabIndex = 1;
			this.label2.Text = "① IEのユーザースタイルシート（CSS)の設定を書き換えます";
			this.label3.AutoSize = true;
			this.label3.ForeColor = Color.Red;
			this.label3.Location = new Point(420, 9);
			this.label3.Name = "label3";
			this.label3.Size = new Size(520, 30);
			this.label3.TabIndex = 2;
			this.label3.Text = "※ この手順を行わないと、ログイン画面に入れません。";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(40, 157);
			this.label4.Name = "label4";
			this.label4.Size = new Size(611, 30);
			this.label4.TabIndex = 3;
			this.label4.Text = "② IEで onsen.ag を開き、あらかじめログインした状態にします";
			this.btnFix.Location = new Point(110, 95);
			this.btnFix.Name = "btnFix";
			this.btnFix.Size = new Size(825, 47);
			this.btnFix.TabIndex = 4;
			this.btnFix.Text = "IEのユーザー補助レジストリを書き換えて、サイトのデザイン崩れを修正します";
			this.btnFix.UseVisualStyleBackColor = true;
			this.btnFix.Click += this.btnFix_Click;
			this.btnOpenIE.Location = new Point(110, 199);
			this.btnOpenIE.Name = "btnOpenIE";
			this.btnOpenIE.Size = new Size(825, 48);
			this.btnOpenIE.TabIndex = 5;
			this.btnOpenIE.Text = "IEで onsen.ag を開く";
			this.btnOpenIE.UseVisualStyleBackColor = true;
			this.btnOpenIE.Click += this.btnOpenIE_Click;
			this.lblStat.AutoSize = true;
			this.lblStat.Font = new Font("Meiryo UI", 20f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.lblStat.ForeColor = Color.Red;
			this.lblStat.Location = new Point(42, 92);
			this.lblStat.Name = "lblStat";
			this.lblStat.Size = new Size(62, 50);
			this.lblStat.TabIndex = 6;
			this.lblStat.Text = "●";
			base.AutoScaleDimensions = new SizeF(144f, 144f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.ClientSize = new Size(970, 273);
			base.Controls.Add(this.lblStat);
			base.Controls.Add(this.btnOpenIE);
			base.Controls.Add(this.btnFix);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Font = new Font("Meiryo UI", 12f, FontStyle.Regular, GraphicsUnit.Point, 128);
			base.Margin = new Padding(4, 5, 4, 5);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "IEConfig";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "設定（IEでプレミアム番組を保存する場合）";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Static fields are set in the order they are written. strCopyDistination uses
		/// strCopyDistinationFolder, so the folder field must stay above it.
		/// </summary>
		private static string strCopySource = Application.StartupPath + @"\" + IE_ONSEN_PATCH;

		private static string strCopyDistinationFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\HinekureSoft\OnsenV4";

		private static string strCopyDistination = strCopyDistinationFolder + @"\" + IE_ONSEN_PATCH;

		private const string REG_KEY = @"HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Styles";

		private const string IE_ONSEN_PATCH = "IE11OnsenPatch.css";

		private IContainer components;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private Button btnFix;

		private Button btnOpenIE;

		private Label lblStat;
	}
}
