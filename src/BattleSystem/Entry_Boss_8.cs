/*
 * Boss skill modifier: Skill actions strike every candidate with a +200 damage entry, and each
 * target a Skill actually hits gets a MeiHuo entry.
 */
using FrameWorkHelper;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss8
    /// 技能增伤 200%
    /// 作用全体
    /// 技能击中目标时，对目标额外增加魅惑3
    /// </summary>
    public class Entry_Boss_8 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_8; }
        }

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // The whole candidate list is used, with no random selection.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true);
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
            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {
                // MeiHuo is added with 3 and 0; targets that were missed are skipped.
                if (damage_Recorder.MZ)
                {
                    Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 3, 0);
                }
            }
        }
    }
}
