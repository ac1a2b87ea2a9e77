/*
 * Shows a read-only reference sheet of the placeholder tokens a command line can contain. On load
 * the form puts an InnerDescClass instance into its PropertyGrid, which lists each property with
 * its label, its token as the value and its description as help text. Nothing the grid shows is
 * written back anywhere.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OnsenV4
{
    public partial class CmdDescriptionForm : Form
    {
        public CmdDescriptionForm()
        {
            InitializeComponent();
        }

        private void CmdDescriptionForm_Load(object sender, EventArgs e)
        {
            // A new instance on each load, so the grid always shows the initializer values.
            propertyGrid1.SelectedObject = new InnerDescClass();
        }

        /// <summary>
        /// ReadOnly(true) on the class makes the grid show every property as not editable;
        /// DisplayName, where present, replaces the property name as the row label, and
        /// DescriptionAttribute gives the help text for the selected row.
        /// </summary>
        [ReadOnly(true)]
        protected class InnerDescClass
        {
            /// <summary>
            /// Each initializer is the literal token, such as "$BNAME$", that appears as the row's
            /// value.
            /// </summary>
            [DescriptionAttribute("番組名が入ります")]
            public string 番組名 { get; set; } = "$BNAME$";

            [DescriptionAttribute("ストリーミングURLが入ります")]
            public string URL { get; set; } = "$URL$";

            [DescriptionAttribute("フルパスから拡張子を抜いた文字列が入ります")]
            [DisplayName("出力ファイル名（拡張子なし）")]
            public string 出力ファイル名_拡張子なし { get; set; } = "$FNAME_NOEXT$";

            [DescriptionAttribute("フルパスの文字列が入ります。拡張子は .mp4 固定です。")]
            [DisplayName("出力ファイル名（拡張子あり）")]
            public string 出力ファイル名_拡張子あり { get; set; } = "$FNAME$";

            [DescriptionAttribute("拡張子の文字列が入ります。音声番組の場合は「.m4a」、動画番組の場合は「.mp4」が入ります。 ")]
            [DisplayName("出力ファイル拡張子")]
            public string 出力ファイル拡張子 { get; set; } = "$EXT$";

            [DescriptionAttribute("出力フォルダパスが入ります。\\で終端されます。 ")]
            public string 出力ディレクトリ { get; set; } = "$DIR$";

            [DescriptionAttribute("回数が入ります。 ")]
            public string 回数 { get; set; } = "$CNT$";

            [DescriptionAttribute("配信日が入ります。YYYY／MM／DD形式ですが、区切り文字は全角のスラッシュです。 ")]
            [DisplayName("配信日（YYYY／MM／DD）")]
            public string 配信日_YYYY_MM_DD { get; set; } = "$YYYYMMDD$";

            [DescriptionAttribute("配信日が入ります。YYYY／MM／DD形式ですが、区切り文字は全角のスラッシュです。 ")]
            [DisplayName("配信日（YYYY年MM月DD日）")]
            public string 配信日_YYYYMMDD_JA { get; set; } = "$YYYYMMDD_JA$";

            [DescriptionAttribute("キャストとゲストが入ります。")]
            public string すべての出演者 { get; set; } = "$CAST$";

            [DescriptionAttribute("キャストとゲストが入ります。ゲストのみ区別がつくように名前に[]が付与されます。")]
            [DisplayName("すべての出演者（ゲストに括弧付）")]
            public string すべての出演者_ゲストに括弧付 { get; set; } = "$ALL_CASTS$";

            [DescriptionAttribute("キャストが入ります。")]
            public string キャスト { get; set; } = "$CASTS$";

            [DescriptionAttribute("ゲストが入ります。")]
            public string ゲスト { get; set; } = "$GUESTS$";

            [DescriptionAttribute("サムネイルURLが入ります")]
            public string サムネイル画像URL { get; set; } = "$THUMBS_URL$";
        }
    }
}
