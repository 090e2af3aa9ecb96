/*
 * At battle start, every character in the holder's GetCha_Dead_Alive(false, true, false) list gets
 * a Mark_YanQin_Skill_72 entry at level 1, with 0 as the third argument.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_72 
    /// </summary>
    public class Entry_Skill_72 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_72; } }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var targetList = User.GetCha_Dead_Alive(false, true, false);
            if (targetList != null)
            {
                foreach (var item in targetList)
                {
                    // Unlike Skill_67 and Skill_75, the holder itself is not skipped.
                    item.battle_Character_Info.AddEntry(EntryNameEnum.Mark_YanQin_Skill_72, 1, 0);
                }
            }
        }
    }
}
