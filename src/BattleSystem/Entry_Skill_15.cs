/*
 * Every time the holder is hit, the attacker gets a Reduce_ATK entry of 15 with 2 as the third
 * argument. There is no roll and no check on the hit.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 韻 鼾.滦毪.楮窼
    /// </summary>
    public class Entry_Skill_15 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_15;

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
           

            Attaker.battle_Character_Info.AddEntry(EntryNameEnum.Reduce_ATK, 15, 2);

        }

    }
}
