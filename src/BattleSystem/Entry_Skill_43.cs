/*
 * A skill hits the whole default list with -50 added to its percent bonus but adds 20% of the
 * user's final HP to base attack. Each hit also heals the user by 1% of final HP per level of bad
 * entries on that target. All of this runs in the first damage-calculation hook, so each target
 * hit gives its own heal.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using System.Numerics;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技能攻击全体敌人，伤害减少50%，并附加自身生命值20%的伤害
    /// 按目标负面词条总层数回复自身相应百分比的生命值
    /// </summary>
    public class Entry_Skill_43 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_43; } }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive();
            }
        }


        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(-50);
                // BigInteger division truncates: 5000 HP adds 1000, and 4999 adds 999.
                BigInteger xx = (Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * 20 / 100);

                damage_Recorder.BaseAttack += xx;
                List<EntryRecord> badEntrys = EntryTrriger.FindAllGoodOrBad(Behiter.battle_Character_Info._StateEntryList, EntryGoodBad.Bad);
                if (badEntrys.Count > 0)
                {
                    // The levels of all bad entries are summed rather than counted, so entries of
                    // levels 3 and 2 give 5.
                    int entryc = 0;
                    foreach (var item in badEntrys)
                    {
                        entryc += item.Level;
                    }
                    if (entryc > 0)
                    {
                        // With 5000 final HP and a sum of 5, the heal is 5000*5/100 = 250.
                        BigInteger heal = Attacker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.HP) * entryc / 100;
                        Attacker.battle_Character_Info.RecoveryHP(heal);
                    }
                }
            }
        }


    }
}
