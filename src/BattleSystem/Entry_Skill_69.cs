/*
 * Applies every entry listed in EntryTrriger.entryNameEnums to characters through the private
 * Trriger helper. After each hit the target gets them at level 1, or 2 if the attacker holds
 * Skill_1045. When WhenKilled fires, every character in the attacker's GetCha_Dead_Alive(true,
 * true, false) list gets them at double that level.
 */
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_69 冰冻
    /// </summary>
    public class Entry_Skill_69 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_69; } }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            var level1 = 1;
            if (EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1045) > 0)
            {
                level1 = 2;
            }
            Trriger(Behiter, level1);
        }

        public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenKilled(entryRecord, Attaker, Behiter);
            var targetList = Attaker.GetCha_Dead_Alive(true, true, false);
            var level1 = 1;
            if (EntryTrriger.GetEntryLevel(Attaker.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1045) > 0)
            {
                level1 = 2;
            }
            if (targetList != null && targetList.Count > 0)
            {
                foreach (var b in targetList)
                {
                    // Worked levels: 2 without Skill_1045 and 4 with it.
                    Trriger(b, 2 * level1);
                }
            }
        }

        private void Trriger(Battle_Character Behiter, int Level)
        {
            // The entry list comes from EntryTrriger, not from this class; a null or empty list
            // makes Trriger do nothing. Each entry is added with 1 as the third argument.
            var elist = EntryTrriger.entryNameEnums;
            if (elist != null && elist.Count > 0)
            {
                foreach (var item in elist)
                {
                    Behiter.battle_Character_Info.AddEntry(item, Level, 1);
                }
            }
        }
    }
}
