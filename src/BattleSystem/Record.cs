/*
 * Resolves one combat exchange between two Battle_Character instances and records each step's
 * numbers. Damage_Recorder holds the damage type, base value and percent bonuses. Callers run
 * CulMZ_And_BZ, then CulFinalDamage, then the follow-up calls. XiXue_Recorder and
 * FanShang_Recorder read its MZ and FinalDamage, so those must be settled first. Each chance
 * recorder reads stats from BattleData_Manager in its constructor, passes itself to an
 * EntryTrriger hook, and exposes a bool that draws a fresh random roll on every read; a successful
 * counter is queued as a new action on the BattleManagerCenter singleton.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Per-hit damage record: inputs are set by the caller, and the Cul methods fill the result
    /// fields in place.
    /// </summary>
    public class Damage_Recorder
    {

        /// <summary>
        /// 伤害类型
        /// </summary>
        public DamageType damageType;
        /// <summary>
        /// 基础攻击力
        /// </summary>
        public BigInteger BaseAttack;
        /// <summary>
        /// 伤害加成
        /// </summary>
        public List<int> PercentAddition;
        /// <summary>
        /// 攻击者
        /// </summary>
        public Battle_Character User;
        /// <summary>
        /// 受击者
        /// </summary>
        public Battle_Character Behiter;
      
        /// <summary>
        /// 命中计算器
        /// </summary>
        public MingZhong_Recorder MingZhong_Recorder;
        /// <summary>
        /// 是否命中
        /// </summary>
        public bool MZ;
        /// <summary>
        /// 暴击计算器
        /// </summary>
        public BaoJiRecorder BaoJiRecorder;
        /// <summary>
        /// 是否暴击
        /// </summary>
        public bool BaoJi;
        /// <summary>
        /// 反击计算器
        /// </summary>
        public FanJi_Recorder fanJi_Recorder;
        /// <summary>
        /// 是否反击
        /// </summary>
        public bool FanJi;
        /// <summary>
        /// 最终伤害值
        /// </summary>
        public BigInteger FinalDamage;



        public Damage_Recorder()
        {
            // Starts with an empty bonus list, so CulFinalDamage works out the multiplier with no
            // additions.
            PercentAddition = new List<int>();
        }
        /// <summary>
        /// 使用Damage_Recorder生成Damage_Recorder
        /// </summary>
        /// <param name="damage_Recorder"></param>
        public Damage_Recorder(Damage_Recorder damage_Recorder)
        {
            damageType = damage_Recorder.damageType;
            BaseAttack = damage_Recorder.BaseAttack;
            // Copies only the type, the base value and a separate copy of the bonus list. The
            // characters, the hit, crit and counter results and FinalDamage stay at their defaults
            // on the new record.
            PercentAddition = new List<int>(damage_Recorder.PercentAddition.ToArray());
        }


        /// <summary>
        /// 计算命中和暴击
        /// </summary>
        /// <param name="Behiter"></param>
        /// <param name="Attacker"></param>
        public void CulMZ_And_BZ(Battle_Character Attacker, Battle_Character Behiter)
        {
            //计算命中
            MingZhong_Recorder = new MingZhong_Recorder(Attacker, Behiter);
            // MingZhong and BaoJi roll again each time they are read, so the first roll is stored
            // here and every later step sees the same outcome.
            MZ = MingZhong_Recorder.MingZhong;
            //计算暴击
            BaoJiRecorder = new BaoJiRecorder(Attacker, Behiter);
            BaoJi = BaoJiRecorder.BaoJi;
        }

        /// <summary>
        /// 计算伤害
        /// </summary>
        /// <param name="Attacker"></param>
        /// <param name="Behiter"></param>
        public void CulFinalDamage(Battle_Character Attacker, Battle_Character Behiter)
        {
            // Gain records return with FinalDamage left unchanged, before the bonus multiplier is
            // computed.
            if (damageType == DamageType.Gain)
                return;

            //计算判定
            var FinalPercent = ToolClass.CulFinalValuePercentArray(100, PercentAddition.ToArray());
            // A negative combined percent is replaced with a value near long.MaxValue, so the
            // multiplier stays positive rather than flipping damage or healing negative.
            if (FinalPercent < 0)
                FinalPercent = long.MaxValue - 1;
            switch (damageType)
            {
                case DamageType.Gain:
                    return;
                case DamageType.Attack://攻击伤害
                    {
                        //差值
                        BigInteger DefValue = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.DEF) -
                            Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.Igonore_DEF);
                        // Clamping defense to at least 1 keeps CulDamagePercent away from its DEF
                        // <= 0 branch and from dividing by zero.
                        if (DefValue < 1)
                            DefValue = 1;
                        //计算差值百分比
                        var BasePercent = CulDamagePercent(BaseAttack, DefValue);
                        // Example: BaseAttack 200 against net defense 100 gives 75 percent, so
                        // BaseValue = 200 * 75 / 100 = 150.
                        var BaseValue = BaseAttack * BasePercent / 100;
                        if (BaseValue < 1)
                            BaseValue = 1;
                        //计算0.95-1.05伤害浮动
                        float DamagePercent = UnityEngine.Random.Range(0.95f, 1.05f);
                        //计算初步伤害
                        BigInteger PrimeDamage = BaseValue * (BigInteger)FinalPercent / 100;
                        // Applies the random 0.95 to 1.05 factor after the bonus percent.
                        // Continuing the example with a 120 percent bonus, 150 becomes 180 before
                        // the factor.
                        PrimeDamage = NumsHelper.PlusFloat_Biginteger(PrimeDamage, DamagePercent);
                        //暴击影响
                        if (BaoJi)
                            PrimeDamage = PrimeDamage * Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.BaoJi_Damage) / 100;
                        //伤害加成
                        BigInteger DamageAddition = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.DamageAddition);
                        // Crit uses BaoJi_Damage as a full percent, and DamageAddition is added to
                        // 100. With 150 crit and 10 addition, 180 becomes 270 and then 297.
                        PrimeDamage = PrimeDamage * (100 + DamageAddition) / 100;
                        //伤害减免
                        BigInteger DamageReduce = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.DamageReduce);
                        // Reduction is capped at 80, so at least 20 percent of the damage gets
                        // through. A negative reduction raises the damage instead.
                        if (DamageReduce > 80)
                            DamageReduce = 80;
                        PrimeDamage = PrimeDamage * (100 - DamageReduce) / 100;
                        FinalDamage = PrimeDamage;
                        // A resolved attack always deals at least 1, even when hit and crit have
                        // not been rolled.
                        if (FinalDamage < 1)
                            FinalDamage = 1;
                    }
                    break;
                case DamageType.Recorvery://治疗恢复
                    // Healing and revival scale only by the bonus percent, with no defense, random
                    // factor, crit or minimum of 1.
                    FinalDamage = BaseAttack * (BigInteger)FinalPercent / 100;
                    break;
                case DamageType.ReLife:
                    FinalDamage = BaseAttack * (BigInteger)FinalPercent / 100;
                    break;
                default:
                    break;

            }



        }

        /// <summary>
        /// 计算反击机制
        /// </summary>
        /// <param name="Behiter"></param>
        /// <param name="Attacler"></param>
        public void CulFanJi(Battle_Character Behiter, Battle_Character Attacler)
        {
            // The counter chance uses the hit character's FanJi stat, and the roll is stored once
            // in FanJi.
            fanJi_Recorder = new FanJi_Recorder(this, Behiter, Attacler);
            FanJi = fanJi_Recorder.FanJi;

            if (FanJi)
            {
                // The queued counter targets the original attacker, and its fresh record uses the
                // counterer's ATK as BaseAttack. Its damage type is left at the enum default.
                ActionData action = new ActionData();
                action.TargetList = new List<Battle_Character>() { Attacler };
                action.Action_Cha = Behiter;
                action.ActionType = ActionType.FanJi;
                action.Damage_Recorder_Base = new Damage_Recorder();
                action.Damage_Recorder_Base.BaseAttack = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);
                MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(action);
            }
        }

        /// <summary>
        /// 吸血计算
        /// </summary>
        /// <param name="XiXue_ER"></param>
        /// <param name="BeXiXue_Er"></param>
        internal void CulXiXue(Battle_Character XiXue_ER, Battle_Character BeXiXue_Er)
        {
            // The constructor does all the work: it computes lifesteal and heals the attacker at
            // once. It must run after CulFinalDamage.
            XiXue_Recorder xiXue_recorder = new XiXue_Recorder(this, XiXue_ER, BeXiXue_Er);
        }
        /// <summary>
        /// 反伤计算
        /// </summary>
        /// <param name="FanShang_ER"></param>
        /// <param name="Be_FanShang_ER"></param>
        internal void CulFanShang(Battle_Character FanShang_ER, Battle_Character Be_FanShang_ER)
        {
            // The constructor applies reflected damage to the attacker straight away.
            FanShang_Recorder Fan_Shang_rec = new FanShang_Recorder(this, FanShang_ER, Be_FanShang_ER);
        }



        /// <summary>
        /// 计算伤害百分比公式
        /// </summary>
        /// <param name="ATK"></param>
        /// <param name="DEF"></param>
        /// <returns></returns>
        public BigInteger CulDamagePercent(BigInteger ATK, BigInteger DEF)
        {

            // Converts attack against defense into a damage percent between 2 and 100, with
            // truncating integer division.
            if (DEF <= 0)
            {
                return ATK > 0 ? 100 : 50;
            }


            else if (ATK == DEF)
            {
                return 50;
            }
            else if (ATK > DEF)
            {
                // At three times defense or more, the full 100 percent applies. Between equal and
                // triple it rises linearly: 200 against 100 gives 50 + 100 * 50 / 200 = 75.
                if (ATK >= 3 * DEF)
                {
                    return 100;
                }
                else { return 50 + (ATK - DEF) * 50 / (DEF * 2); }
            }
            else
            {
                // At a third of defense or less, the floor of 2 applies. Example: 30 against 100
                // gives 2.
                if (ATK * 3 <= DEF)
                {
                    return 2;
                }
                else
                {
                    // Example: 50 against 100 gives 2 + (150 - 100) * 48 / 200 = 14. 99 against
                    // 100 gives 49, so the curve meets 50 at equality.
                    return (2) + (ATK * 3 - DEF) * 48 / (DEF * 2);
                }

            }



        }
    }

    /// <summary>
    /// 反击记录器
    /// </summary>
    public class FanJi_Recorder
    {
        public Battle_Character Behiter;
        public Battle_Character Attacker;
        public BigInteger FanJiPercent;
        public BigInteger FanJiAddition;
        public BigInteger Final_FanJi => FanJiPercent + FanJiAddition;
        /// <summary>
        /// Random.Range with ints excludes the upper bound, so the roll is 0 to 100. A chance of 0
        /// never succeeds, 100 succeeds 100 times in 101, and 101 or more always succeeds.
        /// </summary>
        public bool FanJi => (long)UnityEngine.Random.Range(0, 101) < Final_FanJi;
        public FanJi_Recorder(Damage_Recorder damage_Recorder, Battle_Character _Behiter, Battle_Character _Attacker)
        {
            Behiter = _Behiter;
            Attacker = _Attacker;
            CulLianJi();
        }

        //连击计算，主要作用是给反击数值获取所走的流程
        private void CulLianJi()
        {
            // The base chance comes from the hit character. The trigger then receives this
            // recorder, and its public fields feed every later FanJi read.
            FanJiPercent = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.FanJi);
            EntryTrriger.Trriger_CulFanJi(Attacker, Behiter, this);
        }
    }

    /// <summary>
    /// 反伤记录器
    /// </summary>
    public class FanShang_Recorder
    {
        public Battle_Character Bihit;
        public Battle_Character Attack;
        Damage_Recorder Damage_Recorder;
        public BigInteger BaseFanShang;
        public BigInteger FanShangValue;
        public FanShang_Recorder(Damage_Recorder damage_Recorder, Battle_Character Behiter, Battle_Character Attacker)
        {
            Damage_Recorder = damage_Recorder;
            Bihit = Behiter;
            Attack = Attacker;
            // The reflect percent comes from the hit character's RetrunDamage stat.
            BaseFanShang = Bihit.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.RetrunDamage);
            FanShangValue = 0;
            CulEntry();
        }

        private void CulEntry()
        {
            // Reflect happens only on a hit with a positive percent. Otherwise FanShangValue stays
            // 0 and no HP changes.
            if (Damage_Recorder.MZ == true && BaseFanShang > 0)
            {

                var FinalDamage = Damage_Recorder.FinalDamage;
                // The reflected base is capped at the hit character's HP value. Example: 500
                // damage against 300 HP with 20 percent reflect gives 300 * 20 / 100 = 60.
                if (FinalDamage > Bihit.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP))
                {
                    FinalDamage = Bihit.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP);
                }
                FanShangValue = FinalDamage * BaseFanShang / 100;

                if (FanShangValue < 1)
                {
                    FanShangValue = 1;
                }

                // The trigger runs before ReduceHP, so anything it writes to FanShangValue is the
                // amount the attacker loses.
                EntryTrriger.Trriger_WhenCulFanShang(Attack, Bihit, this);
                Attack.battle_Character_Info.ReduceHP(FanShangValue, "反伤", Bihit);
            }
        }
    }

    /// <summary>
    /// 连击记录器
    /// </summary>
    public class LianJi_Recorder
    {

        public Battle_Character Attack_Cha;
        public BigInteger LianJiPercent;
        public BigInteger LianJiAddition;
        public BigInteger Final_LianJi => LianJiPercent + LianJiAddition;
        /// <summary>
        /// Same roll rule as the counter chance: 0 to 100 inclusive, compared with a strict
        /// less-than.
        /// </summary>
        public bool LianJI => (long)UnityEngine.Random.Range(0, 101) < Final_LianJi;

        public LianJi_Recorder(Battle_Character Attacker)
        {
            Attack_Cha = Attacker;
            LianJiPercent = Attack_Cha.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.LianJi);
            CulLianJi();
        }

        private void CulLianJi()
        {
        
                 
        }

    }

    /// <summary>
    /// 命中记录器
    /// </summary>
    public class MingZhong_Recorder
    {
        public Battle_Character Attack_Cha;
        public Battle_Character BeHiter_Cha;
        public BigInteger Base_MZ;
        public BigInteger Base_ShanBi;
        public long MZ_Addition;
        /// <summary>
        /// Hit chance is 100 plus the attacker's accuracy minus the target's evasion. Equal base
        /// values give 100, and because the comparison is less-than-or-equal, that always hits.
        /// </summary>
        public BigInteger Final_MZ => 100 + Base_MZ - Base_ShanBi + MZ_Addition;
        public bool MingZhong => (long)UnityEngine.Random.Range(0, 101) <= Final_MZ;
        public MingZhong_Recorder(Battle_Character Attacker, Battle_Character Behiter)
        {
            Attack_Cha = Attacker;
            BeHiter_Cha = Behiter;
            // Uses True_Base_Value from GetData rather than GetFinalValue, unlike the other stat
            // reads here.
            Base_MZ = Attack_Cha.battle_Character_Info.BattleData_Manager.GetData(PropertyTypeEnum.MingZhong).True_Base_Value;
            Base_ShanBi = Behiter.battle_Character_Info.BattleData_Manager.GetData(PropertyTypeEnum.ShanBi).True_Base_Value;
            CulEntry();
        }

        private void CulEntry()
        {
            // Called after both base values are set, so the trigger sees them and can change
            // MZ_Addition before any roll.
            EntryTrriger.Trriger_CulMingZhong(Attack_Cha, BeHiter_Cha, this);
        }
    }

    /// <summary>
    /// 治疗记录器
    /// </summary>
    public class Recovery_Recorder
    {
        /// <summary>
        /// 基础伤害
        /// </summary>
        public BigInteger Base_Value;
        /// <summary>
        /// 伤害加成
        /// </summary>
        public List<int> PercentAddition;

        public BigInteger Final_Value;//最终伤害值

        public Recovery_Recorder()
        {
            PercentAddition = new List<int>();
        }

        //计算伤害
        public void CulFinal()
        {
            // No negative check here, unlike CulFinalDamage, so a negative percent from ToolClass
            // gives a negative Final_Value.
            var Percent = ToolClass.CulFinalValuePercentArray(100, PercentAddition.ToArray());
            Final_Value = Base_Value * (BigInteger)Percent / 100;
        }


    }

    /// <summary>
    /// 吸血记录器
    /// </summary>
    public class XiXue_Recorder
    {
        public Battle_Character Attack_Cha;
        public Battle_Character BeHiter_Cha;
        Damage_Recorder Damage_Recorder;
        public BigInteger BaseXiXue;
        public BigInteger XiXue_Value;
        public XiXue_Recorder(Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            Damage_Recorder = damage_Recorder;
            Attack_Cha= Attacker;
            BeHiter_Cha= Behiter;
            // The lifesteal percent comes from the attacker's XiXie stat.
            BaseXiXue = Attack_Cha.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.XiXie);
            XiXue_Value = 0;
            CulEntry();
        }

   

        private void CulEntry()
        {
            if(Damage_Recorder.MZ ==true )//攻击命中
            {

                // Example: 300 damage with 10 percent lifesteal heals 30. On a miss the value
                // stays 0.
                XiXue_Value = Damage_Recorder.FinalDamage * BaseXiXue / 100;
            }

            // Heals only for a positive amount, so a zero or negative stat never drains the
            // attacker.
            if (XiXue_Value>0)
            {
                Attack_Cha.battle_Character_Info.RecoveryHP(XiXue_Value);
            }
        }
    }
}
