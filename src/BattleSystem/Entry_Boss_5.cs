/*
 * Boss skill modifier: Skill actions hit one random target with a +700 damage entry, and each kill
 * by the holder raises its ATK by half of its final ATK.
 */
using System.Collections.Generic;
using System.Numerics;
using FrameWorkHelper;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss5
    /// 技能作用目标 改为 1随机
    /// 技能增伤 7倍
    /// 击杀目标后，增加自身50%攻击力【被动增加，可叠加无上限】
    /// </summary>
     
    public class Entry_Boss_5 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_5; }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                List<Battle_Character> TargetInit1 = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                // GetRandomObjectInList(1) still returns a list, so the target list has the same
                // shape as it does for multi-target skills.
                actionData.TargetList = TargetInit1.GetRandomObjectInList(1);
            }
        }


        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                // A single +700 entry, collected like the smaller boss bonuses.
                damage_Recorder.PercentAddition.Add(700);
            }
        }

        public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenKilled(entryRecord, Attaker, Behiter);
            // Taken from final ATK before the change: a final ATK of 1000 adds 500, applied as an
            // absolute amount (flag false). There is no action-type check, so kills by any action
            // count, and the popup is shown before the stat changes.
            BigInteger value = Attaker.battle_Character_Info.BattleData_Manager.GetFinalValue
                (PropertyTypeEnum.ATK) * 50 / 100;
            Attaker.Battle_InfoShow_UI.ShowString("攻击提升", 0, ShowStringType.normal);
            Attaker.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.ATK, (double)value, false);
        }
    }
}
