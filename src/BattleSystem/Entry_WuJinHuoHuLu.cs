/*
 * Raises damage by a level-based percent while the current battle action is FanJi or LianJi.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_WuJinHuoHuLu : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.WuJinHuoHuLu; }
        public override int Base => 6;
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // The null check on BattleManagerCenter's current action keeps a calculation made
            // outside an action from throwing.
            if (FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null)
            {
                if (FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == ActionType.FanJi ||
                    FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == ActionType.LianJi)
                {
                    // Adds Base 6 times Level, so level 3 adds 18. Any other action type adds
                    // nothing.
                    damage_Recorder.PercentAddition.Add(Base * entryRecord.Level);
                }
            }
        }
    }
}
