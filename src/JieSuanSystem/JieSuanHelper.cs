/*
 * Computes end-of-run settlement counts and defines clear-point rewards. For each JieSuanTypeEnum,
 * GetValue reads a live statistic from the global game data, and GetFinalCount scales it by a
 * per-type factor and caps it at 1,000,000; combat power is mapped onto a stepped scale by
 * GetCountByZhanLi. TongGuanReward_Data describes one reward bought with clear points. Buying
 * records its Index in the player settings and deducts the price. Trriger later applies a bought
 * reward once per game record, either by granting a prop or by applying a property effect to the
 * character under key 1.
 */
using UnityEngine;
using FrameWorkHelper;
using System.Numerics;
using SyviTec.TaskSystem;
using SyviTec.PropSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.JieSuanSystem
{
    public static class JieSuanHelper
    {
        /// <summary>
        /// Looks up localized text under "JieSuan_" followed by the enum name.
        /// </summary>
        public static string GetDes(this JieSuanTypeEnum jieSuanTypeEnum)
        {
            return TextHelper.GetTureText($"JieSuan_{jieSuanTypeEnum}");
        }
        /// <summary>
        /// Each case reads its current source figure, and any type without a case gives 0.
        /// Character figures come from the entry under key 1 in Cha_Dic.
        /// </summary>
        public static BigInteger GetValue(this JieSuanTypeEnum jieSuanTypeEnum)
        {
            BigInteger ding = 0;

            switch (jieSuanTypeEnum)
            {
                case JieSuanTypeEnum.LianQiLv:
                    ding = OverAllData_Controller.Cha_Dic[1].EquipManager.LianQiLevel;
                    break;
                case JieSuanTypeEnum.QiDingLv:
                    ding = OverAllData_Controller.Cha_Dic[1].EquipManager.QiLu_Level;
                    break;
                case JieSuanTypeEnum.MakeEquipCount:
                    ding = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_Make_Equip_Count);
                    break;
                case JieSuanTypeEnum.QiangHuaLv:
                    ding = TaskHelper.GetQiangHuaLv();
                    break;
                case JieSuanTypeEnum.HeChengCount:
                    ding = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_HeCheng_Equip_Count); ;
                    break;
                case JieSuanTypeEnum.ShangZhen_SyviTec_Lv:
                    ding = TaskHelper.GetShangZhenLv();
                    break;
                case JieSuanTypeEnum.ZhanLi:
                    ding = OverAllData_Controller.Cha_Dic[1].GetZhanLi();
                    break;
                case JieSuanTypeEnum.SyviTec_ShenTong:
                    ding = TaskHelper.GetShenTongCount();
                    break;
                case JieSuanTypeEnum.TongGuanCount:
                    ding = TaskHelper.GetAllMapGuanKa();
                    break;
                case JieSuanTypeEnum.JieSuoZhenFaCoung:
                    ding = TaskHelper.JieSuoZhenFaCount();
                    break;
                case JieSuanTypeEnum.MaxZhenFaLevel:
                    ding = TaskHelper.ZhenFaLv();
                    break;
                case JieSuanTypeEnum.ChouJiangCount:
                    ding = OverAllData_Controller.GameRecorder.ChouJiangCount;
                    break;
                case JieSuanTypeEnum.YanJiu_Lv:
                    ding = TaskHelper.YanJiuLv();
                    break;
                case JieSuanTypeEnum.SyviTecCount:
                    ding = OverAllData_Controller.Cha_Dic[1].SyviTecID.Count;
                    break;
                case JieSuanTypeEnum.TuJianLevel:
                    ding = TaskHelper.TuJianLv();
                    break;
                case JieSuanTypeEnum.StoreCostMoney:
                    ding = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount( Mark_Enum.Task_Cost_MoneyCount);
                    break;
                case JieSuanTypeEnum.RemandMoney:
                    ding = OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.Money);
                    break;
                case JieSuanTypeEnum.TaskCount:
                    ding = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.Task_TaskFinish_Count);
                    break;
                case JieSuanTypeEnum.JingJiCount:
                    ding = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.JingJiCount);
                    break;
                case JieSuanTypeEnum.XuanShangCount:
                    ding = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.XuanShangCount);
                    break;
                case JieSuanTypeEnum.WorldBossCount:
                    ding = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.WorldBossCount);
                    break;
            }
            return ding;
        }
        /// <summary>
        /// Divisions are integer divisions and truncate: for example, MakeEquipCount 20 gives 2 and
        /// HeChengCount 39 gives 1. A factor of 1 leaves the value unchanged. JieSuoZhenFaCoung is
        /// multiplied by 10, and JingJi, XuanShang and WorldBoss counts by 5.
        /// </summary>
        public static BigInteger GetFinalCount(this JieSuanTypeEnum jieSuanTypeEnum)
        {
            BigInteger ding = GetValue(jieSuanTypeEnum);
            switch (jieSuanTypeEnum)
            {
                case JieSuanTypeEnum.LianQiLv:
                    ding *= 1;
                    break;
                case JieSuanTypeEnum.QiDingLv:
                    ding *= 1;
                    break;
                case JieSuanTypeEnum.MakeEquipCount:
                    ding /= 7;
                    break;
                case JieSuanTypeEnum.QiangHuaLv:
                    ding /= 5;
                    break;
                case JieSuanTypeEnum.HeChengCount:
                    ding /= 20;
                    break;
                case JieSuanTypeEnum.ShangZhen_SyviTec_Lv:
                    ding /= 20; 
                    break;
                case JieSuanTypeEnum.ZhanLi:
                    ding = GetCountByZhanLi(ding);
                    break;
                case JieSuanTypeEnum.SyviTec_ShenTong:
                    ding /= 2;
                    break;
                case JieSuanTypeEnum.TongGuanCount:
                    ding /= 20;
                    break;
                case JieSuanTypeEnum.JieSuoZhenFaCoung:
                    ding *= 10;
                    break;
                case JieSuanTypeEnum.MaxZhenFaLevel:
                    ding *= 1;
                    break;
                case JieSuanTypeEnum.ChouJiangCount:
                    ding =(long) (ding / 10);
                    break;
                case JieSuanTypeEnum.YanJiu_Lv:
                    ding = (long)(ding / 3);
                    break;
                case JieSuanTypeEnum.SyviTecCount:
                    ding = (long)(ding * 1);
                    break;
                case JieSuanTypeEnum.TuJianLevel:
                    ding = (long)(ding * 1);
                    break;
                case JieSuanTypeEnum.StoreCostMoney:
                    ding = (long)(ding / 1000);
                    break;
                case JieSuanTypeEnum.RemandMoney:
                    ding = (long)(ding / 1000);
                    break;
                case JieSuanTypeEnum.TaskCount:
                    ding = (long)(ding * 1);
                    break;
                case JieSuanTypeEnum.JingJiCount:
                    ding = (long)(ding * 5);
                    break;
                case JieSuanTypeEnum.XuanShangCount:
                    ding = (long)(ding * 5);
                    break;
                case JieSuanTypeEnum.WorldBossCount:
                    ding = (long)(ding * 5);
                    break;
            }
            // The cap applies after scaling. For example, RemandMoney 2,000,000,000 becomes
            // 2,000,000 and is then clamped to 1,000,000.
            if (ding > 1000000L)
            {
                ding = 1000000;
            }
            return ding;
        }


        /// <summary>
        /// Zero or less gives 0. Below 100,000,000 the result is linear from 0 to 99; for example,
        /// 50,000,000 gives 50. Above that, each tenfold band adds 100, and the position inside the
        /// band adds 0 to 99.
        /// </summary>
        public static BigInteger  GetCountByZhanLi(BigInteger ZhanLi)
        {
            BigInteger M = BigInteger.Parse("100000000");
            BigInteger SyviTec_Feng100 = 100;
            if (ZhanLi <= 0)
            {
                return 0;
            }
            if (ZhanLi < M)
            {
                return ZhanLi * SyviTec_Feng100 / M;
                
            }
            BigInteger Level = 0;
            BigInteger Finalresult = M;
            // Finds the band, leaving Finalresult as the largest M × 10^Level not above ZhanLi.
            // Example: 3,000,000,000 stops at Finalresult 1,000,000,000 with Level 1.
            while(ZhanLi  >= Finalresult* 10)
            {
                Finalresult *= 10;
                Level++;
            }
            // Level_MAXValue holds the band's lower bound and Level_MinValue its upper bound.
            // Example: 3,000,000,000 gives 200 + 2,000,000,000 × 100 / 9,000,000,000 = 222, and
            // 250,000,000 gives 100 + 16 = 116.
            BigInteger Level_MAXValue = Finalresult;
            BigInteger Level_MinValue = Finalresult * 10;
            BigInteger Count = SyviTec_Feng100 + Level * 100;
            return Count + (ZhanLi - Level_MAXValue)* 100 /(Level_MinValue - Level_MAXValue);
        }

    }
    /// <summary>
    /// For GetProp rewards, Params_1 is the prop ID and Params_2 the amount. For other types,
    /// PropertyTypeEnum with Params_1 as its value forms a property effect, which is a percent when
    /// Property_Percent is set.
    /// </summary>
    [System.Serializable]
    public class TongGuanReward_Data
    {
        public int Index;
        public TongGuanReward_Type tongGuanReward_Type;
        public int Params_1;
        public int Params_2;

        public PropertyTypeEnum PropertyTypeEnum;

        public bool Property_Percent = true;


        public int PinZhi;

        public int Price;


        /// <summary>
        /// Other reward types reuse the icon of the SettingProp_DIC entry under key 88.
        /// </summary>
        public string GetIconName()
        {
            switch (tongGuanReward_Type)
            {
                case TongGuanReward_Type.GetProp:
                    return PropHelper.SettingProp_DIC[Params_1].IconName;
                default:
                    return PropHelper.SettingProp_DIC[88].IconName;
            }
        }
        /// <summary>
        /// Non-prop rewards join the localized UI_1 text with the localized property name.
        /// </summary>
        public string GetName()
        {
            switch (tongGuanReward_Type)
            {
                case TongGuanReward_Type.GetProp:
                    return PropHelper.SettingProp_DIC[Params_1].PropName;
                default:
                    return TextHelper.GetTureText($"UI_1") + TextHelper.GetTureText(PropertyTypeEnum.ToString());
            }
        }
        public string GetDes()
        {
            // The per-Index template receives either the prop name and amount, or the text the
            // effect's reflection class produces for the effect.
            string ding = TextHelper.GetTureText($"TongGuanPoint_Des_{Index}");
            switch (tongGuanReward_Type)
            {
                case TongGuanReward_Type.GetProp:
                    return string.Format(ding, PropHelper.SettingProp_DIC[Params_1].PropName, Params_2);
                default:
                    EffectRecoder ding3 = GetEffect();
                    return string.Format(ding, ding3.GetReflectionClass().GetUseEffect_1(ding3));
            }
        }



        ///购买返回
        public bool CanBuy
        {
            get
            {
                // True while the reward is unbought. The purchase list lives in the player
                // settings, apart from the game record's applied list.
                return !OverAllData_Controller.PlayerSetting_OnGame.BuyTongGuanIndex.Contains(Index);
            }
        }
        public bool EnoughToBuy
        {
            get
            {
                return OverAllData_Controller.PlayerSetting_OnGame.TongGuanDianShu >= Price;
            }
        }

        private EffectRecoder GetEffect()
        {
            return new EffectRecoder(EffectNameEnum.ChangeBattleProperty, (int)PropertyTypeEnum , Params_1 , 0, Property_Percent);
        }
        /// <summary>
        /// Checks neither CanBuy nor EnoughToBuy, so both are preconditions for calling it. It
        /// saves the player settings right after changing them.
        /// </summary>
        public void BuyThis()
        {
            OverAllData_Controller.PlayerSetting_OnGame.BuyTongGuanIndex.Add(Index);
            OverAllData_Controller.PlayerSetting_OnGame.TongGuanDianShu -= Price;
            PlayerSetting.SaveToFile();
        }

        /// <summary>
        /// Acts only on bought rewards, and only once per game record. The Index is added to the
        /// game recorder's list before the reward is granted, so a second call returns early.
        /// </summary>
        public void Trriger()
        {
            if(CanBuy == true)
            {
                return;
            }
            if( OverAllData_Controller.GameRecorder._buyTongGuanIndex.Contains(Index))
            {
                return;
            }
            OverAllData_Controller.GameRecorder._buyTongGuanIndex.Add(Index);
            switch (tongGuanReward_Type)
            {
                case TongGuanReward_Type.GetProp:
                   
                    OverAllData_Controller.GameRecorder.ChangeProp(Params_1, Params_2, true, true);
                    break;
                default:
                    EffectRecoder ding3 = GetEffect();
                    // Applies the property effect directly to the character under key 1 through
                    // the effect's TrrigerDaily.
                    ding3.GetReflectionClass().TrrigerDaily(OverAllData_Controller.Cha_Dic[1],ding3);
                    break;
            }
        }
    }
}
