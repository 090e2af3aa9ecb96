/*
 * Runs a floor-by-floor trial. Entering a floor costs one fatigue point, which regenerates by one
 * per 600 accumulated units up to 100. Each floor's opponents come from cached pairs of
 * transformed characters. Winning pays prop 95 scaled by floor, advances the floor and the
 * progress count, and clears the loss bonuses; each loss adds a random bonus instead. Every 100
 * progress points can later be cashed into growing amounts of prop 96. VIPHelper turns a VIP level
 * into mark values, display text and an upgrade cost, and SetValue writes those values into the
 * game record.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.UI;

namespace SyviTec.KeJinSystem
{
    [System.Serializable]
    public class ShiLian_Manger
    {
        public int Cur_CengShu;
        public int Cur_PiLao;
        public const int Max_PiLao = 100;
        /// <summary>
        /// Minutes per fatigue point; Addtimer compares against this value times 60.
        /// </summary>
        public static int PiLao_RecoveryTime = 10;
        public float TimerCul;

        public int BaseAdd;
        public int SpecialAdd;
        public int XiYouAdd;


        //战败次数
        public int ZhanBaiCount;

        public List<ShiLian_SyviTecRecorder> ShiLianSyviTecRecord;
        /// <summary>
        /// Progress toward the next reward, and the number of rewards already opened; OpenMiBao
        /// uses both.
        /// </summary>
        public int JinDu; public int Count;//进度，秘宝块
        public ShiLian_Manger()
        {
            ShiLianSyviTecRecord = new List<ShiLian_SyviTecRecorder>();
            Cur_CengShu = 1;
            Cur_PiLao = Max_PiLao;
        }
        public void Addtimer(float Time)
        {
            // Time accrues only below the cap, and any excess past 600 is dropped when a point is
            // gained. At full fatigue the timer is held at zero, so regeneration starts fresh
            // after the next spend.
            if (Cur_PiLao < Max_PiLao)
            {
                TimerCul += Time;
                if (TimerCul >= PiLao_RecoveryTime * 60)//10分钟回一次
                {
                    TimerCul = 0;
                    Cur_PiLao++;
                }
            }
            else
            {
                TimerCul = 0;
            }
        }
        public int BaseAdd_Final
        {
            get { return GetFinal_Base(); }
        }
        public int SpecialAdd_Final
        {
            get { return GetFinal_Spe(); }
        }
        public int XiYouAdd_Final
        {
            get { return GetFinal_XiYou(); }
        }
        /// <summary>
        /// Each final bonus adds the stored loss bonus to the count of a matching mark.
        /// </summary>
        int GetFinal_Base()
        {
            return BaseAdd + OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.MingShang_RenFang);
        }
        int GetFinal_Spe()
        {
            return SpecialAdd + OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.MingShang_DiFang);
        }
        int GetFinal_XiYou()
        {
            return XiYouAdd + OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.MingShang_TianFang);
        }

        public PropRecorder GetRewardCurCengShu()
        {
            // The reward grows by 50 per floor from 500 on floor 1, so floor 10 pays 950.
            int value = Cur_CengShu * 50 + 450;

            return new PropRecorder(95, value);
        }
        public void AddZhanBaiZengYi()
        {
            ZhanBaiCount++;

            // The int overload returns 1, 2 or 3 with equal chance: 3 adds 1 rare bonus, 2 adds 3
            // special, 1 adds 5 base.
            int temp = UnityEngine.Random.Range(1, 4);
            if (temp == 3)
            {
                XiYouAdd += 1;
            }
            else if (temp == 2)
            {
                SpecialAdd += 3;
            }
            else
            {
                BaseAdd += 5;
            }
        }

        public void ClearZhanBaiAddition()
        {
            ZhanBaiCount = 0;
            BaseAdd = SpecialAdd = XiYouAdd = 0;
        }

        ShiLian_SyviTecRecorder GetSyviTecRecorder(int Index)
        {
            foreach (var item in ShiLianSyviTecRecord)
            {
                if (item.Index == Index)
                {
                    return item;
                }
            }

            // Creating the entry builds both character variants once. The recursive call then
            // finds it, so later floors reuse the same IDs.
            ShiLianSyviTecRecord.Add(new ShiLian_SyviTecRecorder(Index));

            return GetSyviTecRecorder(Index);
        }

        int GetTargetSyviTecID(int Index, bool Shen)
        {
            ShiLian_SyviTecRecorder t = GetSyviTecRecorder(Index);
            if (Shen)
            {
                return t.Shen_ID;
            }
            else
            {
                return t.Mo_ID;
            }
        }
        public List<Character_SyviTec> GetCurCengShuSyviTeclist()
        {
            //1.获取降临幻灵
            List<int> TargetIndexList = RandomSeekFixSystem.GetFixCountList(Cur_CengShu, 1, ConfigDataControllerCenter.Instance.YuLingIndex_Dic.Count, 5);
            //2.是否是魔化
            List<bool> TargetIsShen = RandomSeekFixSystem.GetFixBoolList(Cur_CengShu, 5);

            List<Character_SyviTec> re = new List<Character_SyviTec>();
            // The loop runs over the index list and reads TargetIsShen at the same position, so
            // the bool list must be at least as long. True selects the Shen variant, false the Mo
            // variant.
            for (int i = 0; i < TargetIndexList.Count; i++)
            {
                int Cha_ID = GetTargetSyviTecID(TargetIndexList[i], TargetIsShen[i]);
                re.Add(OverAllData_Controller.SyviTec_Dic[Cha_ID]);
            }

            for (int i = 0; i < re.Count; i++)
            {
                // Each opponent is levelled to the floor's target level, with the floor passed
                // along; the objects come straight from SyviTec_Dic.
                re[i].LevelToTargetLevel(GetLevel(),Cur_CengShu);
            }
            return re;
        }
        int GetLevel()
        {
            // The multiplier steps up every 10 floors. Floor 1 gives 10000 and floor 9 gives
            // 12000, while floor 10 gives 10000 + 9 × 250 × 2 = 14500.
            int add = Cur_CengShu / 10 + 1;
            return 10000 +  (Cur_CengShu - 1) * 250 * add ;
        }

        public bool CheckPiLao()//检测疲劳值通过时返回true
        {
            // Auto-refill buys one point for 10 of prop 95 only when fatigue is zero, the setting
            // is on and more than 10 are held; exactly 10 is not enough.
            if (Cur_PiLao == 0 && OverAllData_Controller.PlayerSetting_OnGame.AutoBuChongPiLao && OverAllData_Controller.GameRecorder.GetPropNums(95) > 10)
            {
                Cur_PiLao++;
                OverAllData_Controller.GameRecorder.ChangeProp(95, 10, false);
            }


            return Cur_PiLao > 0;
        }
        public void OpenShiLian()
        {
            // Spends the point first, then lets CheckPiLao refill at once if that left zero; the
            // check's result is not used here.
            Cur_PiLao--;
            CheckPiLao();

            List<Character_SyviTec> t = GetCurCengShuSyviTeclist();

            BattleManagerCenter.Instance.EnterBattleFor_ShiLian(t);
        }



        internal void WinBattle()
        {

            // The reward is read before Cur_CengShu increments, so both the grant and the panel
            // show the cleared floor's amount.
            OverAllData_Controller.GameRecorder.ChangeProp(GetRewardCurCengShu(), true);

            if (!OverAllData_Controller.PlayerSetting_OnGame.HideYuanBaoGet)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(GetRewardCurCengShu());
            }

            Cur_CengShu++;
            JinDu++;
            ClearZhanBaiAddition();
        }

        public void LoseBattle()
        {
            AddZhanBaiZengYi();
        }

        internal void OpenMiBao()
        {
            Int64 adddd = 0;
            // Each full 100 progress increments Count and grants that many prop 96, so payouts
            // rise. From Count 0 with 250 progress, the grants are 1 then 2, a total of 3, leaving
            // 50.
            while (JinDu >= Max_PiLao)
            {
                JinDu -= Max_PiLao;
                Count++;
                OverAllData_Controller.GameRecorder.ChangeProp(96, Count, true);
                adddd += Count;
            }

            if (adddd > 0)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(new PropRecorder(96, adddd));
            }

        }
    }

    [System.Serializable]
    public class ShiLian_SyviTecRecorder
    {
        public int Index;
        public int Shen_ID;
        public int Mo_ID;

        public ShiLian_SyviTecRecorder(int SyviTecIndex)
        {
            Index = SyviTecIndex;

            //神化英灵
            Character_SyviTec shen = new Character_SyviTec(SyviTecIndex, -1);
            // Two independent characters are built from the same index with skills refined, one
            // turned Shen and one turned Mo; only their IDs are stored.
            shen.RefineSkill_ByShiLian();
            shen.GetZhuanZhi().ZhuanZhi(ZhiYe.Shen, shen);
            Shen_ID = shen.ID;

            //魔化英灵
            Character_SyviTec mo = new Character_SyviTec(SyviTecIndex, -1);
            mo.RefineSkill_ByShiLian();
            mo.GetZhuanZhi().ZhuanZhi(ZhiYe.Mo, mo);
            Mo_ID = mo.ID;
        }
    }

    /// <summary>
    /// Pairs a mark with the value VIPHelper assigns to it.
    /// </summary>
    public struct VIPEffect
    {
        public Mark_Enum Mark_Enum;
        public int Value;
        public VIPEffect(Mark_Enum Mark, int V)
        {
            Mark_Enum = Mark;

            Value = V;
        }
    }
    public static class VIPHelper
    {
        public static List<VIPEffect> GetEffect(int Cur_Lv)
        {
            List<VIPEffect> re = new List<VIPEffect>();

            // Level 0 or below yields no effects.
            if (Cur_Lv > 0)
            {
                re.Add(new VIPEffect(Mark_Enum.VIP_YuLiDrop, Cur_Lv * 20));
                re.Add(new VIPEffect(Mark_Enum.VIP_SaoDangSpeed, Cur_Lv * 10));

                // Equip speed follows the level up to 500. Percent-add is half the level up to
                // 100, and the hit/crit entry is half the level with no cap. Level 300 gives 6000,
                // 3000, 300, 100 and 150. Level 1 gives only 20, 10 and 1, since half of 1 is 0.
                int temp = Cur_Lv;
                if (temp > 500)
                {
                    temp = 500;
                }

                if (temp > 0)
                {
                    re.Add(new VIPEffect(Mark_Enum.VIP_EquipSpeed, temp));

                }
                temp = Cur_Lv / 2;
                if (temp > 100)
                {
                    temp = 100;
                }

                if (temp > 0)
                {
                    re.Add(new VIPEffect(Mark_Enum.VIP_PercentAddCount, temp));
                }
                temp = Cur_Lv / 2;
                if (temp > 0)
                {
                    re.Add(new VIPEffect(Mark_Enum.VIP_MZ_BJ, temp));
                }

                //检测命中和暴击的校验器
            }

            return re;
        }

        public static string GetVIPString(int Lv)
        {
            return GetEffectString(GetEffect(Lv));
        }
        public static string GetEffectString(List<VIPEffect> vIPEffects)
        {
            // Appending to a null string treats it as empty. Each line is a localized template
            // filled with the value, and lines are joined by newlines with none trailing.
            string str = null;
            for (int i = 0; i < vIPEffects.Count; i++)
            {
                str += string.Format(TextHelper.GetTureText(vIPEffects[i].Mark_Enum.ToString()), vIPEffects[i].Value);
                if (i != vIPEffects.Count - 1)
                {
                    str += "\n";
                }
            }
            // An empty list yields the localized "None" text.
            if (vIPEffects.Count < 1)
            {
                return TextHelper.GetTureText("None");
            }
            return str;
        }
        public static PropRecorder GetLevelUpRemandProp(int CurLv)
        {
            // Cost steps up every 10 levels: level 0 costs 8, and level 25 costs (1 + 2) × 1500 +
            // 8 = 4508.
            long num = (1L + CurLv / 10L) * (CurLv * 60L) + 8L;

            // A negative result is replaced by long.MaxValue - 1.
            if (num < 0 || num > long.MaxValue)
            {
                num = long.MaxValue - 1;
            }

            return new PropRecorder(95, num);
        }

        public static void SetValue(int CurLv)
        {
            List<VIPEffect> vIPEffects = GetEffect(CurLv);

            for (int i = 0; i < vIPEffects.Count; i++)
            {
                // Overwrites the count for each listed mark. Marks absent from the list, as at
                // level 0, keep their old count.
                OverAllData_Controller.GameRecorder.Mark_Manger.GetMaekRecord(vIPEffects[i].Mark_Enum).Count = vIPEffects[i].Value;
            }

            int Lv_MZ_BJ = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.VIP_MZ_BJ);
            int Chec_MZ_BJ = OverAllData_Controller.GameRecorder.VipCheck_MZ_BJ;

            // Hit and crit on character 1 rise only by the gap above the highest value already
            // applied, which is then stored; a stored 40 and a new 50 add 10 to each. A lower
            // level removes nothing.
            if (Lv_MZ_BJ > Chec_MZ_BJ)
            {
                int add = Lv_MZ_BJ - Chec_MZ_BJ;
                OverAllData_Controller.GameRecorder.VipCheck_MZ_BJ = Lv_MZ_BJ;

                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.MingZhong, add);
                OverAllData_Controller.Cha_Dic[1].BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.BaoJi, add);
            }
        }
    }
}
