/*
 * After the holder is hit, a roll puts a level 2 ZhenShe entry on the attacker. The <= 50 check
 * passes on exactly 50 of the 100 values from Range(1, 101).
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 韻 游.黠祈.呋逅
    /// </summary>
    public class Entry_Skill_14 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_14;

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);

            //50%几率进入诊视

            if (UnityEngine.Random.Range(1, 101) <= 50)
            {
                Attaker.battle_Character_Info.AddEntry(EntryNameEnum.ZhenShe, 2, 0);
            }
         
        }

    }
}
