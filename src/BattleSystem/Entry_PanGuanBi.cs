/*
 * At each round start, may give its holder one extra action.
 */
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_PanGuanBi : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.PanGuanBi; }
        public override int Base => 3;
        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // Range(1, 101) with <= makes the chance exactly 3*Level percent, so level 4 gives 12.
            if(UnityEngine.Random.Range(1,101)<=Base*entryRecord.Level)
            {
                battle_Character.Battle_InfoShow_UI.ShowString("行动+1",0, ShowStringType.White);
                // ActionCount is raised after the floating text is shown.
                battle_Character.ActionCount ++;
            }
        }
    }
}
