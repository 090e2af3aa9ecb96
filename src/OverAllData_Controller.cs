/*
 * Holds the active save's game state in static dictionaries and a GameRecorder that the rest of
 * the game reads and changes directly. CreatNewGameInitail builds that state from configuration
 * dictionaries and freshly created characters. Load rebuilds it from the slot's save files and
 * then lays configuration entries over the saved tasks and props. One of the two must run before
 * the getters or ClearCouldSaveProp, because the dictionaries are null until then and several
 * methods index character 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.KeJinSystem;
using FrameWorkHelper;
using SyviTec.JingJiSystem;
using SyviTec.TaskSystem;
using SyviTec.PropSystem;

namespace SyviTec
{
    [System.Serializable]
    public class OverAllData_Controller
    {
        public static Dictionary<int, Character_NPC> Cha_Dic;
        public static Dictionary<int, Character_SyviTec> SyviTec_Dic;
        public static Dictionary<int, Prop> Prop_Dic;
        public static Dictionary<int, MapRecorder> MapDic;
        public static Dictionary<int, TaskData> Task_Dic;
        public static GameRecorder GameRecorder;
        public static EnterGameType EnterGameType;
        /// <summary>
        /// Returns the settings object held by PlayerSetting, typed PlayerSettingData, not an
        /// instance of the PlayerSetting_OnGame class.
        /// </summary>
        public static PlayerSettingData PlayerSetting_OnGame { get { return PlayerSetting.PlayerSettingDataObject; } }
        /// <summary>
        /// Set from the slot index at the start of CreatNewGameInitail and Load; Load lowers it by
        /// 10 when the index is above 10.
        /// </summary>
        public static int SaveIndex;

        /// <summary>
        /// Removes equipment props that the GameRecorder counts below one and that character 1 is
        /// not wearing. The keys are copied to a list first, because removing from a Dictionary
        /// while enumerating its Keys throws InvalidOperationException.
        /// </summary>
        public static void ClearCouldSaveProp()
        {
            List<int> Keys = new List<int>(Prop_Dic.Keys);
            foreach (int key in Keys)
            {
                if (Prop_Dic[key].Prop_Type == Prop_Type.Equi && GameRecorder.GetPropNums(key) < 1 && !CheckEqui(key))
                {
                    Prop_Dic.Remove(key);
                }
            }
        }
        /// <summary>
        /// Checks only character 1's equip_List and throws KeyNotFoundException if character 1 is
        /// absent.
        /// </summary>
        public static bool CheckEqui(int ID)
        {
            foreach (Equip_Using equip_ in Cha_Dic[1].EquipManager.equip_List)
            {
                if (equip_.CurrentEquip == ID)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate ID, so the callers here check
        /// ContainsKey first.
        /// </summary>
        public static void AddProp(Prop prop)
        {
            Prop_Dic.Add(prop.ID, prop);
        }
        /// <summary>
        /// Throws KeyNotFoundException for an ID that is not in Prop_Dic.
        /// </summary>
        public static Prop GetProp(int ID)
        {
            return Prop_Dic[ID];
        }
        /// <summary>
        /// Returns null when the stored prop is not a T; an unknown ID still throws.
        /// </summary>
        public static T GetProp<T>(int ID) where T : Prop
        {
            return Prop_Dic[ID] as T;
        }
        /// <summary>
        /// Creates and stores a MapRecorder on the first request, so each index yields a non-null
        /// recorder and later calls return that same instance.
        /// </summary>
        public static MapRecorder GetMapRecorder(int MapIndex)
        {
            if (!MapDic.ContainsKey(MapIndex))
            {
                MapDic.Add(MapIndex, new MapRecorder(MapIndex));
            }
            return MapDic[MapIndex];
        }

        internal static void CheckZhanLi()
        {
        }

        /// <summary>
        /// Lines starting with "SyviTec" name the type used to parse every following line until
        /// the next type line.
        /// </summary>
        public static void AnalseToGameRecord(string obj)
        {
            // Stays null until the first type line is read.
            Type type = null;

            using (System.IO.StringReader reader = new System.IO.StringReader(obj))
            {
                string text;
                while ((text = reader.ReadLine()) != null)
                {

                    if (text.StartsWith("SyviTec"))
                    {
                        // Type.GetType returns null when the name cannot be resolved; each later
                        // type line replaces the current type.
                        type = Type.GetType(text);
                    }
                    else
                    {
                        try

                        {
                            // Each line that parses overwrites GameRecorder, so the last one wins;
                            // if the named type is not a GameRecorder, the as cast stores null.
                            GameRecorder = JsonUtility.FromJson(text, type) as GameRecorder;
                        }

                        catch (Exception)
                        {
                            // A line that fails to parse is logged and skipped, leaving
                            // GameRecorder as it was.
                            Debug.Log(text);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the slot directory together with all of its contents; a missing directory is
        /// left alone without error.
        /// </summary>
        internal static void DelectSave(int index)
        {
            string config_syvitec_path = ConfigurationReader.GetMuLuPath(index);
            if (System.IO.Directory.Exists(config_syvitec_path))
            {
                System.IO.Directory.Delete(config_syvitec_path, true);
            }
        }
        /// <summary>
        /// Task_Dic and Prop_Dic are filled from configuration, skipping duplicate IDs. Initail
        /// then replaces the character, spirit and map dictionaries before CreatCha builds the
        /// player and NPCs into the new Cha_Dic.
        /// </summary>
        public static void CreatNewGameInitail(int Index, string PlayerName)
        {
            SaveIndex = Index;
            EnterGameType = EnterGameType.NewGame;
            Task_Dic = new Dictionary<int, TaskData>();
            foreach (TaskData item in TaskHelper.TaskDic.Values)
            {
                if (!Task_Dic.ContainsKey(item.ID))
                { Task_Dic.Add(item.ID,item);}
            }
            Initail();
            Prop_Dic = new Dictionary<int, Prop>();
            foreach (Prop item in PropHelper.SettingProp_DIC.Values)
            {
                if (!Prop_Dic.ContainsKey(item.ID)) { AddProp(item); }
            }
            GameRecorder = new GameRecorder();
            CreatCha(PlayerName);
        }
        /// <summary>
        /// Fresh dictionaries are first filled from the slot's save files. Configuration then
        /// replaces or adds every task and prop with a configured ID, so configured definitions win
        /// over saved ones, while IDs found only in the save are kept.
        /// </summary>
        public static void Load(int Index)
        {
            SaveIndex = Index;
            EnterGameType = EnterGameType.Load;
            Initail();
            Prop_Dic = new Dictionary<int, Prop>();
            ConfigurationReader.LoadSystemFileToDic(ConfigurationReader.GetFilePath(Index, "Cha_Data.Save"), ToolClass.AnalseToDic, Cha_Dic, "SyviTec", 10);
            ConfigurationReader.LoadSystemFileToDic(ConfigurationReader.GetFilePath(Index, "SyviTec_Data.Save"), ToolClass.AnalseToDic, SyviTec_Dic, "SyviTec", 10);
            ConfigurationReader.LoadSystemFileToDic(ConfigurationReader.GetFilePath(Index, "Map_Data.Save"), ToolClass.AnalseToDic, MapDic, "SyviTec", 10);

            Task_Dic = new Dictionary<int, TaskData>();
            ConfigurationReader.LoadSystemFileToDic(ConfigurationReader.GetFilePath(Index, "Task_Data.Save"), ToolClass.AnalseToDic, Task_Dic, "SyviTec", 256);
            foreach (TaskData item in TaskHelper.TaskDic.Values)
            {
                if (!Task_Dic.ContainsKey(item.ID)) { Task_Dic.Add(item.ID, item); }
                else if (Task_Dic.ContainsKey(item.ID)) { Task_Dic[item.ID] = item; }

            }

            // GameRecorder is not cleared before this, so if no line parses, the value from an
            // earlier session remains.
            ConfigurationReader.LoadSystemFile(ConfigurationReader.GetFilePath(Index, "Game_RecordData.Save"), (str) => AnalseToGameRecord(str), 10);

            ConfigurationReader.LoadSystemFileToDic(ConfigurationReader.GetFilePath(Index, "Prop_Data.Save"), ToolClass.AnalseToDic, Prop_Dic, "SyviTec", 256);
            foreach (int ID in PropHelper.SettingProp_DIC.Keys)
            {
                if (Prop_Dic.ContainsKey(ID))
                { Prop_Dic[ID] = PropHelper.SettingProp_DIC[ID]; }
                if (!Prop_Dic.ContainsKey(ID))
                {
                    Prop_Dic.Add(ID, PropHelper.SettingProp_DIC[ID]);
                }
            }
            // RefineProp runs only after Prop_Dic is complete, and is skipped when no game record
            // was parsed.
            if (GameRecorder != null)
            {
                GameRecorder.RefineProp();
            }
            // Equipment that refers to a prop ID missing from Prop_Dic is reset to 0. This needs
            // character 1 in the loaded Cha_Dic, otherwise KeyNotFoundException is thrown.
            foreach (Equip_Using equipUsing in Cha_Dic[1].EquipManager.equip_List)
            {
                if (!Prop_Dic.ContainsKey(equipUsing.CurrentEquip))
                {
                    equipUsing.CurrentEquip = 0;
                }
            }
            // The files were already read with the original Index; only the stored SaveIndex is
            // shifted, so 13 becomes 3.
            if (SaveIndex > 10)
            {
                SaveIndex = Index - 10;
            }
        }

        /// <summary>
        /// Replaces the character, spirit and map dictionaries rather than clearing them; Task_Dic
        /// and Prop_Dic are set by the callers.
        /// </summary>
        private static void Initail()
        {
            Cha_Dic = new Dictionary<int, Character_NPC>();
            SyviTec_Dic = new Dictionary<int, Character_SyviTec>();
            MapDic = new Dictionary<int, MapRecorder>();
        }
        /// <summary>
        /// A null or empty name becomes "Player". NPC IDs 2 to 30 (29 NPCs) each get a level from 1
        /// to 100 that no other NPC in the loop shares, because Random.Range excludes its int
        /// maximum. The retry loop always ends, since at most 29 of the 100 levels are taken. The
        /// last argument falls in 100 to 499.
        /// </summary>
        private static void CreatCha(string PlayerName)
        {
            if (string.IsNullOrEmpty(PlayerName))
            { PlayerName = "Player"; }
            new Character_NPC(1, PlayerName);
            List<int> Levels=new List<int>();
            for (int i = 2; i < 31; i++)
            {
               
                int Level = UnityEngine.Random.Range(1, 101);
                while (Levels.Contains(Level))
                {
                    Level = UnityEngine.Random.Range(1, 101);
                }
                Levels.Add(Level);
                new Character_NPC(i, ConfigDataControllerCenter.Instance.GetRandomZhenRong().Index, Level, UnityEngine.Random.Range(100, 500));
            }
            JingJiHelper.JingJiJiFen_Inital();
        }
    }
}
