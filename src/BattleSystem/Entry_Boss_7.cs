/*
 * Boss skill modifier: Skill actions hit two random targets with a +200 damage entry, and each
 * landed Skill hit heals the attacker.
 */
using System.Collections.Generic;
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss7
    /// 技能增伤 200%
    /// 技能作用于 随机2个目标
    /// 技能击中目标时，对自己增加伤害吸血
    /// </summary>
    public class Entry_Boss_7 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_7; }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                List<Battle_Character> TargetInit2 = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
                // Two random picks are made from GetCha_Dead_Alive(true, true).
                actionData.TargetList = TargetInit2.GetRandomObjectInList(2);
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                damage_Recorder.PercentAddition.Add(200);
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            if (damage_Recorder.MZ)
            {
                if (EntryTrriger.CheckCurActionType(ActionType.Skill))
                {
                    // The heal equals the full FinalDamage of that hit: dealing 800 damage heals
                    // 800. Misses heal nothing.
                    Attaker.battle_Character_Info.RecoveryHP(damage_Recorder.FinalDamage);
                }
            }
        }
    }
}
