/*
 * Raises the holder's damage by a level-based percent while the battle's current action is FanJi.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_LiangShanQunXiong : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.LiangShanQunXiong; }
        public override int Base => 20;
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.WhenAttack_Cul_1(entryRecord, Attacker, Behiter, damage_Recorder);
            // The action is read from the BattleManagerCenter singleton. The null check keeps a
            // calculation made outside any action from throwing.
            if (FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction != null &&
               FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.ActionType == ActionType.FanJi)
            {
                // Adds Base 20 times Level, so level 2 adds 40.
                damage_Recorder.PercentAddition.Add(Base * entryRecord.Level);
            }
        }
    }
}
