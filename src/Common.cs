/*
 * Turns program data held in a web page's Nuxt state into ProgramItem lists. GetOnsenProgramJson
 * asks the page, through the SendJS callback, for the JSON of all programs and of four lanes,
 * deserializes each with ToObject, and builds ProgramItems with AddProgramData. The full list is
 * built first and indexed in a dictionary; lane entries are then swapped for the matching
 * instances from that index, so a lane holds the same objects as the full list. Delivery dates go
 * through GetDateTime, which parses month/day text and may shift the year. Progress and bad values
 * go to the optional NotifyAddLog callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Linq;

namespace OnsenV4
{
    public static class Common
    {
        public delegate void NotifyAddLog(string strMsg);
        public delegate void NotifyComplete(bool bRet, List<ProgramItem> list, Dictionary<string, List<ProgramItem>> dic);
        /// <summary>
        /// Runs a JavaScript expression in the page and returns its result as a string;
        /// GetOnsenProgramJson expects JSON text back.
        /// </summary>
        public delegate string SendJS(string JScript);

        /// <summary>
        /// JSON文章を指定した型再帰する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T ToObject<T>(string json)
        {
            // The text is encoded as UTF-8 bytes because DataContractJsonSerializer reads from a
            // stream; malformed JSON surfaces as an exception from ReadObject.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                var serializer = new DataContractJsonSerializer(typeof(T));
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// ブラウザで閲覧中の公式JSONコンテンツから動画・音声データを取得
        /// </summary>
        /// <param name="EventNotifyAddLog"></param>
        /// <param name="sendJS"></param>
        /// <param name="programList"></param>
        /// <param name="categoryDic"></param>
        /// <returns></returns>
        public static bool GetOnsenProgramJson(SendJS sendJS, NotifyAddLog EventNotifyAddLog, out List<ProgramItem> programList, out Dictionary<string, List<ProgramItem>> categoryDic)
        {
            programList = new List<ProgramItem>();
            categoryDic = new Dictionary<string, List<ProgramItem>>();

            //番組レーンごとに分ける

            var newPrograms = new List<ProgramItem>();
            var premium = new List<ProgramItem>();
            var ranking = new List<ProgramItem>();
            var animeGame = new List<ProgramItem>();
            // 7 が新番組
            // 8 が PREMIUM
            // 9 がランキング
            // 10 がアニメ・ゲーム

            // 全件取得
            if (EventNotifyAddLog != null)
            {
                EventNotifyAddLog("番組情報取得開始");
            }

            // Each program in this array can yield several ProgramItems, one per content that has
            // a streaming URL.
            var jsJson = sendJS("window.JSON.stringify(window.__NUXT__.state.programs[\"programs\"].all);");
            var onsenJson = ToObject<List<OnsenJson.OnsenProgram>>(jsJson);
            foreach (var item in onsenJson)
            {
                AddProgramDataList(EventNotifyAddLog, ref programList, item);
            }

            // Indexes the full list by itself so lane lookups return the instance already in
            // programList. Keys compare with ProgramItem's own equality, and two items that
            // compare equal make Add throw ArgumentException, which nothing here catches.
            var dicProgramItem = new Dictionary<ProgramItem, ProgramItem>();
            foreach (var item in programList)
            {
                dicProgramItem.Add(item, item);
            }

            // レーン個別で取得
            var jsJson7 = sendJS("window.JSON.stringify(window.__NUXT__.state.programs[\"programs\"][7]);");
            // Lane entries are rebuilt from their own JSON and then replaced by the matching
            // full-list item; an entry with no match in dicProgramItem is left out of the lane.
            var onsenJson7 = ToObject<List<OnsenJson.OnsenProgram>>(jsJson7);
            foreach (var item in onsenJson7)
            {
                AddLaneProgramDataList(EventNotifyAddLog, ref dicProgramItem, ref newPrograms, item);
            }

            var jsJson8 = sendJS("window.JSON.stringify(window.__NUXT__.state.programs[\"programs\"][8]);");
            var onsenJson8 = ToObject<List<OnsenJson.OnsenProgram>>(jsJson8);
            foreach (var item in onsenJson8)
            {
                AddLaneProgramDataList(EventNotifyAddLog, ref dicProgramItem, ref premium, item);
            }

            var jsJson9 = sendJS("window.JSON.stringify(window.__NUXT__.state.programs[\"programs\"][9]);");
            var onsenJson9 = ToObject<List<OnsenJson.OnsenProgram>>(jsJson9);
            foreach (var item in onsenJson9)
            {
                AddLaneProgramDataList(EventNotifyAddLog, ref dicProgramItem, ref ranking, item);
            }

            var jsJson10 = sendJS("window.JSON.stringify(window.__NUXT__.state.programs[\"programs\"][10]);");
            var onsenJson10 = ToObject<List<OnsenJson.OnsenProgram>>(jsJson10);
            foreach (var item in onsenJson10)
            {
                AddLaneProgramDataList(EventNotifyAddLog, ref dicProgramItem, ref animeGame, item);
            }

            // The four lanes go under fixed keys, and the irregular-delivery key always gets an
            // empty list here.
            categoryDic.Add("新番組", newPrograms);
            categoryDic.Add("PREMIUM", premium);
            categoryDic.Add("ランキング", ranking);
            categoryDic.Add("アニメ・ゲーム", animeGame);
            categoryDic.Add("不定期配信", new List<ProgramItem>());

            if (EventNotifyAddLog != null)
            {
                EventNotifyAddLog("番組情報取得が正常終了しました");
            }

            // Every path that reaches the end returns true; failures from sendJS or
            // deserialization leave as exceptions instead.
            return true;
        }

        /// <summary>
        /// Builds the ProgramItems for one program: title, category and performers come from the
        /// program, and each content with a non-empty streaming URL adds one item. The category is
        /// the first delivery_day_of_week value cast to OnsenEnum.Category; an empty array leaves
        /// it as 不定期配信. A null title becomes "" before it is logged or stored.
        /// </summary>
        private static List<ProgramItem> AddProgramData(NotifyAddLog EventNotifyAddLog, OnsenJson.OnsenProgram item)
        {
            List<ProgramItem> retList = new List<ProgramItem>();

            var title = item.title ?? "";
            if (EventNotifyAddLog != null)
            {
                EventNotifyAddLog("★" + title);
            }

            var category = OnsenEnum.Category.不定期配信;
            if (item.delivery_day_of_week.Count() != 0)
            {
                category = (OnsenEnum.Category)Enum.ToObject(typeof(OnsenEnum.Category), item.delivery_day_of_week[0]);
            }

            var parformers = new List<string>();
            foreach (var it in item.performers)
            {
                parformers.Add(it.name);
            }

            foreach (var it in item.contents)
            {
                var streaming_url = it.streaming_url;
                var content_title = it.title; // 表示名と限らないので"Content_title"
                var media_type = OnsenEnum.MediaType.Sound;
                if (it.movie)
                {
                    media_type = OnsenEnum.MediaType.Movie; // video or audio
                }
                // The category is passed along because the year correction checks the weekday
                // against it.
                var delivery_date = GetDateTime(EventNotifyAddLog, it.delivery_date, title, category);

                var guests = new List<string>();
                foreach (var gt in it.guests)
                {
                    guests.Add(gt.name);
                }

                if (!string.IsNullOrEmpty(streaming_url))
                {
                    var prgmItem = new ProgramItem();
                    prgmItem.番組名 = title;
                    prgmItem.カテゴリー = category;
                    prgmItem.ストリーミングURL = streaming_url.Trim();
                    prgmItem.話数 = content_title;
                    prgmItem.画像URL = it.poster_image_url;
                    prgmItem.メディア種別 = media_type;
                    prgmItem.更新日 = delivery_date;
                    prgmItem.プレミアム = it.premium;
                    // Each item gets its own copy of the performer list, so changing one item's
                    // list leaves the others alone; the guest list is already built per content.
                    prgmItem.出演者 = new List<string>(parformers);
                    prgmItem.ゲスト = guests;

                    retList.Add(prgmItem);
                }
            }

            return retList;
        }

        private static void AddProgramDataList(NotifyAddLog EventNotifyAddLog, ref List<ProgramItem> programList, OnsenJson.OnsenProgram item)
        {
            programList.AddRange(AddProgramData(EventNotifyAddLog, item));
        }


        /// <summary>
        /// Maps a lane program onto the full-list instances it matches, using dicProgramItem's key
        /// equality; the items built here serve only as lookup keys and are then discarded.
        /// </summary>
        private static void AddLaneProgramDataList(NotifyAddLog EventNotifyAddLog, ref Dictionary<ProgramItem, ProgramItem> dicProgramItem, ref List<ProgramItem> programList, OnsenJson.OnsenProgram item)
        {
            foreach (var value in AddProgramData(EventNotifyAddLog, item))
            {
                ProgramItem it;
                if (dicProgramItem.TryGetValue(value, out it))
                {
                    programList.Add(it);
                }
            }
        }

        /// <summary>
        /// Parses a delivery date and, for titles named in the FixYear setting, moves the year back
        /// until the weekday fits the category. FixYear is split on semicolons; empty pieces are
        /// skipped and any piece found in the title turns the correction on. Sunday and Saturday
        /// both count as 土日.
        /// </summary>
        private static DateTime GetDateTime(NotifyAddLog EventNotifyAddLog, string strValue, string title, OnsenEnum.Category cat)
        {
            try
            {
                var dateTime = GetDateTime_Inner(EventNotifyAddLog, strValue);

                var isFix = false;
                var fixValues = RegistryConfig.FixYear.Split(';');
                foreach (var fixValue in fixValues)
                {
                    if (string.IsNullOrEmpty(fixValue))
                    {
                        continue;
                    }

                    isFix = isFix || title.Contains(fixValue);
                }

                if (!isFix)
                {
                    return dateTime;
                }

                // Only the year changes; month and day stay. For example, a 月曜日 program whose
                // month and day fall on a Wednesday this year is tried one year earlier, and
                // again, until that month and day is a Monday.
                while (true)
                {
                    if (((dateTime.DayOfWeek == DayOfWeek.Sunday) && (cat == OnsenEnum.Category.土日)) ||
                        ((dateTime.DayOfWeek == DayOfWeek.Monday) && (cat == OnsenEnum.Category.月曜日)) ||
                        ((dateTime.DayOfWeek == DayOfWeek.Tuesday) && (cat == OnsenEnum.Category.火曜日)) ||
                        ((dateTime.DayOfWeek == DayOfWeek.Wednesday) && (cat == OnsenEnum.Category.水曜日)) ||
                        ((dateTime.DayOfWeek == DayOfWeek.Thursday) && (cat == OnsenEnum.Category.木曜日)) ||
                        ((dateTime.DayOfWeek == DayOfWeek.Friday) && (cat == OnsenEnum.Category.金曜日)) ||
                        ((dateTime.DayOfWeek == DayOfWeek.Saturday) && (cat == OnsenEnum.Category.土日)))
                    {
                        return dateTime;
                    }
                    else
                    {
                        // This constructor throws for February 29 in a non-leap year and for year
                        // 0, which is what the year-1 default date from GetDateTime_Inner becomes;
                        // the catch below then logs the input and returns the default date.
                        dateTime = new DateTime(dateTime.Year - 1, dateTime.Month, dateTime.Day);
                    }
                }
            }
            catch (Exception)
            {
                if (EventNotifyAddLog != null)
                {
                    EventNotifyAddLog("異常な日付が入りました => " + strValue);
                }
                return new DateTime();
            }
        }

        /// <summary>
        /// Expects "month/day" text and uses the current year, unless that date lies after today,
        /// in which case the year before is used: "12/31" read in January becomes December of the
        /// previous year. Missing parts or non-numeric text throw inside the try, and the method
        /// logs the input and returns DateTime's default value.
        /// </summary>
        private static DateTime GetDateTime_Inner(NotifyAddLog EventNotifyAddLog, string strValue)
        {
            try
            {
                string[] month_day = strValue.Split('/');

                DateTime dateTime;
                dateTime = new DateTime(DateTime.Now.Year, int.Parse(month_day[0]), int.Parse(month_day[1]));
                if (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day) < dateTime)
                {
                    // 年をまたいだのでは？と判断する
                    dateTime = new DateTime(DateTime.Now.Year - 1, int.Parse(month_day[0]), int.Parse(month_day[1]));
                    return dateTime;
                }
                else
                {
                    return dateTime;
                }
            }
            catch (Exception)
            {
                if (EventNotifyAddLog != null)
                {
                    EventNotifyAddLog("異常な日付が入りました => " + strValue);
                }
                return new DateTime();
            }
        }

        /// <summary>
        /// bool型へキャストして失敗したらfalseを返す
        /// </summary>
        /// <param name="EventNotifyAddLog"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private static bool GetBool(NotifyAddLog EventNotifyAddLog, dynamic v)
        {
            try
            {
                // The argument is dynamic, so the Convert overload is picked at run time from the
                // value's actual type.
                return Convert.ToBoolean(v);
            }
            catch (Exception)
            {
                if (EventNotifyAddLog != null)
                {
                    EventNotifyAddLog("Bool値が不正です");
                }
                return false;
            }
        }

        /// <summary>
        /// int型へキャストして失敗したら0を返す
        /// </summary>
        /// <param name="EventNotifyAddLog"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private static int GetInt(NotifyAddLog EventNotifyAddLog, dynamic v)
        {
            try
            {
                return Convert.ToInt32(v);
            }
            catch (Exception)
            {
                if (EventNotifyAddLog != null)
                {
                    EventNotifyAddLog("intへ変換できませんでした");
                }
                return 0;
            }
        }

        /// <summary>
        /// string型へキャストして失敗したら""を返す
        /// </summary>
        /// <param name="EventNotifyAddLog"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        private static string GetString(NotifyAddLog EventNotifyAddLog, dynamic v)
        {
            try
            {
                string ret = Convert.ToString(v);
                // A conversion that yields null or "" falls through to the final return, so an
                // empty result and a failed conversion both come back as "".
                if (!string.IsNullOrEmpty(ret))
                {
                    return ret;
                }
            }
            catch (Exception)
            {
                if (EventNotifyAddLog != null)
                {
                    EventNotifyAddLog("文字列へ変換できませんでした");
                }
                return "";
            }

            return "";
        }
    }
}
