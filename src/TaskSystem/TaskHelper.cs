/*
 * Task rules written as extension methods on TaskData. GetTaskName and GetTaskDes build localized
 * text from the task's Task_Detail, and CanFinish compares live game state mostly against Params_1
 * or Params_2. GetTaskDes and CanFinish read progress through the same counters, so a description
 * shows the numbers its check compares. Most state comes from OverAllData_Controller, with
 * per-player data read from Cha_Dic[1]. TaskDic is filled from TaskData_Json.txt when the class is
 * first used.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using SyviTec.CharacterSystem;
using System;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;

namespace SyviTec.TaskSystem
{
    public static class TaskHelper
    {
        /// <summary>
        /// The field initializer runs before the static constructor body, so the loader gets an
        /// existing dictionary to fill.
        /// </summary>
        public static Dictionary<int, TaskData> TaskDic = new Dictionary<int, TaskData>();
        static TaskHelper()
        {
            ToolClass.LoadConfigerToObjectDic<TaskData>
            ("TaskData_Json.txt", ToolClass.AnalseToDic<TaskData>, TaskDic, "SyviTec", 5);
        }

        /// <summary>
        /// The text key is the Task_Detail name plus _Name. Only SaoDangOpen, TongGuan_Map and
        /// JieSuoMap format it with the name of the map whose key is Params_1; the rest return the
        /// looked-up text as is.
        /// </summary>
        public static string GetTaskName(this TaskData taskData)
        {
            var text = TextHelper.GetTureText(taskData.Task_Detail.ToString() + "_Name");
            switch (taskData.Task_Detail)
            {
                case Task_Detail.SaoDangOpen:
                case Task_Detail.TongGuan_Map:
                case Task_Detail.JieSuoMap:
                    text = string.Format(text, OverAllData_Controller.GetMapRecorder(taskData.Params_1).Map_Data.Map_Name);
                    break;
            }
            return text;
        }

        public static string GetTaskDes(this TaskData taskData)
        {
            // The text key is the Task_Detail name plus _Des. Most cases format current progress
            // first and the target Params_1 second; QiangHua_Lv with a strength sum of 12 and
            // Params_1 of 20 fills 12 and 20. Details with no case here, such as EquipLoad or
            // ChuShi, return the unformatted text.
            var text = TextHelper.GetTureText(taskData.Task_Detail.ToString() + "_Des");

            switch (taskData.Task_Detail)
            {
                case Task_Detail.ShangZhen_SyviTecLV:
                    return string.Format(text, GetShangZhenLv(), taskData.Params_1);
                case Task_Detail.Make_Equip_Count:
                    return string.Format(text,
                        OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_Make_Equip_Count), taskData.Params_1);
                case Task_Detail.QiLu_LV:
                    return string.Format(text, OverAllData_Controller.Cha_Dic[1].EquipManager.QiLu_Level, taskData.Params_1);
                case Task_Detail.RongLian_Equip_Count:
                    return string.Format(text,
                       OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_RongLian_Equip_Count), taskData.Params_1);
                case Task_Detail.QiangHua_Lv:
                    return string.Format(text, GetQiangHuaLv(), taskData.Params_1);
                case Task_Detail.TongGuan_Map:
                    // TongGuan_Map passes the map name and the target Params_2, not a current
                    // round count.
                    return string.Format(text, OverAllData_Controller.GetMapRecorder(taskData.Params_1).Map_Data.Map_Name, taskData.Params_2);
                case Task_Detail.SaoDangOpen:
                    return string.Format(text, OverAllData_Controller.GetMapRecorder(taskData.Params_1).Map_Data.Map_Name);
                case Task_Detail.ShenTongLv:
                    return string.Format(text, GetShenTongCount(), taskData.Params_1);
                case Task_Detail.HeCheng_Equip_Count:
                    return string.Format(text,
                        OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_HeCheng_Equip_Count), taskData.Params_1);
                case Task_Detail.JieSuo_ZhenFa_Count:
                    return string.Format(text, JieSuoZhenFaCount(), taskData.Params_1);
                case Task_Detail.ZhenFa_Lv:
                    return string.Format(text, ZhenFaLv(), taskData.Params_1);
                case Task_Detail.ChouJiangCount:
                    return string.Format(text, OverAllData_Controller.GameRecorder.ChouJiangCount, taskData.Params_1);
                case Task_Detail.YanJiu_Lv:
                    return string.Format(text, YanJiuLv(), taskData.Params_1);
                case Task_Detail.LianQiLv:
                    return string.Format(text, OverAllData_Controller.Cha_Dic[1].EquipManager.LianQiLevel, taskData.Params_1);
                case Task_Detail.JieSuoSyviTecCount:
                    return string.Format(text, OverAllData_Controller.Cha_Dic[1].SyviTecID.Count, taskData.Params_1);
                case Task_Detail.JieSuoMap:
                    return string.Format(text, OverAllData_Controller.GetMapRecorder(taskData.Params_1).Map_Data.Map_Name);
                case Task_Detail.TuJian_Level:
                    return string.Format(text, TuJianLv(), taskData.Params_1);
                case Task_Detail.Store_Use:
                    return string.Format(text,
                       OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_Cost_MoneyCount), taskData.Params_1);
                case Task_Detail.TiSheng_Star:
                    return string.Format(text, GetShangZhenStar(), taskData.Params_1);
                case Task_Detail.YuLingLv:
                case Task_Detail.OpenZhenYing:
                case Task_Detail.OpenXunBao:
                case Task_Detail.OpenShiLian:
                case Task_Detail.OpenChiBnag:
                case Task_Detail.OpenMingShang:
                case Task_Detail.OpenShenBing:
                case Task_Detail.PlayerGongJu:
                case Task_Detail.OpenZhuanSheng:
                    // Every unlock-style detail in this group reuses the YuLingLv description text
                    // and formats it only with the required level Params_1.
                    text = TextHelper.GetTureText(Task_Detail.YuLingLv.ToString() + "_Des");
                    return string.Format(text, taskData.Params_1);
                case Task_Detail.HuiShou:
                    // HuiShou reads Params_1 as a prop ID and shows that prop's name, the owned
                    // count and the needed amount Params_2.
                    return string.Format(text,
                        OverAllData_Controller.GetProp(taskData.Params_1).PropName,
                        OverAllData_Controller.GameRecorder.GetPropNums(taskData.Params_1),
                        taskData.Params_2);
                case Task_Detail.ZhanBai:
                    return string.Format(text,
                            OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.ZhanBai), taskData.Params_1);
            }
            return text;
        }

        public static bool CanFinish(this TaskData taskData)
        {
            // Each case returns whether the detail's target is met. Params_1 is usually the
            // threshold, while TongGuan_Map, SaoDangOpen and JieSuoMap use it as a map key and
            // HuiShou uses it as a prop ID.
            switch (taskData.Task_Detail)
            {
                // ChuShi has no condition and can always be finished.
                case Task_Detail.ChuShi:
                    return true;
                case Task_Detail.ShangZhen_SyviTecLV:
                    return GetShangZhenLv() >= taskData.Params_1;
                case Task_Detail.Make_Equip_Count:
                    return OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_Make_Equip_Count) >= taskData.Params_1;
                case Task_Detail.QiLu_LV:
                    return OverAllData_Controller.Cha_Dic[1].EquipManager.QiLu_Level >= taskData.Params_1;
                case Task_Detail.EquipLoad:
                    // EquipLoad, SyviTecEquip, SheZhiSaoDang, SyviTec_Lv and OverZhuanZhi ignore
                    // both parameters; each is met by any single qualifying item.
                    return ReturnEquipLoad();
                case Task_Detail.RongLian_Equip_Count:
                    return OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_RongLian_Equip_Count) >= taskData.Params_1;
                case Task_Detail.QiangHua_Lv:
                    return GetQiangHuaLv() >= taskData.Params_1;
                case Task_Detail.TongGuan_Map:
                    // Subtracts one from CurRound before comparing: CurRound 6 with Params_2 5
                    // gives 5 >= 5, which is true; CurRound 5 would be false.
                    return OverAllData_Controller.GetMapRecorder(taskData.Params_1).CurRound - 1 >= taskData.Params_2;
                case Task_Detail.SaoDangOpen:
                    // SaoDangOpen and JieSuoMap return a flag on the map recorder keyed by
                    // Params_1, which is not used as a threshold here.
                    return OverAllData_Controller.GetMapRecorder(taskData.Params_1).SaoDangOpen;
                case Task_Detail.ShenTongLv:
                    return GetShenTongCount() >= taskData.Params_1;
                case Task_Detail.SyviTecEquip:
                    return SyviTec_8_Equp();
                case Task_Detail.HeCheng_Equip_Count:
                    return OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_HeCheng_Equip_Count) >= taskData.Params_1;
                case Task_Detail.JieSuo_ZhenFa_Count:
                    return JieSuoZhenFaCount() >= taskData.Params_1;
                case Task_Detail.ZhenFa_Lv:
                    return ZhenFaLv() >= taskData.Params_1;
                case Task_Detail.ChouJiangCount:
                    return OverAllData_Controller.GameRecorder.ChouJiangCount >= taskData.Params_1;
                case Task_Detail.YanJiu_Lv:
                    return YanJiuLv() >= taskData.Params_1;
                case Task_Detail.LianQiLv:
                    return OverAllData_Controller.Cha_Dic[1].EquipManager.LianQiLevel >= taskData.Params_1;
                case Task_Detail.JieSuoSyviTecCount:
                    return OverAllData_Controller.Cha_Dic[1].SyviTecID.Count >= taskData.Params_1;
                case Task_Detail.JieSuoMap:
                    return OverAllData_Controller.GetMapRecorder(taskData.Params_1).Open;
                case Task_Detail.TuJian_Level:
                    return TuJianLv() >= taskData.Params_1;
                case Task_Detail.Store_Use:
                    return OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_Cost_MoneyCount) >= taskData.Params_1;
                case Task_Detail.TiSheng_Star:
                    return GetShangZhenStar() >= taskData.Params_1;
                case Task_Detail.SheZhiSaoDang:
                    return SaoDang();
                case Task_Detail.YuLingLv:
                case Task_Detail.OpenZhenYing:
                case Task_Detail.OpenXunBao:
                case Task_Detail.OpenShiLian:
                case Task_Detail.OpenChiBnag:
                case Task_Detail.OpenMingShang:
                case Task_Detail.OpenShenBing:
                case Task_Detail.PlayerGongJu:
                case Task_Detail.OpenZhuanSheng:
                    // All unlock-style details share this one check against CurYuLingShiLv and
                    // differ only in Params_1.
                    return OverAllData_Controller.GameRecorder.CurYuLingShiLv >= taskData.Params_1;
                case Task_Detail.HuiShou:
                    // Needs at least Params_2 owned of the prop with ID Params_1.
                    return taskData.Params_2 <= OverAllData_Controller.GameRecorder.GetPropNums(taskData.Params_1);
                case Task_Detail.ZhanBai:
                    return OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.ZhanBai) >= taskData.Params_1;
                case Task_Detail.SyviTec_Lv:
                    return GetRenYiSyviTec_Lv();
                case Task_Detail.OverZhuanZhi:
                    return OverZhuanZhi();
                case Task_Detail.OpenZhongJu:
                    // OpenZhongJu and TongGuanZhongJu use fixed thresholds in code and ignore the
                    // task's parameters, as does OpenShengShou through CheckMap.
                    return OverAllData_Controller.GameRecorder.GetShiLianManager().Cur_CengShu >= 200;
                case Task_Detail.TongGuanZhongJu:
                    return OverAllData_Controller.GameRecorder.GetZhongJu().CurZhongJuIndex >= 6;
                case Task_Detail.OpenShengShou:
                    return CheckMap();
            }
            // Any detail without a case lands here: it is logged by name and the task counts as
            // not finishable.
            UnityEngine.Debug.Log("出错,没成功" + taskData.Task_Detail.ToString());
            return false;
        }

        /// <summary>
        /// True as soon as any map in MapDic has a CurRound of 10000 or more; an empty MapDic gives
        /// false.
        /// </summary>
        public static bool CheckMap()
        {
            foreach (var item in OverAllData_Controller.MapDic.Values)
            {
                if (item.CurRound >= 10000)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True once any one owned SyviTec reaches level 1000.
        /// </summary>
        public static bool GetRenYiSyviTec_Lv()
        {
            // Reads each entry through GetSyviTec directly, with no SyviTec_Dic key check as in
            // SyviTec_8_Equp; an empty SyviTecID list gives false.
            foreach (var item in OverAllData_Controller.Cha_Dic[1].SyviTecID)
            {
                if (item.GetSyviTec.Cur_Level >= 1000)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True once any owned SyviTec has a job other than 0.
        /// </summary>
        public static bool OverZhuanZhi()
        {
            // An empty SyviTecID list gives false; CurZhiYe comes from each SyviTec's
            // GetZhuanZhi() record.
            foreach (var item in OverAllData_Controller.Cha_Dic[1].SyviTecID)
            {
                if (item.GetSyviTec.GetZhuanZhi().CurZhiYe != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a fixed value per detail and 0 for any detail not listed; it reads neither the
        /// task's parameters nor any game state.
        /// </summary>
        public static int GetNextLimit(this TaskData taskData)
        {
            switch (taskData.Task_Detail)
            {
                case Task_Detail.JieSuo_ZhenFa_Count:
                    return 9;
                case Task_Detail.YanJiu_Lv:
                    return 2900;
                case Task_Detail.JieSuoSyviTecCount:
                    return 24;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Sums Cur_Level over filled lineup slots; a slot of 0, an unresolved index or an ID
        /// missing from SyviTec_Dic adds nothing.
        /// </summary>
        public static int GetShangZhenLv()
        {
            int count = 0;
            foreach (var item in OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.ZhenRong)
            {
                if (item != 0)
                {
                    // Lineup slot values are indexes: FindSyviTecByIndex turns each into the key
                    // used in SyviTec_Dic, and 0 means no SyviTec.
                    int nav = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(item);
                    if (nav != 0)
                    {
                        if (OverAllData_Controller.SyviTec_Dic.ContainsKey(nav))
                        {
                            count += OverAllData_Controller.SyviTec_Dic[nav].Cur_Level;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// True when any equip slot holds a nonzero CurrentEquip; no slots, or all slots empty,
        /// give false.
        /// </summary>
        public static bool ReturnEquipLoad()
        {
            foreach (var item in OverAllData_Controller.Cha_Dic[1].EquipManager.equip_List)
            {
                if (item.CurrentEquip != 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Sums CurStrength over every slot in equip_List without checking CurrentEquip; strengths
        /// 3, 0 and 5 give 8.
        /// </summary>
        public static int GetQiangHuaLv()
        {
            int count = 0;
            foreach (var item in OverAllData_Controller.Cha_Dic[1].EquipManager.equip_List)
            {
                count += item.CurStrength;
            }
            return count;
        }

        /// <summary>
        /// Walks the lineup as GetShangZhenLv does but adds GetShenTongLevel() for each resolved
        /// SyviTec. With slots {0, 3, 7}, where 3 resolves to an ID in SyviTec_Dic with level 2 and
        /// 7 resolves to 0, the result is 2.
        /// </summary>
        public static int GetShenTongCount()
        {
            int count = 0;
            foreach (var item in OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.ZhenRong)
            {
                if (item != 0)
                {
                    int nav = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(item);
                    if (nav != 0)
                    {
                        if (OverAllData_Controller.SyviTec_Dic.ContainsKey(nav))
                        {
                            count += OverAllData_Controller.SyviTec_Dic[nav].GetShenTongLevel();
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// True if any owned entry whose SyviTec_Cha_ID is a key of SyviTec_Dic has every equip
        /// slot filled; entries missing from SyviTec_Dic are skipped before GetSyviTec is read.
        /// </summary>
        public static bool SyviTec_8_Equp()
        {
            foreach (var item in OverAllData_Controller.Cha_Dic[1].SyviTecID)
            {
                if (OverAllData_Controller.SyviTec_Dic.ContainsKey(item.SyviTec_Cha_ID))
                {
                    var syviTec = item.GetSyviTec;
                    if (SyviTecEquipOK_8(syviTec)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false at the first slot with EquipID 0; an empty SyviTec_Equip list passes the
        /// loop and gives true.
        /// </summary>
        private static bool SyviTecEquipOK_8(Character_SyviTec character_SyviTec)
        {
            foreach (var item in character_SyviTec.yuLingEquipManager.SyviTec_Equip)
            {
                if (item.EquipID == 0) return false;
            }

            return true;
        }

        /// <summary>
        /// Counts only zhenFaRecorders with JieSuo set; no recorders gives 0.
        /// </summary>
        public static int JieSuoZhenFaCount()
        {
            int count = 0;
            foreach (var item in OverAllData_Controller.Cha_Dic[1].zhenFaRecorders)
            {
                if (item.JieSuo)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Passes each zhenFaRecorders entry's Level to ArrayHelper.GetMaxByMax as the selector;
        /// ZhenFa_Lv compares Params_1 against the result.
        /// </summary>
        public static int ZhenFaLv()
        {
            return ArrayHelper.GetMaxByMax(OverAllData_Controller.Cha_Dic[1].zhenFaRecorders, a => a.Level);
        }

        /// <summary>
        /// Sums KeJi_Level over all keJi_Recorders, so YanJiu_Lv targets the total across every
        /// entry; no entries give 0.
        /// </summary>
        public static int YanJiuLv()
        {
            int count = 0;
            foreach (var item in OverAllData_Controller.Cha_Dic[1].keJi_Recorders)
            {
                count += item.KeJi_Level;
            }
            return count;
        }

        /// <summary>
        /// Sums Level over tuJianData_RecordsList; TuJian_Level compares this total, not any single
        /// entry.
        /// </summary>
        public static int TuJianLv()
        {
            int count = 0;
            foreach (var item in OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList)
            {
                count += item.Level;
            }
            return count;
        }

        /// <summary>
        /// Uses the same lineup walk as GetShangZhenLv, adding Star for each slot that resolves to
        /// an ID in SyviTec_Dic; TiSheng_Star compares this total.
        /// </summary>
        public static int GetShangZhenStar()
        {
            int count = 0;
            foreach (var item in OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.ZhenRong)
            {
                if (item != 0)
                {
                    int nav = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(item);
                    if (nav != 0)
                    {
                        if (OverAllData_Controller.SyviTec_Dic.ContainsKey(nav))
                        {
                            count += OverAllData_Controller.SyviTec_Dic[nav].Star;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// True when CanAddTimer() returns true for any map; SheZhiSaoDang uses it, and an empty
        /// MapDic gives false.
        /// </summary>
        public static bool SaoDang()
        {
            foreach (var item in OverAllData_Controller.MapDic.Values)
            {
                if (item.CanAddTimer()) return true;
            }
            return false;
        }

        /// <summary>
        /// Sums CurRound - 1 over every map, the same offset TongGuan_Map uses: maps at CurRound 1
        /// and 4 give 0 + 3 = 3.
        /// </summary>
        public static int GetAllMapGuanKa()
        {
            int i = 0;

            foreach (var item in OverAllData_Controller.MapDic.Values)
            {
                i += item.CurRound - 1;
            }
            return i;
        }
    }
}
