/*
 * Raises attack damage by this entry's level for each character in the attacker's
 * GetCha_Dead_Alive(true, true, false) list.
 */
using System.Collections.Generic;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_WanRenDi : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get => EntryNameEnum.WanRenDi; }
        public override void WhenAttack_Cul_1(EntryRecord entryRecord, Battle_Character Attacker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            List<Battle_Character> targets = Attacker.GetCha_Dead_Alive(true, true, false);
            if (targets != null && targets.Count > 0)
            {
                // Level 3 with four listed characters gives 12 percent. A null or empty list adds
                // nothing.
                int percent = entryRecord.Level * targets.Count;
                damage_Recorder.PercentAddition.Add(percent);
            }
        }
    }
}
