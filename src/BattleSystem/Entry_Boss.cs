/*
 * Each class here is one battle entry built on EntryMotherClass; it changes a fight by overriding
 * hooks the battle system calls at set stages. Target hooks (WhenCulTarget) replace
 * actionData.TargetList with random picks or with the whole pool from the acting character's
 * GetCha_Dead_Alive(true, true). Calculation hooks push percentage entries into
 * damage_Recorder.PercentAddition or change crit and base attack. After-attack, miss, dodge and
 * kill hooks add entries to characters, and battle-start hooks change properties through
 * BattleData_Manager. Several hooks call EntryTrriger.CheckCurActionType without actionData, or
 * read EntryTrriger.entryNameEnums, so they depend on state EntryTrriger holds when the hook runs
 * rather than on anything passed in.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    //词条表现：每次使用技能攻击时，该角色将从敌方三个(等级)随机的目标进行攻击，
    //伤害提升100%，对目标造成伤害后额外附加4层(等级)<词条1>、<词条2>、<词条3>(等级1)。

    public class Entry_Boss_9 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Boss_9;

        /// <summary>
        /// Only actions that CheckCurActionType reports as Skill are retargeted here; this overload
        /// checks the actionData passed in, while the later hooks of this class check
        /// EntryTrriger's current action instead.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                var AliveChas = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                // Assigning TargetList discards any targets chosen earlier, including by the base
                // call, and replaces them with up to three random characters from the pool.
                actionData.TargetList = ToolClass.GetRandomObjectInList(AliveChas, 3);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                // The +100 is one entry in PercentAddition; the recorder combines it with any
                // other entries pushed by other hooks in the same calculation.
                damage_Recorder.PercentAddition.Add(100);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                // Entries are added only when damage_Recorder.MZ is true and the action is a
                // Skill, so a recorder with MZ false leaves the target unchanged.
                if (damage_Recorder.MZ)
                {
                    Trriger(Behiter, 4);
                }
            }
        }

        /// <summary>
        /// Adds every entry type currently listed in EntryTrriger.entryNameEnums to the target at
        /// the given level, with 1 as the third AddEntry argument. A null or empty list adds
        /// nothing, and a type listed twice is added twice. Because the list comes from
        /// EntryTrriger and not from entryRecord, the entries granted depend on whatever that list
        /// holds when the hook fires.
        /// </summary>
        private void Trriger(Battle_Character Behiter, int Level)
        {
            List<EntryNameEnum> entryNameEnums = EntryTrriger.entryNameEnums;
            if (entryNameEnums != null && entryNameEnums.Count > 0)
            {
                foreach (var entryType in entryNameEnums)
                {
                    Behiter.battle_Character_Info.AddEntry(entryType, Level, 1);
                }
            }
        }
    }

    /// <summary>
    /// Raises hit and return damage as soon as the entry is added, boosts damage by the target's
    /// debuff layers, and on hits with MZ true adds the EntryTrriger entry list to the target at
    /// level 2.
    /// </summary>
    public class Entry_Boss_9_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Boss_9_1;

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            // Both property changes pass true, true as the last two arguments, the same flags
            // Boss_9's sibling entries ZhongJu_3 and ZhongJu_5 use for their battle-start changes.
            base.WhenAddEntry(entryRecord, characterInfo);
            //命中提高30%、反伤提高50%
            characterInfo.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.MingZhong, 30, true, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.RetrunDamage, 50, true, true);
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            //目标减益效果层数*5后提升造成的伤害。
            List<EntryRecord> entryBadRecords = EntryTrriger.FindAllGoodOrBad(Behiter.battle_Character_Info._StateEntryList, EntryGoodBad.Bad);
            // FindAllGoodOrBad filters the target's _StateEntryList to entries marked Bad; its
            // result is used without a null check.
            if (entryBadRecords.Count > 0)
            {
                int damageP = 0;
                foreach (var entry in entryBadRecords)
                {
                    // Each Bad entry contributes five points per level: two debuffs at levels 3
                    // and 2 give 15 + 10 = 25 added to PercentAddition.
                    damageP += entry.Level * 5;
                }
                // Skips adding an entry when the sum is 0, for example when every Bad entry has
                // level 0.
                if (damageP > 0)
                {
                    damage_Recorder.PercentAddition.Add(damageP);
                }
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            // Unlike Entry_Boss_9, no action-type check is made here, so any attack whose recorder
            // has MZ true applies the entries.
            if (damage_Recorder.MZ)
            {
                Trriger(Behiter, 2);
            }
        }

        /// <summary>
        /// Same loop as Entry_Boss_9's helper: each type in EntryTrriger.entryNameEnums is added
        /// once per occurrence at the given level; a null or empty list adds nothing.
        /// </summary>
        private void Trriger(Battle_Character Behiter, int Level)
        {
            List<EntryNameEnum> entryNameEnums = EntryTrriger.entryNameEnums;
            if (entryNameEnums != null && entryNameEnums.Count > 0)
            {
                foreach (var entryType in entryNameEnums)
                {
                    Behiter.battle_Character_Info.AddEntry(entryType, Level, 1);
                }
            }
        }
    }


    //词条表现：攻击命中目标后，对目标附加2层触发词条。
    public class Entry_ZhongJu_1 : EntryMotherClass
    {
        /// <summary>
        /// After any attack whose recorder has MZ true, adds every type in
        /// EntryTrriger.entryNameEnums to the target at level 2, with no action-type check.
        /// </summary>
        public override EntryNameEnum EntryName => EntryNameEnum.ZhongJu_1;
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            if (damage_Recorder.MZ)
            {
                Trriger(Behiter, 2);
            }
        }

        private void Trriger(Battle_Character Behiter, int Level)
        {
            List<EntryNameEnum> entryNameEnums = EntryTrriger.entryNameEnums;
            if (entryNameEnums != null && entryNameEnums.Count > 0)
            {
                foreach (var entryType in entryNameEnums)
                {
                    Behiter.battle_Character_Info.AddEntry(entryType, Level, 1);
                }
            }
        }
    }

    //词条表现：角色被攻击未命中时命中增加为原来的一半；命中时，闪避增加为原来的一半。
    public class Entry_ZhongJu_2 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhongJu_2;

        /// <summary>
        /// On a miss the Add_MingZhong entry goes to the attacker, with a level of half the
        /// attacker's own final MingZhong and 2 as the third AddEntry argument.
        /// </summary>
        public override void WhenAttackMiss(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenAttackMiss(entryRecord, damage_Recorder, Attacker, Behiter);

            var mz = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.MingZhong);
            // The cast to int happens before the division, so integer division rounds down: a
            // final value of 45 gives level 22.
            Attacker.battle_Character_Info.AddEntry(EntryNameEnum.Add_MingZhong, (int)mz / 2, 2);
        }

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            // Only when MZ is true does the defender gain Add_ShanBi, leveled at half its own
            // final ShanBi, with the same cast-then-halve rounding as the miss case.
            if (damage_Recorder.MZ)
            {
                var mz = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.ShanBi);
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Add_ShanBi, (int)mz / 2, 2);
            }
        }
    }

    //词条表现：起始获得30%反伤；将反伤数值的一半作为生命恢复数值（小于1则按1数值计算）。
    public class Entry_ZhongJu_3 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhongJu_3;

        /// <summary>
        /// Heals the character reading the reflect recorder (BeHiter) for half of FanShangValue;
        /// this override does not call the base hook.
        /// </summary>
        public override void WhenCul_FanShang_2(FanShang_Recorder fanShang_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            var value = fanShang_Recorder.FanShangValue / 2;
            // A reflect of 10 heals 5; a reflect of 1 or 0 halves below 1 and is raised to 1, so
            // every call heals at least 1.
            if (value < 1) value = 1;
            BeHiter.battle_Character_Info.RecoveryHP(value);
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Adds 30 to RetrunDamage once when the battle starts, with true, true as the flags.
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.RetrunDamage, 30, true, true);
        }
    }

    //词条表现：在自己的回合结束时，移除所有减益状态。
    public class Entry_ZhongJu_4 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhongJu_4;

        /// <summary>
        /// At the end of the owner's round every Bad entry is removed from _StateEntryList.
        /// </summary>
        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);
            List<EntryRecord> entryRecords = EntryTrriger.FindAllGoodOrBad(battle_Character.battle_Character_Info._StateEntryList, EntryGoodBad.Bad);
            if (entryRecords.Count > 0)
            {
                // The Bad records are gathered first and then removed in one RemoveAll pass, so
                // the list is not changed while FindAllGoodOrBad's result is being built; removal
                // tests reference membership in that gathered list.
                battle_Character.battle_Character_Info._StateEntryList.RemoveAll(a => entryRecords.Contains(a));
            }
        }
    }

    //词条表现：英灵的吸血效果提升100%，受到的伤害不超过自身生命值的35%。
    public class Entry_ZhongJu_5 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.ZhongJu_5;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // XiXie is raised by 100 once at battle start, using the true, true flags.
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.XiXie, 100, true, true);
        }

        public override void WhenBeDamage(EntryRecord entryRecord, Battle_Character Target, ref BigInteger Damage, Damage_Recorder damage_Recorder = null)
        {
            base.WhenBeDamage(entryRecord, Target, ref Damage, damage_Recorder);
            // The cap uses the final HP property, not Cur_HP, multiplied before dividing: a final
            // HP of 1000 caps any single damage at 350, so 500 incoming becomes 350 while 300
            // passes unchanged.
            var hp = Target.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP) * 35 / 100;
            // Both the ref Damage and the recorder's FinalDamage, when a recorder is given (bleed
            // has none), are lowered, so later steps reading either one see the capped value.
            if (hp < Damage)
            {
                Damage = hp;
                if (damage_Recorder != null)
                {
                    damage_Recorder.FinalDamage = hp;
                }
            }
        }
    }

    //词条表现：起始附带10%最大生命值的护盾。
    public class Entry_Enemy_Skill_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_1;

        /// <summary>
        /// The shield is applied as extra HP: 10% of final HP is added to the HP property and
        /// Cur_HP is then set to the new final HP. With final HP 2000 the HP property gains 200 and
        /// Cur_HP becomes 2200.
        /// </summary>
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var hp = User.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP) * 10 / 100;
            // Skips the change when 10% works out to 0 or less, for example on a character with 0
            // final HP.
            if (hp > 0)
            {
                User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.HP, (double)hp, false, true);
                // Cur_HP must be reassigned after ChangeProprtyValue; without it current HP would
                // stay at its old value while the HP property grew, and reading the final value
                // before the change would miss the bonus.
                User.battle_Character_Info.Cur_HP = User.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP);
            }
        }
    }

    //词条表现：起始附带20%最大生命值的护盾。
    public class Entry_Enemy_Skill_2 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_2;

        /// <summary>
        /// Same extra-HP shield as Enemy_Skill_1 at 20%: final HP 2000 adds 400 and sets Cur_HP to
        /// 2400.
        /// </summary>
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var hp = User.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP) * 20 / 100;
            if (hp > 0)
            {
                User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.HP, (double)hp, false, true);
                User.battle_Character_Info.Cur_HP = User.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP);
            }
        }

        /// <summary>
        /// Lowers incoming damage by a negative PercentAddition entry that grows as the defender's
        /// HP percent falls.
        /// </summary>
        public override void WhenBeAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenBeAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            //受到角色伤害会随生命值损失降低5%的伤害，至多降低20%
            var hpP = Behiter.battle_Character_Info.GetHP_Percent;
            // Lost HP points are truncated to an int and then integer-divided by 5: at
            // GetHP_Percent 0.5, (1 - 0.5) * 100 = 50, and 50 / 5 = 10, so -10 is added.
            var p = (int)((1f - hpP) * 100f) / 5;
            if (p > 20) p = 20;
            // At full HP p is 0 and nothing is added; a percent above 1 would make p negative and
            // is also skipped here, so this hook never raises damage.
            if (p > 0)
            {
                damage_Recorder.PercentAddition.Add(-p);
            }
        }
    }

    //词条表现：起始附带30%最大生命值的护盾，普通攻击随机两个角色，造成伤害时附加自身5%最大生命值的伤害。
    public class Entry_Enemy_Skill_3 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_3;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Same extra-HP shield at 30%: final HP 2000 adds 600 and sets Cur_HP to 2600.
            var hp = User.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP) * 30 / 100;
            if (hp > 0)
            {
                User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.HP, (double)hp, false, true);
                User.battle_Character_Info.Cur_HP = User.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP);
            }
        }

        /// <summary>
        /// Common attacks are retargeted to up to two random characters from
        /// GetCha_Dead_Alive(true, true), replacing any earlier TargetList.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var AliveChas = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                actionData.TargetList = ToolClass.GetRandomObjectInList(AliveChas, 2);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
            {
                // On common attacks, 5% of the attacker's final HP is added to BaseAttack for each
                // hit: final HP 4000 adds 200. The check uses EntryTrriger's current action, not a
                // passed actionData.
                var hp = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.HP) * 5 / 100;
                damage_Recorder.BaseAttack += hp;
            }
        }
    }

    //词条表现：起始获得10%的反击；普通攻击后，有50%的概率使目标获得怯懦词条（1层）。
    public class Entry_Enemy_Skill_4 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_4;

        /// <summary>
        /// Adds 10 to FanJi once at battle start; this entry and its siblings 5 and 6 pass false,
        /// true as the flags.
        /// </summary>
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.FanJi, 10, false, true);
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            //普通攻击后，有50%的概率使目标获得怯懦词条（1层）
            int v = Random.Range(1, 100 + 1);
            // Random is UnityEngine.Random here, whose int Range excludes the upper bound, so v
            // runs from 1 to 100 and v <= 50 holds for 50 of 100 values. The roll is drawn on
            // every call, even when the action is not a common attack.
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && v <= 50)
            {
                // No MZ check is made, so QieNuo can be applied whether or not the recorder has MZ
                // true; the third AddEntry argument is 0.
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.QieNuo, 1, 0);
            }

        }
    }

    //词条表现：起始获得20%的反击；普通攻击随机两个角色，有60%的概率使目标获得怯懦词条（2层）
    public class Entry_Enemy_Skill_5 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_5;

        /// <summary>
        /// Common attacks are retargeted to up to two random characters from the pool, replacing
        /// earlier targets.
        /// </summary>
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var AliveChas = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                actionData.TargetList = ToolClass.GetRandomObjectInList(AliveChas, 2);
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.FanJi, 20, false, true);
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            //有60%的概率使目标获得怯懦词条（2层）
            int v = Random.Range(1, 100 + 1);
            // Same 1 to 100 roll as Enemy_Skill_4, so v <= 60 holds for 60 of 100 values; success
            // adds QieNuo at level 2 after a common attack.
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) && v <= 60)
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.QieNuo, 2, 0);
            }
        }
    }

    //词条表现：起始获得30%的反击；普通攻击随机三个角色；当生命值下降至50%以下时，将防御转化为攻击
    public class Entry_Enemy_Skill_6 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_6;

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                var AliveChas = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                // Common attacks are retargeted to up to three random characters from the pool.
                actionData.TargetList = ToolClass.GetRandomObjectInList(AliveChas, 3);
            }
        }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.FanJi, 30, false, true);
        }


        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // Checked at each of the owner's round starts: the conversion runs only while
            // GetMarkCount for this entry's name is below 1 and the HP percent is strictly under
            // 0.5.
            if (battle_Character.battle_Character_Info.GetMarkCount(EntryName) < 1 && battle_Character.battle_Character_Info.GetHP_Percent < 0.5f)
            {
                // Final DEF is read before DEF's Base_Value is zeroed, so the amount moved
                // includes DEF bonuses beyond the base: a final DEF of 120 adds 120 to ATK's
                // Base_Value. Reading it after zeroing would move less.
                var def = battle_Character.battle_Character_Info.BattleData_Manager.GetFinalValue(CharacterSystem.PropertyTypeEnum.DEF);
                battle_Character.battle_Character_Info.BattleData_Manager.GetData(CharacterSystem.PropertyTypeEnum.ATK).Base_Value += (double)def;
                battle_Character.battle_Character_Info.BattleData_Manager.GetData(CharacterSystem.PropertyTypeEnum.DEF).Base_Value = 0;
            }
        }
    }

    //词条表现：起始获得10%的反伤；攻击后使目标获得1层流血。
    public class Entry_Enemy_Skill_7 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_7;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Adds 10 to RetrunDamage at battle start with false, true flags, unlike the true,
            // true used by Entry_ZhongJu_3.
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.RetrunDamage, 10, false, true);
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Every call adds one LiuXie layer with no MZ or action-type check, so each target of
            // a multi-target attack gets one.
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 1, 0);
        }
    }

    //词条表现：起始附带15%的反伤；攻击后使目标获得2层流血，
    //并将10%的伤害转化为己方存活角色的生命值恢复。
    public class Entry_Enemy_Skill_8 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_8;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.RetrunDamage, 15, false, true);
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 2, 0);

            // Takes a tenth of the hit's FinalDamage: 1230 heals 123. Each character
            // GetCha_Dead_Alive(false, true, false) returns gets the full amount, not a share, and
            // this repeats once per hit target.
            var recoveryHP = damage_Recorder.FinalDamage / 10;
            var targets = Attaker.GetCha_Dead_Alive(false, true, false);
            foreach (var cha in targets)
            {
                cha.battle_Character_Info.RecoveryHP(recoveryHP);
            }
        }
    }

    //词条表现：起始获得10闪避；释放技能后使目标防御降低15（2回合）。
    public class Entry_Enemy_Skill_10 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_10;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.ShanBi, 10, false, true);
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Reduce_DEF 15 with 2 as the third argument is applied only when EntryTrriger's
            // current action is a Skill.
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_DEF, 15, 2);
            }
        }
    }

    //词条表现：起始获得20闪避；释放攻击时，攻击随机三个产生伤害，每次攻击附带2层魅惑。
    public class Entry_Enemy_Skill_11 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_11;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.ShanBi, 20, false, true);
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // Common attacks hit up to three random characters from the pool, replacing
                // earlier targets.
                actionData.TargetList = ToolClass.GetRandomObjectInList(actionData.Action_Cha.GetCha_Dead_Alive(true, true), 3);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Two MeiHuo layers are added after every attack, whatever the action type or MZ
            // value.
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 2, 0);
        }
    }

    //词条表现：起始附带30闪避；普通攻击时攻击所有存活角色，当自身产生闪避时：移除随机一个自身的减益词条，增加自身攻击力15（2回合）。
    public class Entry_Enemy_Skill_12 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_12;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.ShanBi, 30, false, true);
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // Common attacks target the whole list GetCha_Dead_Alive(true, true) returns
                // instead of a random subset.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
            }
        }

        public override void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenBehitShanBi(entryRecord, damage_Recorder, Attacker, Behiter);
            // Runs when the owner dodges; it looks only at Bad entries in the owner's
            // _StateEntryList.
            var badEntries = EntryTrriger.FindAllGoodOrBad(Behiter.battle_Character_Info._StateEntryList, EntryGoodBad.Bad);
            if (badEntries.Count > 0)
            {
                // The single-argument GetRandomObjectInList picks one Bad record, and List.Remove
                // drops its first occurrence, so at most one debuff is cleared per dodge.
                Behiter.battle_Character_Info._StateEntryList.Remove(ToolClass.GetRandomObjectInList(badEntries));
            }
            //动画
            Behiter.battle_Character_Anim.BeGain.TriggerAnimationAndFade();
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Add_ATK, 15, 2);
        }
    }

    //词条表现：起始获得10%暴击率；攻击后对目标附加1层真奢，并降低目标5暴击抵抗（2回合）。
    public class Entry_Enemy_Skill_13 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_13;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.BaoJi, 10, false, true);
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Both entries are added after every attack with no MZ or action-type check: one
            // ZhenShe layer, and Reduce_BaoJiResis at level 5 with 2 as the third argument.
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 1, 0);
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_BaoJiResis, 5, 2);
        }
    }

    //词条表现：起始获得20%暴击率；普通攻击时，攻击两个随机角色，受到真奢的角色被攻击时，每层增加10%伤害；攻击后附加2层真奢
    public class Entry_Enemy_Skill_14 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_14;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.BaoJi, 20, false, true);
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // Common attacks hit up to two random characters from the pool, replacing earlier
                // targets.
                actionData.TargetList = ToolClass.GetRandomObjectInList(actionData.Action_Cha.GetCha_Dead_Alive(true, true), 2);
            }
        }

        /// <summary>
        /// 目标每层真奢在计算暴击率时提升自身5%暴击率
        /// </summary>
        public override void When_Cul_BaoJi(BaoJiRecorder baoJiRecorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            base.When_Cul_BaoJi(baoJiRecorder, Attacker, BeHiter, entryRecord);
            // GetEntryLevel reads the target's current ZhenShe level; 3 layers add 15 to
            // BaoJi_Addition, and 0 layers add nothing.
            var lv = EntryTrriger.GetEntryLevel(BeHiter.battle_Character_Info._StateEntryList, EntryNameEnum.ZhenShe);
            if (lv > 0)
            {
                baoJiRecorder.BaoJi_Addition += lv * 5;
            }
        }

        /// <summary>
        /// 目标受到的伤害会随着真奢层数上升而上升(0.1*层数)
        /// </summary>
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            var lv = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.ZhenShe);
            if (lv > 0)
            {
                // 3 ZhenShe layers push +30 into PercentAddition; this level is read before the
                // after-attack hook adds more layers.
                damage_Recorder.PercentAddition.Add(lv * 10);
            }
        }

        /// <summary>
        /// The two ZhenShe layers added after the attack take effect on later hits, when the crit
        /// and damage hooks above read the level again.
        /// </summary>
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            //攻击后，对目标附加2层真奢
            Behiter.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 2, 0);
        }
    }

    //词条表现：起始获得30%暴击率；普通攻击时攻击所有存活角色，目标生命值高于50%时伤害提升100%；
    //若产生击杀则增加自身50%暴击增伤（可叠加）并获得动效反馈。
    public class Entry_Enemy_Skill_15 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Enemy_Skill_15;

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            User.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.BaoJi, 30, false, true);
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // Common attacks target the whole pool instead of a random subset.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
            }
        }

        /// <summary>
        /// 目标生命值高于50%时，攻击伤害提高100%
        /// </summary>
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // The test is strictly greater than 0.5, so a target at exactly half HP gets no +100
            // entry.
            if (Behiter.battle_Character_Info.GetHP_Percent > 0.5f)
            {
                damage_Recorder.PercentAddition.Add(100);
            }
        }

        /// <summary>
        /// Each kill adds 50 to BaoJi_Damage through ChangeProprtyValue, and nothing here removes
        /// it, so kills stack for the rest of the battle: three kills add 150.
        /// </summary>
        public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenKilled(entryRecord, Attaker, Behiter);
            //增加自身50%暴击增伤（可叠加）

            Attaker.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(CharacterSystem.PropertyTypeEnum.BaoJi_Damage, 50, true, true);

            Attaker.battle_Character_Anim.BeGain.TriggerAnimationAndFade();
            // The gain animation and this floating text on the killer's info UI give feedback for
            // each kill.
            Attaker.Battle_InfoShow_UI.ShowString("爆伤提升");
        }
    }
}
