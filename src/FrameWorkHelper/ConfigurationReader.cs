/*
 * Reads and writes the game's text files: save files go in per-slot folders under
 * persistentDataPath, and config files come from streamingAssetsPath. Lists are written as a
 * type-name line followed by one JsonUtility line per element, the format ToolClass.AnalseToDic
 * parses back, and key=value files are read into string dictionaries. Every load goes through
 * LoadSystemFile, which hands the whole text to a callback and, for a missing file, only logs a
 * warning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace FrameWorkHelper
{
    /// <summary>
    /// 存档与配置文件的读写.
    /// 存档在 Application.persistentDataPath 下,每个存档位一个文件夹 Save_序号;
    /// 配置数据在 Application.streamingAssetsPath 下.
    /// 数据文件的格式:一行类型全名,其后每行一个该类型的 JSON 对象,直到下一个类型行.
    /// 最后的数字参数是读文件的缓冲大小(KB),大文件给得大些.
    /// </summary>
    public static class ConfigurationReader
    {
        /// <summary>
        /// 存档位 Index 的文件夹
        /// </summary>
        public static string GetMuLuPath(int Index)
        {
            // Slot 3 gives <persistentDataPath>/Save_3; the folder is created only when WriteFile
            // writes into it.
            return Path.Combine(Application.persistentDataPath, "Save_" + Index);
        }

        /// <summary>
        /// 直接放在 persistentDataPath 下的文件(如全局设置)
        /// </summary>
        public static string GetMuLuPath(string FileName)
        {
            return Path.Combine(Application.persistentDataPath, FileName);
        }

        /// <summary>
        /// 存档位 Index 中的文件
        /// </summary>
        public static string GetFilePath(int Index, string FileName)
        {
            return Path.Combine(GetMuLuPath(Index), FileName);
        }

        /// <summary>
        /// 把列表写进存档位 Index 的文件 FileName
        /// </summary>
        public static void SaveDataTofile<T>(int Index, List<T> List, string FileName)
        {
            SaveConfigDataFormList(List, GetFilePath(Index, FileName));
        }

        /// <summary>
        /// 把文本行写进存档位 Index 的文件 FileName
        /// </summary>
        public static void SaveStringDataTofile(int Index, List<string> Lines, string FileName)
        {
            // Lines are joined with \n and end with one more, so an empty list writes a file
            // holding just a newline.
            WriteFile(GetFilePath(Index, FileName), string.Join("\n", Lines) + "\n");
        }

        /// <summary>
        /// 把列表写到 Path:类型变化时先写一行类型全名,然后每个元素一行 JSON
        /// </summary>
        public static void SaveConfigDataFormList<T>(List<T> List, string Path)
        {
            StringBuilder builder = new StringBuilder();
            Type lastType = null;
            foreach (T item in List)
            {
                // Null entries are dropped, since they have no runtime type to name or serialize.
                if (item == null)
                {
                    continue;
                }
                // A type line is written only when the type differs from the previous element's,
                // so a list of one type has one header, while alternating types A, B, A write
                // three.
                if (item.GetType() != lastType)
                {
                    lastType = item.GetType();
                    builder.Append(lastType.FullName).Append('\n');
                }
                builder.Append(JsonUtility.ToJson(item)).Append('\n');
            }
            WriteFile(Path, builder.ToString());
        }

        private static void WriteFile(string Path, string Text)
        {
            // Creates the slot folder on first save; WriteAllText then replaces any existing file
            // whole.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            // UTF8Encoding(false) writes no byte-order mark.
            File.WriteAllText(Path, Text, new UTF8Encoding(false));
        }

        /// <summary>
        /// 读取整个文件交给 Handler;文件不存在时什么都不做
        /// </summary>
        public static void LoadSystemFile(string Path, Action<string> Handler, int BufferSizeKB)
        {
            if (!File.Exists(Path))
            {
                Debug.LogWarning("文件不存在: " + Path);
                return;
            }
            // The true argument lets the reader take the encoding from a byte-order mark if the
            // file has one; BufferSizeKB only sizes the read buffer, not how much is read.
            using (StreamReader reader = new StreamReader(Path, Encoding.UTF8, true, BufferSizeKB * 1024))
            {
                Handler(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// 读取文件,用 Analyse 解析进 Dic(Prefix 是类型行的开头)
        /// </summary>
        public static void LoadSystemFileToDic<T>(string Path, Action<string, Dictionary<int, T>, string> Analyse,
            Dictionary<int, T> Dic, string Prefix, int BufferSizeKB)
        {
            LoadSystemFile(Path, text => Analyse(text, Dic, Prefix), BufferSizeKB);
        }

        /// <summary>
        /// 读取"键=值"的行进 Dic;只在第一个等号处分开
        /// </summary>
        public static void LoadSystemToStringDic(string Path, Dictionary<string, string> Dic, int BufferSizeKB)
        {
            LoadSystemFile(Path, text =>
            {
                foreach (string line in text.Split('\n'))
                {
                    int index = line.IndexOf('=');
                    // index > 0 skips lines without '=' and lines whose key would be empty; a
                    // later line with the same key overwrites an earlier one. "a = b=c" stores key
                    // a with value b=c, and Trim also drops a trailing \r.
                    if (index > 0)
                    {
                        Dic[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                    }
                }
            }, BufferSizeKB);
        }

        /// <summary>
        /// 读取数据目录下的配置文件(如 Language/JianTi_CHN.txt)交给 Handler
        /// </summary>
        public static void LoadConfigFile(string FileName, Action<string> Handler, int BufferSizeKB)
        {
            LoadSystemFile(Path.Combine(Application.streamingAssetsPath, FileName), Handler, BufferSizeKB);
        }
    }
}
