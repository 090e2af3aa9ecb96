/*
 * Every CommonAttack, LianJi or FanJi hit gets -75 in its damage percent additions; Skill actions
 * are left unchanged.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_77 舞魂入殇
    /// </summary>
    public class Entry_Skill_77 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_77; } }

        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            if (EntryTrriger.CheckCurActionType(ActionType.CommonAttack) || EntryTrriger.CheckCurActionType(ActionType.LianJi) || EntryTrriger.CheckCurActionType(ActionType.FanJi))
            {
                // Skill_76 checks for Skill_77 before rolling its repeated Skill actions.
                damage_Recorder.PercentAddition.Add(-75);
            }
        }
    }
}
