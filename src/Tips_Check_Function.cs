/*
 * Holds the static checks that decide whether red-dot hints appear across the game's panels. Each
 * reads shared state from OverAllData_Controller, mainly the player character at Cha_Dic[1], the
 * game recorder's props and assets, and player settings, along with config data, and returns true
 * as soon as some action is affordable or pending. Panel-level checks either OR together or loop
 * over item-level checks, so a parent hint lights whenever any child check would. The data
 * controller and config must already be loaded, because the lookups such as Cha_Dic[1] and
 * YuLingIndex_Dic[Index] throw on a missing key.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.UI;
using SyviTec.PropSystem;
 
namespace SyviTec
{
    public static class Tips_Check_Function
    {

        /// <summary>
        /// Gives no hint while EquipManager.Doing is set; otherwise true when the owned count meets
        /// the refining requirement. Example: a requirement of 5 with 5 owned gives true, while 4
        /// owned gives false.
        /// </summary>
        public static bool CanMake_RedPoint()
        {
            if (OverAllData_Controller.Cha_Dic[1].EquipManager.Doing)
            {
                return false;
            }
            PropRecorder propRecorder = OverAllData_Controller.Cha_Dic[1].EquipManager.GetLianQiRemandProp();
            if (OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same pattern as CanMake_RedPoint, gated by EquipManager.LevelUp and checked against the
        /// level-up requirement.
        /// </summary>
        public static bool CanLevel_QiDing()
        {
            if (OverAllData_Controller.Cha_Dic[1].EquipManager.LevelUp)
            {
                return false;
            }
            PropRecorder propRecorder =OverAllData_Controller.Cha_Dic[1].EquipManager.GetLevelUpRemandProp();
            if (OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The forge panel hint is the OR of all five forge checks, evaluated left to right and
        /// stopping at the first true.
        /// </summary>
        public static bool DuanZaoPanel()
        {
            return CanMake_RedPoint() || CanLevel_QiDing() || CanMake_QiangHuaEquip()|| CanHeCheng_Equip() || CanRongLian_Equip();
        }
        /// <summary>
        /// Narrower variant that covers only refining and QiDing level-up.
        /// </summary>
        public static bool DuanZaoPanel_1()
        {
            return CanMake_RedPoint() || CanLevel_QiDing();
        }
        public static bool CanMake_QiangHuaEquip()
        {
            return (OverAllData_Controller.Cha_Dic[1].EquipManager.CheckCanStrength());
        }
        public static bool CanHeCheng_Equip()
        {
            return OverAllData_Controller.GameRecorder.CanAllHeCheng();
        }
        /// <summary>
        /// Returns false whenever AutoRongLian is on; otherwise true if GetPropAutoRongLian returns
        /// at least one entry.
        /// </summary>
        public static bool CanRongLian_Equip()
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.AutoRongLian)
            {
                return false;
            }
            return OverAllData_Controller.GameRecorder.GetPropAutoRongLian().Count > 0;
        }



        /// <summary>
        /// Extension check for raising a spirit by Level levels. The experience cost must be
        /// strictly below the current YuLi asset, so a cost equal to YuLi is refused. Example:
        /// Cur_Level 9 and Max_Level 10 allow Level 1 (9+1 = 10) but refuse Level 2.
        /// </summary>
        public static bool SyviTec_CanLevelUp(this Character_SyviTec character_SyviTec,int Level)
        {
            ///幻灵没上阵不能升级
            if (!OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ContainSyviTec(character_SyviTec.SyviTec_Index))
            {
                return false;
            }
            if (character_SyviTec.GetLevelUpExp(Level) >= OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.YuLi))
            {
                return false;
            }
            if (character_SyviTec.Cur_Level + Level > character_SyviTec.Max_Level)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Breakthrough is only checked at the level cap; below Max_Level the result is false
        /// without reading props.
        /// </summary>
        public static bool SyviTec_PoJing(this Character_SyviTec character_SyviTec)
        {
            if(character_SyviTec.Cur_Level < character_SyviTec.Max_Level)
            {
                return false;
            }
            else
            {
                PropRecorder propRecorder = character_SyviTec.GetMaxLevelRemand();
                return OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums;
            }
        }
        public static bool SyviTec_LevelStar(this Character_SyviTec character_SyviTec)
        {
            PropRecorder propRecorder = character_SyviTec.GetStarRemand();
            return OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums;
        }
        /// <summary>
        /// True if any spirit listed in SyviTecID can currently afford its star upgrade.
        /// </summary>
        public static bool CheckAutoStar()
        {
            foreach (var item in OverAllData_Controller.Cha_Dic[1].SyviTecID)
            {
                if (SyviTec_LevelStar(item.GetSyviTec))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Combining is only offered for spirits not yet owned, where FindSyviTecByIndex returns
        /// 0. It needs at least 10 of that spirit's contract prop.
        /// </summary>
        public static bool SyviTec_CanHeCheng(int Index)
        {
            if(OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index) == 0)
            {
                int ProID = ConfigDataControllerCenter.Instance.YuLingIndex_Dic[Index].ContractPropID;
                    return OverAllData_Controller.GameRecorder.GetPropNums(ProID) >= 10;
             
            }
            return false;
        }
        /// <summary>
        /// True if any discount store record is still unsold and can be afforded.
        /// </summary>
        internal static bool StoreRedpoint()
        {
            foreach (var item in OverAllData_Controller.GameRecorder.store_ZheKou_RecordsList)
            {
                if(!item.Sell && item.EnoughMoneyToBuy())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// GetYouJian also delivers pending default mails and trims the list, so evaluating this
        /// hint can change the mail list.
        /// </summary>
        internal static bool YouJianRedPoint()
        {
            foreach (var item in OverAllData_Controller.GameRecorder.YouJianManager.GetYouJian())
            {
                if (!item.HadGet)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the no-tips variant of the research check.
        /// </summary>
        internal static bool CheckYanJiu()
        {
            foreach (var item in CharacterHelper.KeJiDic.Values)
            {
                if(item.CheckCanLearn_NoTips())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Combining is checked first, whatever panel is open. Beyond that the result depends on
        /// the spirit panel being active in the hierarchy: the ShengJi tab uses the level checks,
        /// the ShenTong tab uses the skill checks, and any other tab or a hidden panel gives false.
        /// </summary>
        public static bool Check_SyviTecHead(int Index)
        {
           
            
            if (SyviTec_CanHeCheng(Index))
            {
                return true;
            }
            if (FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>() != null && FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().gameObject.activeInHierarchy)
            {
                if (FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().CurPanel_Type == UIpanel_SyviTec_TotalyPanel.SyviTec_PanelType.ShengJi)
                {
                    return CheckLevel_OK(Index);
                }
                else if (FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().CurPanel_Type == UIpanel_SyviTec_TotalyPanel.SyviTec_PanelType.ShenTong)
                {
                    return CheckShenTongOK(Index);
                }
            }
            return false;

        }
        /// <summary>
        /// Covers combining and level-related checks for every configured spirit index; ShenTong
        /// skill learning is not part of this aggregate.
        /// </summary>
        public static bool CheckSyviTecPanel()
        {

            foreach (var item in ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Keys)
            {
                if (SyviTec_CanHeCheng(item))
                {
                    return true;
                }
                else
                {
                    if (CheckLevel_OK(item))
                    {
                        return true;
                    }
                }

            }

            return false;
        }
        public static bool Check_SyviTec_CanLevel()
        {
          
            foreach (var item in ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Keys)
            {
                if (CheckLevel_OK(item))
                {
                    return true;
                }
            }

            return false;
        }
   
        public static bool CheckCanShenTong()
        {
            foreach (var item in ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Keys)
            {
                if(CheckShenTongOK(item))
                {
                    return true;
                }
                
            }
            return false;
        }
        /// <summary>
        /// ID 0 from FindSyviTecByIndex means the spirit is not owned. A spirit in the lineup
        /// qualifies through a one-level upgrade, a breakthrough or a star upgrade, while one
        /// outside the lineup only qualifies through a star upgrade.
        /// </summary>
        private static bool CheckLevel_OK(int Index)
        {
            int ID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index);
            if (ID == 0)
            {
                return false;
            }
            else
            {
                Character_SyviTec character_SyviTec = OverAllData_Controller.SyviTec_Dic[ID];
                if (OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ContainSyviTec(Index))
                {
                    if (SyviTec_CanLevelUp(character_SyviTec,1))
                    {
                        return true;
                    }
                    else if (SyviTec_PoJing(character_SyviTec))
                    {
                        return true;
                    }
                    else if (SyviTec_LevelStar(character_SyviTec))
                    {
                        return true;
                    }
                }
                else
                {
                    if (SyviTec_LevelStar(character_SyviTec))
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;

        }
        /// <summary>
        /// Only owned spirits in the current lineup are checked for learnable skills.
        /// </summary>
        private static bool CheckShenTongOK(int Index)
        {
            int ID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index);
            if (ID == 0)
            {
                return false;
            }
            else
            {
                Character_SyviTec character_SyviTec = OverAllData_Controller.SyviTec_Dic[ID];
                if (OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ContainSyviTec(Index))
                {
                    if (character_SyviTec.CheckCanLearnShenTong())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Only tab index 0 can show this hint. It reads the map recorder currently held by the
        /// UIBlock_SaoDang window and needs sweeping to be open there and at least one spirit
        /// returned by GetAllSaoDangUnLoad.
        /// </summary>
        public static bool CheckSaoDangHead(int Index)
        {
            if(Index == 0
                &&FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_SaoDang>().Cur_MapRecorder.SaoDangOpen 
                && OverAllData_Controller.Cha_Dic[1].GetAllSaoDangUnLoad().Count > 0)
            {
                return true;
            }

            return false;
        }
    
        public static bool CheckMapSaoDangProp(MapRecorder mapRecorder)
        {
            if (OverAllData_Controller.PlayerSetting_OnGame.AutoGetSaoDangProp)
            {
                return false;
            }

            return mapRecorder.SaoDangGetProp.Count > 0;
        }
  
        /// <summary>
        /// Sweeping must be open on the map. If the sweep lineup has fewer than 5 members, the hint
        /// depends on there being spirits that could be added. Once it has 5 or more, the hint
        /// shows only for uncollected sweep props, and never when AutoGetSaoDangProp is on.
        /// </summary>
        public static bool CanMapClick(int MapIndex)
        {
            MapRecorder recorder = OverAllData_Controller.GetMapRecorder(MapIndex);
            if(!recorder.SaoDangOpen)
            {
                return false;
            }
            if(recorder.SaoDangZhenRong.Count < 5)
            {
                return OverAllData_Controller.Cha_Dic[1].GetAllSaoDangUnLoad().Count >0;
            }

            if (OverAllData_Controller.PlayerSetting_OnGame.AutoGetSaoDangProp)
            {
                return false;
            }
            if(recorder.SaoDangGetProp.Count >0)
            {
                return true;
            }
            return false ; 
        
        }
   
        /// <summary>
        /// Checks map indices 1 through 5.
        /// </summary>
        public static bool AnyMapCanClick()
        {
            for (int i = 1; i < 6; i++)
            {
               if(CanMapClick(i))
                {
                    return true;
                }
                
            }
            return false;
        }
        
        public static bool JieSuoOK(ZhenFaRecorder zhenFaRecorder)
        {
            PropRecorder propRecorder = zhenFaRecorder.GetJieSuoRemand();
            return OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums;
        }

        /// <summary>
        /// Only the formation currently in use (CurZhenFa) can show a level-up hint.
        /// </summary>
        public static bool CanLevelUp(ZhenFaRecorder zhenFaRecorder)
        {
            if(OverAllData_Controller.Cha_Dic[1].CurZhenFa != zhenFaRecorder.ZhenFaID)
            {
                return false;
            }
            PropRecorder propRecorder = zhenFaRecorder.GetLevlUPRemand();
            return OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums;
        }
        public static bool CanShangZhen()
        {
            return OverAllData_Controller.Cha_Dic[1].CurZhenFa == 0;
        }
        /// <summary>
        /// A locked formation hints only when its unlock cost is affordable. An unlocked one always
        /// hints while no formation is active (CurZhenFa 0); otherwise it falls back to the
        /// level-up check.
        /// </summary>
        public static bool CheckZhenFaPoint(ZhenFaRecorder zhenFaRecorder)
        {
            if(!zhenFaRecorder.JieSuo)
            {
                return JieSuoOK(zhenFaRecorder);
            }

            if(CanShangZhen())
            {
                return true ;
            }
            return CanLevelUp(zhenFaRecorder);
        }

        public static bool Check_ZhenFa()
        { 
            foreach (var item in OverAllData_Controller.Cha_Dic[1].zhenFaRecorders)
            {
                if(CheckZhenFaPoint(item))
                {
                    return true ; 
                }
            }
            return false;
        }
        
        /// <summary>
        /// Compares the record's current experience against the amount required for the next level.
        /// </summary>
        public static bool CheckTuJianCanLevel(TuJianData_Record tuJianData_Record)
        {
            return tuJianData_Record.CurEXp >= tuJianData_Record.GetLevlUPRemand();
        }
       
        public static bool CheckTuJian()
        { 
            foreach (var item in OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList)
            {
                if(CheckTuJianCanLevel(item))
                {
                    return true ; 
                }
            }

            return false;
        }
       
        /// <summary>
        /// Finished tasks are skipped; the hint shows for the first unfinished task that reports it
        /// can finish.
        /// </summary>
        public static bool CheckTask()
        {
            foreach (var item in OverAllData_Controller.GameRecorder.GetTask())
            {
                if (!item.Finish)
                {
                    if (item.CheckCanFinish())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
  
        /// <summary>
        /// The comparison is strict. Example: More 2 with 3 owned gives true, and with 2 owned
        /// gives false; the default of 0 means at least one owned.
        /// </summary>
        public static bool CheckPropCountEnough(int PropID,int More = 0)
        {
            return OverAllData_Controller.GameRecorder.GetPropNums(PropID) > More;
        }

  


    }



}
