/*
 * Each common attack runs extra times, once more or twice more with Skill_1035, and every common
 * attack hit deals 30% less.
 */
using System.Numerics;
using FrameWorkHelper;
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 普攻追加一次（奠基时再追加一次），普攻伤害减少30%
    /// </summary>
    public class Entry_Skill_53 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_53; } }



        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack, actionData))
            {
                // actionData is queued again on BattleManagerCenter's ActionDataList.
                MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(actionData);
                // Skill_1035 on the acting character queues the same actionData a second time.
                if (EntryTrriger.GetEntryLevel(actionData.Action_Cha.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1035) > 0)
                {
                    MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(actionData);
                }
            }
        }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack))
            {
                // The reduction applies to the original attack and to each repeat alike.
                damage_Recorder.PercentAddition.Add(-30);
            }

        }
    }
}
