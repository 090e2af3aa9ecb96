/*
 * Loads the UI text table for the chosen language into a static dictionary and converts integers
 * to Chinese numerals. The static constructor calls SetLanguage, which reads the language from
 * PlayerSetting and hands the matching file to ConfigurationReader.LoadConfigFile. Its callback
 * AnalyseToLanguage fills TextDic through AddText, and GetTureText looks keys up as a string
 * extension. The two converters share nothing with the table.
 */
using FrameWorkHelper;

using System.Collections.Generic;
using System.IO;
using System.Text;

using UnityEngine;

namespace FrameWorkHelper
{
    public static class TextHelper
    {
        /// <summary>
        /// 存储所有文本
        /// </summary>
        public static Dictionary<string, string> TextDic;
        static TextHelper()
        {
            SetLanguage();

        }
        /// <summary>
        /// 展示对应文本
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string GetTureText(this string Key)
        {
            // A missing key returns the key unchanged, so an untranslated label shows its key.
            if (TextDic.ContainsKey(Key))
            {
                return TextDic[Key];
            }
            else
            {
                return Key;
            }

        }
        /// <summary>
        /// 设置显示语言
        /// </summary>
        public static void SetLanguage()
        {
            // The dictionary is reused and never cleared: a switch overwrites keys found in the
            // new file and keeps keys that exist only in the old one.
            if (TextDic == null)
            {
                TextDic = new Dictionary<string, string>();
            }
            // Reading this property runs PlayerSetting's static load if it has not run yet.
            switch (PlayerSetting.PlayerSettingDataObject.Currentlanguage)
            {
                case LanguageSetting.简体中文:
                    ConfigurationReader.LoadConfigFile("Language/JianTi_CHN.txt", AnalyseToLanguage, 10);
                    break;
                case LanguageSetting.繁体中文:
                    ConfigurationReader.LoadConfigFile("Language/FanTi_CHN.txt", AnalyseToLanguage, 10);
                    break;
                default:
                    break;
            }
        }
        private static void AnalyseToLanguage(string text)
        {

            using (StringReader reader = new StringReader(text))
            {
                string _luLen;
                while ((_luLen = reader.ReadLine()) != null)//一行行读取
                {
                    // Only lines containing '=' are parsed; other lines are skipped.
                    if (_luLen.Contains("="))
                    {
                        // Splitting into at most two parts keeps any later '=' in the value: "UI_A
                        // = x=y" gives key "UI_A" and value "x=y" after trimming. With
                        // RemoveEmptyEntries, "key=" or "=text" yields one part, so reading index
                        // 1 throws and the catch handles it.
                        string[] _splitStr = _luLen.Split(new char[] { '=' }, 2, System.StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            // Turns the two characters backslash and n written in the file into a
                            // real line break.
                            if (_splitStr[1].Contains("\\n"))
                            {
                                _splitStr[1] = _splitStr[1].Replace("\\n", "\n");
                            }
                            AddText(_splitStr[0].Trim(), _splitStr[1].Trim());
                        }
                        catch (System.Exception)
                        {
                            // A malformed line logs the whole file text, and parsing goes on with
                            // the next line.
                            Debug.Log(text);
                        }


                    }
                }
            }
        }
        /// <summary>
        /// A later duplicate replaces an earlier one, so within one file the last line for a key
        /// wins.
        /// </summary>
        private static void AddText(string Key, string Content)
        {
            if (TextDic.ContainsKey(Key))
            {
                TextDic[Key] = Content;
            }
            else
            {
                TextDic.Add(Key, Content);
            }

        }

