/*
 * When the holder is killed, every character in the list from the victim's GetCha_Dead_Alive()
 * gets Mark_YanQin_Skill_72_1 at level 1, with a third argument of 3. That entry's stat changes
 * live in Entry_Mark_YanQin_Skill_72_1.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Mark_YanQin_Skill_72 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Mark_YanQin_Skill_72;

        public override void WhenBeKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenBeKilled(entryRecord, Attaker, Behiter);
            List <Battle_Character> _List = Behiter.GetCha_Dead_Alive();
            foreach (var item in _List)
            {
                // Each character in the list gets the entry, including any that already hold it.
                item.battle_Character_Info.AddEntry(EntryNameEnum.Mark_YanQin_Skill_72_1, 1, 3);
            }
        }





    }
}
