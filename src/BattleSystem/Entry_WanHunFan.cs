/*
 * Raises the battle's BattleYuLiDropAddition when the battle starts.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_WanHunFan : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.WanHunFan; }
        public override int Base => 10;
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // Adds to the shared BattleManagerCenter value rather than setting it, so each holder
            // contributes its own 10*Level.
            FrameWorkHelper.MonoSingleton<BattleManagerCenter>.Instance.BattleYuLiDropAddition += entryRecord.Level * Base;
        }
    }
}
