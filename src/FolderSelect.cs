/*
 * Wraps FolderBrowserDialog so callers seed and read one Path property: the dialog opens at Path
 * and overwrites it only when the user confirms, leaving it unchanged on cancel.
 */
using System;
using System.Windows.Forms;

namespace OnsenV4
{
    /// <summary>
    /// フォルダ選択ダイアログ。Path に初期フォルダを入れて ShowDialog し、OK なら選ばれたフォルダが Path に入る。
    /// </summary>
    public class FolderSelect
    {
        public string Path { get; set; } = "";

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "保存先フォルダを選択してください";
                dlg.SelectedPath = this.Path;
                DialogResult ret = dlg.ShowDialog(owner);
                if (ret == DialogResult.OK)
                {
                    this.Path = dlg.SelectedPath;
                }
                return ret;
            }
        }
    }
}
