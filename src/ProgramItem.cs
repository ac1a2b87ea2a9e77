/*
 * Holds one listed episode and defines its identity: two items are equal when their display text
 * and streaming URL match, and GetHashCode combines the same two strings.
 */
using System;
using System.Collections.Generic;

namespace OnsenV4
{
    public class ProgramItem
    {
        public List<string> 出演者 { get; set; } = new List<string>();
        public List<string> ゲスト { get; set; } = new List<string>();

        public string 番組名 { get; set; }
        public bool 新着フラグ { get; set; }
        public bool プレミアム { get; set; }
        public string 話数 { get; set; }
        public OnsenEnum.Category カテゴリー { get; set; }
        public DateTime 更新日 { get; set; }   // yyyy/mm/dd

        public OnsenEnum.MediaType メディア種別 { get; set; }
        public string ストリーミングURL { get; set; }
        public string 画像URL { get; set; }

        public OnsenEnum.Status Stat { get; set; }

        public override string ToString()
        {
            // Month and day are not zero-padded (3, not 03), and the time of day is left out. As a
            // result, Equals treats two items that differ only in time as the same item.
            return 番組名 + " " + 話数 + " " + 更新日.Year + "年" + 更新日.Month + "月" + 更新日.Day + "日 放送";
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ProgramItem comp = (ProgramItem)obj;
            return this.ToString() == comp.ToString() && ストリーミングURL == comp.ストリーミングURL;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode() ^ ストリーミングURL.GetHashCode();
        }
    }
}