        private static string[] nums = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        /// <summary>
        /// units[i] is the place name for the i-th digit from the right: 0 is ones, 4 is 万 and 8 is
        /// 亿. Twelve entries cover every int.
        /// </summary>
        private static string[] units = { "", "十", "百", "千", "万", "十", "百", "千", "亿", "十", "百", "千" };
        /// <summary>
        /// Pairs each digit with its place name to build a raw reading, then repairs it with
        /// replacements. Example 105: the raw reading 一百零十五 becomes 一百零五 once 零十 turns into 零.
        /// </summary>
        public static string ConvertToChineseUppercase(int num)
        {
            if (num == 0)
            {
                return nums[0];
            }
            string result = "";
            if (num < 0)
            {
                result = "负";
                num = -num;
            }
            string numStr = num.ToString();
            char[] charArray = numStr.ToCharArray();
            // Reversing puts the ones digit at index 0, so i matches the units index.
            System.Array.Reverse(charArray);
            numStr = new string(charArray);
            string chineseStr = "";
            for (int i = 0; i < numStr.Length; i++)
            {
                int n = int.Parse(numStr[i].ToString());
                chineseStr = nums[n] + units[i] + chineseStr;
            }
            // 处理特殊情况
            chineseStr = chineseStr.Replace("零十", "零").Replace("零百", "零").Replace("零千", "零");
            // Example 20000: the raw 二万零千零百零十零 becomes 二万零零零零, collapses to 二万零 and loses the
            // trailing 零, giving 二万.
            while (chineseStr.Contains("零零"))
            {
                chineseStr = chineseStr.Replace("零零", "零");
            }
            // Zeros before a section name are dropped, and 亿万 becomes 亿 when the whole 万 section
            // is zero.
            chineseStr = chineseStr.Replace("零万", "万").Replace("零亿", "亿").Replace("亿万", "亿");
            if (chineseStr.EndsWith("零"))
            {
                chineseStr = chineseStr.Remove(chineseStr.Length - 1);
            }
            // A leading 一十 is shortened, so 10 gives 十, 15 gives 十五 and 100000 gives 十万.
            if (chineseStr.StartsWith("一十"))
            {
                chineseStr = chineseStr.Substring(1);
            }
            result += chineseStr;
            return result;
        }
        /// <summary>
        /// Walks digits from the ones place upward and prepends each nonzero digit with its place
        /// name. A single 零 goes in before the next nonzero digit when zeros were skipped. Example
        /// 1005: 五, then two zeros set needZero, then 1 inserts 零 and 一千, giving 一千零五.
        /// </summary>
        public static string ConvertToChinese(int number)
        {
            // Units repeat in four-digit sections closed by 万 or 亿, for example
            // 120000 becomes 一十二万.
            string[] units = { "", "十", "百", "千", "万", "十", "百", "千", "亿", "十" };
            string[] nums = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
            if (number == 0)
                return nums[0];

            StringBuilder result = new StringBuilder();
            // Records a pending 零 that is written only when a later nonzero digit or section name
            // arrives.
            bool needZero = false;
            int unitPos = 0;
            // A negative number never enters the loop, so the result is an empty string.
            while (number > 0)
            {
                int section = number % 10;
                if (section != 0)
                {
                    if (needZero)
                    {
                        result.Insert(0, nums[0]);
                        needZero = false;
                    }
                    result.Insert(0, nums[section] + units[unitPos]);
                }
                else if ((unitPos == 4 || unitPos == 8) && number % 10000 != 0)
                {
                    if (needZero)
                    {
                        result.Insert(0, nums[0]);
                        needZero = false;
                    }
                    // A zero digit at the 万 or 亿 position still writes the section name when the
                    // remaining number is not a multiple of 10000. Example 100000: the remaining
                    // 10 writes 万, then 一十 is prepended, giving 一十万.
                    result.Insert(0, units[unitPos]);
                }
                else if (result.Length > 0 && result[0] != nums[0][0] && result[0] != units[4][0])
                {
                    // Zeros after an existing 零 or 万 do not request another 零.
                    needZero = true;
                }
                number /= 10;
                unitPos++;
            }
            // Removes any trailing 零.
            while (result.Length > 0 && result[result.Length - 1] == nums[0][0])
            {
                result.Length--;
            }
            // Only the exact two-character result 一十 becomes 十: 10 gives 十, while 15 keeps 一十五 and
            // 100000 keeps 一十万.
            if (result.Length == 2 && result[0] == nums[1][0] && result[1] == '十')
            {
                result.Remove(0, 1);
            }
            return result.ToString();
        }
    }
}
