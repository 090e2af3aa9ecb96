/*
 * At battle start, every other character in the holder's GetCha_Dead_Alive(false, true, false)
 * list gets a Mark_YanQin_Skill_75 entry at level 1, with 0 as the third argument.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_75
    /// </summary>
    public class Entry_Skill_75 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_75; } }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var targetList = User.GetCha_Dead_Alive(false, true, false);
            if (targetList != null)
            {
                foreach (var item in targetList)
                {
                    // The holder is excluded, as in Skill_67.
                    if (item != User)
                    {
                        item.battle_Character_Info.AddEntry(EntryNameEnum.Mark_YanQin_Skill_75, 1, 0);
                    }
                }
            }
        }
    }
}
