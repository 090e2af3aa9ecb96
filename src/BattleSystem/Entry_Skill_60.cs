/*
 * Heals the hit character from a FanShang value: half of the recorded FanShangValue, raised by 10%
 * per level of the attacker's LiuXie entry, with a floor of 1, then passed to the BeHiter's
 * RecoveryHP.
 */
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_60 倾国倾城
    /// </summary>
    public class Entry_Skill_60 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_60; } }

        public override void WhenCul_FanShang_2(FanShang_Recorder fanShang_Recorder, Battle_Character Attacker, Battle_Character BeHiter, EntryRecord entryRecord)
        {
            var value = fanShang_Recorder.FanShangValue / 2;
            var level = EntryTrriger.GetEntryLevel(Attacker.battle_Character_Info._StateEntryList, EntryNameEnum.LiuXie);
            if (level > 0)
            {
                // Multiplying before dividing keeps precision: value 40 with LiuXie level 3 gives
                // 40 * 130 / 100 = 52.
                value = value * (100 + level * 10) / 100;
            }
            if (value < 1)
            {
                value = 1;
            }
            BeHiter.battle_Character_Info.RecoveryHP(value);
        }
    }
}
