/*
 * Shared helpers for the game's UI and data code. The UI part grows NGUI grids by instantiating
 * prefabs through ResourcesManager and then lays them out. The config part parses the
 * type-line-plus-JSON text that ConfigurationReader writes into ID-keyed dictionaries. The rest
 * covers unseeded random picks from UnityEngine.Random, paging, integer percentage math that
 * truncates at each step, and display strings such as four-digit unit abbreviations, H:M:S times
 * and colored quality names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace FrameWorkHelper
{
    /// <summary>
    /// 通用工具:UI 列表加载、配置解析、随机、百分比、数字显示等
    /// </summary>
    public static class ToolClass
    {
        #region UI列表
        /// <summary>
        /// 把 Parent 下已有子物体上的 T 依次加入列表
        /// </summary>
        public static void AddChildToList<T>(this List<T> List, Transform Parent)
        {
            // Appends in child order and skips children that carry no T; it does not clear List
            // first, so calling it twice adds every item again.
            for (int i = 0; i < Parent.childCount; i++)
            {
                T item = Parent.GetChild(i).GetComponent<T>();
                if (item != null)
                {
                    List.Add(item);
                }
            }
        }

        /// <summary>
        /// 列表不足 Count 个时,在 Grid 下生成预制体 PrefabName 补足;多出的由调用者隐藏.
        /// OnCreate 对新生成的每一个调用.CellWidth/CellHeight 不为0时设为格子间距.
        /// BarToZero 时把滚动条拉回顶部.
        /// </summary>
        public static void LoadGrid_ToList_Count<T>(this List<T> List, int Count, string PrefabName, UIGrid Grid,
            Action<T> OnCreate = null, float CellWidth = 0, float CellHeight = 0, UIScrollBar Bar = null, bool BarToZero = false) where T : Component
        {
            // Only grows the list: with 3 items and Count 5, two prefabs are made and OnCreate
            // runs for those two only; extra items are left in place.
            while (List.Count < Count)
            {
                T item = MonoSingleton<ResourcesManager>.Instance.Load<T>(PrefabName, Grid.transform);
                List.Add(item);
                OnCreate?.Invoke(item);
            }
            SetGrid(Grid, CellWidth, CellHeight, Bar, BarToZero);
        }

        /// <summary>
        /// 同 LoadGrid_ToList_Count,新生成的物体点击时调用 Click.
        /// </summary>
        public static void LoadGrid_ToList_Count_GO<T>(this List<T> List, int Count, string PrefabName, UIGrid Grid,
            Action<GameObject> Click = null, float CellWidth = 0, float CellHeight = 0, UIScrollBar Bar = null, bool BarToZero = false) where T : Component
        {
            // A non-null Click becomes an OnCreate that assigns, rather than adds, the onClick
            // delegate, replacing any handler the prefab already had.
            LoadGrid_ToList_Count(List, Count, PrefabName, Grid, Click == null ? (Action<T>)null :
                item => UIEventListener.Get(item.gameObject).onClick = new UIEventListener.VoidDelegate(Click),
                CellWidth, CellHeight, Bar, BarToZero);
        }

        private static void SetGrid(UIGrid Grid, float CellWidth, float CellHeight, UIScrollBar Bar, bool BarToZero)
        {
            // The callers give the row step with either sign (e.g. -150 for rows going down); the
            // grid itself always lays rows downward.
            if (CellWidth != 0) Grid.cellWidth = Mathf.Abs(CellWidth);
            if (CellHeight != 0) Grid.cellHeight = Mathf.Abs(CellHeight);
            // Reposition lays the children out again with the current spacing; it runs even when
            // no item was added.
            Grid.Reposition();
            if (Bar != null && BarToZero)
            {
                Bar.value = 0;
            }
        }

        /// <summary>
        /// 世界坐标转为 UI 相机下的坐标
        /// </summary>
        public static Vector3 WorldPosionToUIPositon(Vector3 WorldPosition)
        {
            // Converts through screen space: the main camera projects the world point to pixels,
            // then the UI camera (or the main camera when NGUI reports none) maps those pixels
            // back into its own world space; z is zeroed to put the result in the UI plane.
            Camera uiCamera = UICamera.currentCamera != null ? UICamera.currentCamera : Camera.main;
            Vector3 position = uiCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(WorldPosition));
            position.z = 0;
            return position;
        }
        #endregion

        #region 配置解析
        /// <summary>
        /// 解析"类型名一行,然后每行一个该类型的 JSON 对象"的文本,按 IIndexID.ID 存入字典.
        /// 以 Prefix 开头的行是类型名(在游戏程序集中查找).
        /// </summary>
        public static void AnalseToDic<T>(string Text, Dictionary<int, T> Dic, string Prefix) where T : IIndexID
        {
            // type stays null until the first line starting with Prefix, and each later type line
            // replaces it for the JSON lines that follow.
            Type type = null;
            using (StringReader reader = new StringReader(Text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Trim also removes the \r of Windows line endings and turns whitespace-only
                    // lines into blanks that are skipped.
                    line = line.Trim();
                    if (line.Length == 0)
                    {
                        continue;
                    }
                    // JSON lines begin with '{', so with the default prefix only type-name lines
                    // match.
                    if (line.StartsWith(Prefix))
                    {
                        type = typeof(T).Assembly.GetType(line);
                        continue;
                    }
                    try
                    {
                        T item = (T)JsonUtility.FromJson(line, type);
                        // A later object with the same ID overwrites the earlier one.
                        Dic[item.ID] = item;
                    }
                    catch (Exception)
                    {
                        // Any line that fails to parse or cast is logged and skipped, so one bad
                        // line does not stop the rest of the file.
                        Debug.Log(line);
                    }
                }
            }
        }

        /// <summary>
        /// 读取数据目录下的配置文件,交给 Analyse 解析进 Dic
        /// </summary>
        public static void LoadConfigerToObjectDic<T>(string FileName, Action<string, Dictionary<int, T>, string> Analyse,
            Dictionary<int, T> Dic, string Prefix = "SyviTec", int BufferSizeKB = 5)
        {
            ConfigurationReader.LoadConfigFile(FileName, text => Analyse(text, Dic, Prefix), BufferSizeKB);
        }
        #endregion

        #region 随机与列表
        /// <summary>
        /// 随机取一个元素
        /// </summary>
        public static T GetRandomObjectInList<T>(this List<T> List)
        {
            return List[UnityEngine.Random.Range(0, List.Count)];
        }

        /// <summary>
        /// 随机取 Count 个不重复的元素;元素不足时全部取出(顺序随机).
        /// </summary>
        public static List<T> GetRandomObjectInList<T>(this List<T> List, int Count)
        {
            // Works on a copy so the caller's list is not changed; removing each pick means no
            // position is chosen twice, though equal values at different positions can both
            // appear.
            List<T> pool = new List<T>(List);
            List<T> result = new List<T>();
            while (result.Count < Count && pool.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, pool.Count);
                result.Add(pool[index]);
                pool.RemoveAt(index);
            }
            return result;
        }

        /// <summary>
        /// 按现有顺序取前 Count 个
        /// </summary>
        public static List<T> GetCountByOrder<T>(this List<T> List, int Count)
        {
            return List.Take(Count).ToList();
        }

        /// <summary>
        /// 倒序后取前 Count 个(原列表不变)
        /// </summary>
        public static List<T> GetCountByOrder_DaoShu<T>(this List<T> List, int Count)
        {
            // Enumerable.Reverse leaves the caller's list as it is, unlike List.Reverse, which
            // reverses in place: [1,2,3,4] with Count 2 gives [4,3].
            return Enumerable.Reverse(List).Take(Count).ToList();
        }

        /// <summary>
        /// 第 Page 页(从1开始)的元素,每页 OnePageCount 个
        /// </summary>
        public static List<T> GetPageTarget<T>(this int Page, int MaxPage, int OnePageCount, List<T> List)
        {
            // Out-of-range pages are clamped: with 25 items and 10 per page, page 3 skips 20 and
            // returns 5 items, and page 0 returns page 1; MaxPage 0 still allows page 1.
            Page = Mathf.Clamp(Page, 1, Mathf.Max(1, MaxPage));
            return List.Skip((Page - 1) * OnePageCount).Take(OnePageCount).ToList();
        }

        /// <summary>
        /// 总页数;空列表为0
        /// </summary>
        public static int GetMaxPage<T>(this List<T> List, int OnePageCount)
        {
            // Ceiling division without floating point: 25 items at 10 per page gives (25+9)/10 =
            // 3.
            return (List.Count + OnePageCount - 1) / OnePageCount;
        }

        /// <summary>
        /// 枚举的全部值
        /// </summary>
        public static List<T> GetEnumList<T>() where T : Enum
        {
            return new List<T>((T[])Enum.GetValues(typeof(T)));
        }

        /// <summary>
        /// 随机一个枚举值
        /// </summary>
        public static T GetRandomEnumValue<T>() where T : Enum
        {
            return GetEnumList<T>().GetRandomObjectInList();
        }
        #endregion

        #region 数值
        /// <summary>
        /// 按百分比增减:Reduce 为真时减少 Percent%,否则增加 Percent%.例如 200 减 20% 为 160.
        /// </summary>
        public static int Cul_Percent_ToInt(this int Value, int Percent, bool Reduce = true)
        {
            // Widened to long so Value × (100 ± Percent) does not overflow int before the
            // division; the result is cast back to int.
            return (int)Cul_Percent_ToInt((long)Value, Percent, Reduce);
        }

        /// <summary>
        /// 按百分比增减:Reduce 为真时减少 Percent%,否则增加 Percent%.
        /// </summary>
        public static long Cul_Percent_ToInt(this long Value, int Percent, bool Reduce = true)
        {
            // Integer division truncates toward zero: 7 reduced by 10% is 630/100 = 6.
            return Value * (100 + (Reduce ? -Percent : Percent)) / 100;
        }

        /// <summary>
        /// 依次乘上每个百分比加成:Value × (100+p1)/100 × (100+p2)/100 …
        /// </summary>
        public static long CulFinalValuePercentArray(long Value, int[] Percents)
        {
            foreach (int percent in Percents)
            {
                // Each step truncates, so the result can fall below one combined multiply: 5 with
                // [50, 10] gives 7, then 7 again, not 8.
                Value = Value * (100 + percent) / 100;
            }
            return Value;
        }

        /// <summary>
        /// 依次乘上每个百分比加成:Value × (100+p1)/100 × (100+p2)/100 …
        /// </summary>
        public static BigInteger CulFinalValuePercentArray(this BigInteger Value, long[] Percents)
        {
            foreach (long percent in Percents)
            {
                // Same stepwise truncation as the long version, but BigInteger cannot overflow.
                Value = Value * (100 + percent) / 100;
            }
            return Value;
        }

        /// <summary>
        /// 显示为百分比,Value 占 Total 的多少.例如 250/1000 显示 25%.
        /// </summary>
        public static string CalculatePercentage(int Value, int Total)
        {
            // 100D makes the division floating point, so a zero Total gives infinity or NaN text
            // rather than an exception; "0.##" keeps up to two decimals with a '.' in any culture:
            // 1 of 3 shows 33.33%.
            return (Value * 100D / Total).ToString("0.##", CultureInfo.InvariantCulture) + "%";
        }

        /// <summary>
        /// 文本转 int,失败时返回 Default
        /// </summary>
        public static int ConvertStringToInt(string Text, int Default)
        {
            // Null becomes Default because TryParse of null returns false; surrounding spaces are
            // trimmed first.
            return int.TryParse(Text?.Trim(), out int value) ? value : Default;
        }

        /// <summary>
        /// 文本转 long,失败时返回 Default
        /// </summary>
        public static long ConvertStringToLong(string Text, long Default)
        {
            return long.TryParse(Text?.Trim(), out long value) ? value : Default;
        }
        #endregion

        #region 文本显示
        /// <summary>
        /// Index 0 is the plain number; each next unit is 10,000 times the one before.
        /// </summary>
        private static readonly string[] SuoXieUnits = { "", "万", "亿", "兆", "京", "垓", "秭", "穰", "沟", "涧", "正", "载" };

        /// <summary>
        /// 大数缩写:每四位进一个单位,保留两位小数.例如 12345 显示 1.23万,300000000 显示 3亿.
        /// </summary>
        public static string TranslateNumsToSuoXie(this BigInteger Value)
        {
            string sign = Value < 0 ? "-" : "";
            BigInteger abs = BigInteger.Abs(Value);
            int unit = 0;
            BigInteger divisor = 1;
            // Climbs one unit per factor of 10,000 while the value still reaches the next unit,
            // stopping at the last unit; larger values then show a large count of that unit.
            while (unit < SuoXieUnits.Length - 1 && abs >= divisor * 10000)
            {
                divisor *= 10000;
                unit++;
            }
            if (unit == 0)
            {
                return sign + abs.ToString();
            }
            // Keeps two decimals by truncation, not rounding: 19999 gives 199 hundredths, shown as
            // 1.99 of the first unit.
            BigInteger hundredths = abs * 100 / divisor;
            string text = (hundredths / 100).ToString();
            int fraction = (int)(hundredths % 100);
            if (fraction != 0)
            {
                // Fraction 50 prints as "50" and trims to "5", so 15000 shows 1.5 of the first
                // unit; fraction 5 keeps its leading zero as .05.
                text += "." + fraction.ToString("00").TrimEnd('0');
            }
            return sign + text + SuoXieUnits[unit];
        }

        /// <summary>
        /// 大数缩写,见 BigInteger 版本
        /// </summary>
        public static string TranslateNumsToSuoXie(this long Value)
        {
            return TranslateNumsToSuoXie((BigInteger)Value);
        }

        /// <summary>
        /// 大数缩写(小数部分舍去),见 BigInteger 版本
        /// </summary>
        public static string TranslateNumsToSuoXie(this double Value)
        {
            // The BigInteger constructor drops the fractional part.
            return TranslateNumsToSuoXie(new BigInteger(Value));
        }

        /// <summary>
        /// 秒数显示为 时:分:秒,例如 3725 显示 01:02:05.负数按0显示.
        /// </summary>
        public static string ConvertSecondsToHMS(this int Seconds)
        {
            if (Seconds < 0)
            {
                Seconds = 0;
            }
            // Hours are not wrapped at 24, and D2 only pads, so 90000 seconds shows 25:00:00.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", Seconds / 3600, Seconds % 3600 / 60, Seconds % 60);
        }

        /// <summary>
        /// 品质名称(文本键 PinZhi_等级);WithColor 时用该品质的颜色包起来.
        /// </summary>
        public static string GetPinZhiFromLevel(int Level, bool WithColor)
        {
            string text = TextHelper.GetTureText("PinZhi_" + Level);
            List<Color> colors = SyviTec.ConfigDataControllerCenter.Instance.PinZhiColor;
            // Level is 1-based against the color list; out-of-range levels get the name without
            // color.
            if (WithColor && colors != null && Level >= 1 && Level <= colors.Count)
            {
                Color c = colors[Level - 1];
                // Channels scale to 0-255 and truncate into the NGUI [RRGGBB]text[-] color tag: a
                // color of (1, 0.5, 0) gives [FF7F00].
                text = string.Format("[{0:X2}{1:X2}{2:X2}]{3}[-]", (int)(c.r * 255), (int)(c.g * 255), (int)(c.b * 255), text);
            }
            return text;
        }

        /// <summary>
        /// 去掉空白并把字母转为小写,用于比较兑换码
        /// </summary>
        public static string TrimAndLowerABC(this string Text)
        {
            // Removes inner whitespace too, so " Ab C " becomes "abc".
            return new string(Text.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToLowerInvariant();
        }

        /// <summary>
        /// 数字转中文,例如 15 显示 十五
        /// </summary>
        public static string NumberToChinese(this int Number)
        {
            return TextHelper.ConvertToChineseUppercase(Number);
        }

        /// <summary>
        /// 数字转中文(存档序号用)
        /// </summary>
        public static string ConvertNumberToChinese(int Number)
        {
            return TextHelper.ConvertToChinese(Number);
        }
        #endregion
    }
}
