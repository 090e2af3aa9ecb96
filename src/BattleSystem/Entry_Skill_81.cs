/*
 * At battle start, every character in the holder's GetCha_Dead_Alive(false, true, false) list, the
 * holder included, gets Add_MingZhong at level 30 with 3 as the third argument.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_81 聚焦 命中提升
    /// </summary>
    public class Entry_Skill_81 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_81; } }

        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var targetList = User.GetCha_Dead_Alive(false, true, false);
            if (targetList != null)
            {
                foreach (var item in targetList)
                {
                    // There is no self-exclusion check, unlike Skill_75.
                    item.battle_Character_Info.AddEntry(EntryNameEnum.Add_MingZhong, 30, 3);
                }
            }
        }
    }
}
