/*
 * Defines the effect handlers that EffectRecoder.GetReflectionClass finds by name, one subclass
 * per effect kind, each reading its meaning from the recorder's Params_1 to Params_3 and
 * Bool_Value. Every handler gives a display name, a description (GetUseEffect, with GetUseEffect_1
 * as the creation-time variant), a forward trigger and a reverse trigger. The return value of
 * TrrigerDaily tells the caller whether the item is consumed, so handlers that only open a panel
 * or refuse return false. Many handlers act on global state in OverAllData_Controller, often the
 * character under key 1, instead of the character passed in, and several open UI windows.
 */
using SyviTec.CharacterSystem;
using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.UI;
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec.PropSystem
{
    /// <summary>
    /// Base type that every PropEffect_ handler derives from; it keeps no state, so one instance
    /// can serve any recorder.
    /// </summary>
    public abstract class PropEffectMotherClass
    {
        /// <summary>
        /// 获得名称
        /// </summary>
        public abstract string GetName(EffectRecoder effectRecoder);

        /// <summary>
        /// 获取描述
        /// </summary>
        public abstract string GetUseEffect(EffectRecoder effectRecoder);

        /// <summary>
        /// 创建时候获取描述
        /// </summary>
        public virtual string GetUseEffect_1(EffectRecoder effectRecoder)
        { 
            // Uses the normal description unless a subclass overrides it.
            return GetUseEffect(effectRecoder);
        }


        /// <summary>
        /// 触发，如果返回FALSE那么物品不会被消费
        /// </summary>
        public abstract bool TrrigerDaily(Character characters,EffectRecoder effectRecoder);

        /// <summary>
        /// 逆触发
        /// </summary>
        public abstract bool ReverseTrriger(Character characters, EffectRecoder effectRecoder);
    }


    /// <summary>
    /// 增加修炼速度
    /// </summary>
    public class PropEffect_AddBattleSpeed : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            // The localized name is used as a format string, with Params_1 filling {0}.
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            // This kind has no undo and reports false.
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Adds Params_1, narrowed to int, to the running double-speed total. It then sets
            // Unity's global time scale to 2 at once, which speeds up everything driven by scaled
            // time.
            OverAllData_Controller.GameRecorder.DoubleBattleSpeed_Time_Totaly += (int)effectRecoder.Params_1;

            UnityEngine.Time.timeScale = 2;

            return true;
        }
    }


    /// <summary>
    /// 改变标记数量
    /// </summary>
    public class PropEffect_AddMark : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            // Here Params_1 is a Mark_Enum value, so the name comes from the mark and not from the
            // effect kind.
            return TextHelper.GetTureText(((Mark_Enum)effectRecoder.Params_1).ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), GetBase(effectRecoder));
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            // Reports success without changing any state.
            return true;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Params_2 is the amount added to the mark counter; ExtalTrriger then applies the same
            // amount to the records tied to that mark.
            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake((Mark_Enum)effectRecoder.Params_1, (int)effectRecoder.Params_2);
            ExtalTrriger(effectRecoder);
            return true;
        }

        private int GetBase(EffectRecoder effectRecoder)
        {
            // For mark id 31 the shown number is 4 minus Params_2 (Params_2 = 1 shows 3). Any
            // other mark shows Params_2 itself. This changes only the text, not the amount that
            // TrrigerDaily adds.
            if ((int)effectRecoder.Params_1 == 31)
                return 4 - (int)effectRecoder.Params_2;
            return (int)effectRecoder.Params_2;
        }

        /// <summary>
        /// 额外附件触发
        /// </summary>
        public void ExtalTrriger(EffectRecoder effectRecoder)
        {
            Mark_Enum mark_Enum = (Mark_Enum)effectRecoder.Params_1;
            // Only the eight ZhenFa and TuJian marks have an extra effect; any other mark keeps
            // just the counter change. Each case adds Params_2 as a percent of one property to
            // every zhenFaRecorders or tuJianData_RecordsList entry of the character under key 1,
            // and the ChuanTou cases use PropertyTypeEnum.Igonore_DEF.
            switch (mark_Enum)
            {
                case Mark_Enum.Add_ZhenFa_ATK:
                    // 攻击阵法增加
                    foreach (ZhenFaRecorder zhenFaRecorder in OverAllData_Controller.Cha_Dic[1].zhenFaRecorders)
                    {
                        zhenFaRecorder.AddPropertyPercent(PropertyTypeEnum.ATK, (int)effectRecoder.Params_2);
                    }
                    break;
                case Mark_Enum.Add_ZhenFa_DEF:
                    // 防御阵法增加
                    foreach (ZhenFaRecorder zhenFaRecorder in OverAllData_Controller.Cha_Dic[1].zhenFaRecorders)
                    {
                        zhenFaRecorder.AddPropertyPercent(PropertyTypeEnum.DEF, (int)effectRecoder.Params_2);
                    }
                    break;
                case Mark_Enum.Add_ZhenFa_ChuanTou:
                    // 穿透阵法增加
                    foreach (ZhenFaRecorder zhenFaRecorder in OverAllData_Controller.Cha_Dic[1].zhenFaRecorders)
                    {
                        zhenFaRecorder.AddPropertyPercent(PropertyTypeEnum.Igonore_DEF, (int)effectRecoder.Params_2);
                    }
                    break;
                case Mark_Enum.Add_ZhenFa_HP:
                    // HP阵法增加
                    foreach (ZhenFaRecorder zhenFaRecorder in OverAllData_Controller.Cha_Dic[1].zhenFaRecorders)
                    {
                        zhenFaRecorder.AddPropertyPercent(PropertyTypeEnum.HP, (int)effectRecoder.Params_2);
                    }
                    break;
                case Mark_Enum.TuJian_ATK:
                    // 图鉴攻击
                    foreach (TuJianData_Record tujianRecord in OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList)
                    {
                        tujianRecord.AddPropertyPercent(PropertyTypeEnum.ATK, (int)effectRecoder.Params_2);
                    }
                    break;
                case Mark_Enum.TuJian_DEF:
                    // 图鉴DEF
                    foreach (TuJianData_Record tujianRecord in OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList)
                    {
                        tujianRecord.AddPropertyPercent(PropertyTypeEnum.DEF, (int)effectRecoder.Params_2);
                    }
                    break;
                case Mark_Enum.TuJian_ChuanTou:
                    // 图鉴穿透
                    foreach (TuJianData_Record tujianRecord in OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList)
                    {
                        tujianRecord.AddPropertyPercent(PropertyTypeEnum.Igonore_DEF, (int)effectRecoder.Params_2);
                    }
                    break;
                case Mark_Enum.TuJian_HP:
                    // 图鉴HP
                    foreach (TuJianData_Record tujianRecord in OverAllData_Controller.Cha_Dic[1].tuJianData_RecordsList)
                    {
                        tujianRecord.AddPropertyPercent(PropertyTypeEnum.HP, (int)effectRecoder.Params_2);
                    }
                    break;
            }
        }
    }




    /// <summary>
    /// 改变战斗中属性
    /// </summary>
    public class PropEffect_ChangeBattleProperty : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            // Params_1 holds a PropertyTypeEnum, and the name is that property's localized text.
            return TextHelper.GetTureText(((PropertyTypeEnum)effectRecoder.Params_1).ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            // Params_2 is shortened by TranslateNumsToSuoXie. A % follows when Bool_Value is set,
            // or else when the property's config marks it as a percent.
            return ToolClass.TranslateNumsToSuoXie(effectRecoder.Params_2) + (effectRecoder.Bool_Value ? "%" : (ConfigDataControllerCenter.Instance.GetPropertySetting((PropertyTypeEnum)effectRecoder.Params_1).Percent ? "%" : ""));
        }

        public override string GetUseEffect_1(EffectRecoder effectRecoder)
        {
            // Same value text, with a leading + and the property name appended, in the form
            // +<value>%<name> for a percent property.
            return "+" + ToolClass.TranslateNumsToSuoXie(effectRecoder.Params_2) + (effectRecoder.Bool_Value ? "%" : (ConfigDataControllerCenter.Instance.GetPropertySetting((PropertyTypeEnum)effectRecoder.Params_1).Percent ? "%" : "")) + GetName(effectRecoder);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            // Mirrors TrrigerDaily except that the last argument is false instead of true;
            // Prop_Equipment's power check relies on these two calls undoing each other.
            characters.BattleData_Manager.ChangeProprtyValue((PropertyTypeEnum)effectRecoder.Params_1, effectRecoder.Params_2
                , effectRecoder.Bool_Value, false);
            return true;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            characters.BattleData_Manager.ChangeProprtyValue((PropertyTypeEnum)effectRecoder.Params_1, effectRecoder.Params_2
                ,effectRecoder.Bool_Value, true);
            return true;
        }
    }

    /// <summary>
    /// 增加词条效果
    /// </summary>
    public class PropEffect_EntryEffect : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText("TeXiao");
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            // Builds two records from the same parameters: one to find the entry's handler and one
            // to pass in for the description.
            return effectRecoder.ToEntry().GetReflection().ReturnEntryDescription(effectRecoder.ToEntry());
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Adds a newly built record; the character owns it from here.
            characters.AddEntry(effectRecoder.ToEntry());
            return true;
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            // RemoveEntry gets a new record with the same fields as the one added, not the same
            // object.
            characters.RemoveEntry(effectRecoder.ToEntry());
            return true;
        }
    }


    /// <summary>
    /// 最大等级增加
    /// </summary>
    public class PropEffect_Max_Level : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText("MaxLevel");
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            // Only shows Params_1; both triggers below succeed without changing any state.
            return effectRecoder.Params_1.ToString();
        }

        public override string GetUseEffect_1(EffectRecoder effectRecoder)
        {
            return "+"+effectRecoder.Params_1.ToString();
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return true;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            return true;
        }
    }



    #region 势力
    /// <summary>
    /// 加层数
    /// </summary>
    public class PropEffect_AddDianKa : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Only opens the UIBlockOpenDianKa window and returns false, so this call does not
            // consume the item.
            UIManager.Instance.GetUIWindows<UIBlockOpenDianKa>().EnterThisPanel();
            return false;
        }
    }
    /// <summary>
    /// 加练气EXP
    /// </summary>
    public class PropEffect_AddLianQiEXP : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Opens the equipment panel, then adds Params_1 as experience to the EquipManager of
            // the character under key 1; the character passed in is not used.
            UIManager.Instance.GetUIWindows<UIPanel_MakeEquip>().EnterThisPanel();
            OverAllData_Controller.Cha_Dic[1].EquipManager.AddLianQiExp(effectRecoder.Params_1);
            return true;
        }
    }


    /// <summary>
    /// 加图鉴EXP
    /// </summary>
    public class PropEffect_AddTuJianEXP : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            // Params_1 picks the record, so the description shows Params_2, the amount.
            return string.Format(GetName(effectRecoder), effectRecoder.Params_2);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Params_1, narrowed to int, is the record id given both to GetTuJian and to the
            // panel; Params_2 is the experience added.
            OverAllData_Controller.Cha_Dic[1].GetTuJian((int)effectRecoder.Params_1).AddExp(effectRecoder.Params_2);
            UIManager.Instance.GetUIWindows<UIPanel_TuJian>().EnterThisPanel((int)effectRecoder.Params_1);
            return true;
        }
    }

    /// <summary>
    /// 增加寻宝体力
    /// </summary>
    public class PropEffect_Add_XunBaoTiLi : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Params_1, narrowed to int, is added to Cur_TuLi; no upper bound is applied here.
            OverAllData_Controller.GameRecorder.GetXunBaoManager().Cur_TuLi += (int)effectRecoder.Params_1;
            return true;
        }
    }



    /// <summary>
    /// 改变玉灵石属性
    /// </summary>
    public class PropEffect_Add_YuLingShi_Property : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            // {0} is the amount in Params_2 and {1} the localized name of the property in
            // Params_1.
            return string.Format(GetName(effectRecoder), effectRecoder.Params_2, TextHelper.GetTureText(((PropertyTypeEnum)effectRecoder.Params_1).ToString()));
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Always applied as a percentage (third argument true) to the character under key 1,
            // and it has no reverse.
            OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue((PropertyTypeEnum)effectRecoder.Params_1, effectRecoder.Params_2
                ,true,true);
            return true;
        }
    }



    /// <summary>
    /// 加寻宝时间
    /// </summary>
    public class PropEffect_GetHoursSaoDang : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            bool flag1 = false;
            // Every map whose CanAddTimer is true gets Params_1 * 60 passed to ChuanQiuChan, e.g.
            // Params_1 = 2 passes 120; maps that refuse are skipped.
            foreach (SyviTec.BattleSystem.MapRecorder mapRecorder in OverAllData_Controller.MapDic.Values)
            {
                if (mapRecorder.CanAddTimer())
                {
                    mapRecorder.ChuanQiuChan(effectRecoder.Params_1 * 60f);
                    flag1 = true;
                }
            }
            // 判断是否可以寻宝且推送
            if (flag1)
            {
                UIManager.Instance.GetUIWindows<UIPanel_MapSetting>().EnterThisPanelForSaoDang();
            }
            else
            {
                UIManager.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_27");
            }
            return flag1;
        }
    }

    /// <summary>
    /// 加玉灵石
    /// </summary>
    public class PropEffect_GetYuLingShiEXP : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // A Params_1 that is negative or equal to long.MaxValue is replaced by long.MaxValue -
            // 1 before it reaches ChanYuLi.
            long num = (long)effectRecoder.Params_1;
            // 超出安全用数值
            if (num > long.MaxValue - 1 || num < 0)
            {
                num = long.MaxValue - 1;
            }

            OverAllData_Controller.GameRecorder.ChanYuLi(num, true);
            return true;
        }
    }

    /// <summary>
    /// 降低关卡进度
    /// </summary>
    public class PropEffect_ReduceMapGuanKa : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Lowers the round of the map recorder reached through the ZhenRong of the character
            // under key 1 by Params_1, narrowed to int.
            OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.GetMapRecorder
                .ReduceRound((int)effectRecoder.Params_1);
            return true;
        }
    }

    /// <summary>
    /// 奇定时间减少
    /// </summary>
    public class PropEffect_ReDuceQiDingLevelTime : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return string.Format(GetName(effectRecoder), effectRecoder.Params_1);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // If EquipManager.LevelUp is false, tip Tips_30 is shown and false keeps the item.
            // Otherwise Params_1 * 60 is computed as a long (Params_1 = 5 gives 300), passed to
            // AddLvTime, and the equipment panel opens.
            if (OverAllData_Controller.Cha_Dic[1].EquipManager.LevelUp == false)
            {
                UIManager.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_30");
                return false;
            }
            OverAllData_Controller.Cha_Dic[1].EquipManager.AddLvTime(60L * effectRecoder.Params_1);
            UIManager.Instance.GetUIWindows<UIPanel_MakeEquip>().EnterThisPanel();
            return true;
        }
    }

    /// <summary>
    /// 刷新突破
    /// </summary>
    public class PropEffect_RefreshTuPo : PropEffectMotherClass
    {
        public override string GetName(EffectRecoder effectRecoder)
        {
            return TextHelper.GetTureText(effectRecoder.EffectNameEnum.ToString());
        }

        public override string GetUseEffect(EffectRecoder effectRecoder)
        {
            return GetName(effectRecoder);
        }

        public override bool ReverseTrriger(Character characters, EffectRecoder effectRecoder)
        {
            return false;
        }

        public override bool TrrigerDaily(Character characters, EffectRecoder effectRecoder)
        {
            // Only shows tip Tips_26 and returns false, so this handler never consumes the item.
            UIManager.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_26");
            return false;
        }
    }
    #endregion
}
