/*
 * Every attack, of any action type, has an 80% chance to add one LiuXie level to the hit target,
 * rolled separately for each target.
 */
using System;
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 80%机率1次流血
    /// </summary>
    public class Entry_Skill_47 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_47; } }
        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Range(1,101) gives 1 to 100, and 80 of those values pass.
            if (UnityEngine.Random.Range(1, 101) <= 80)
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 1);
            }
        }
    }
}
