/*
 * Every time the owner is attacked, the attacker gains one LiuXie level, with no chance roll and
 * no action type check.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 每次受到攻击对攻击者施加1层流血
    /// </summary>
    public class Entry_Skill_59 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_59; } }

        public override void AfterBeAttack(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterBeAttack(entryRecord, Attaker, Behiter, damage_Recorder);
            Attaker.battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 1);
        }
    }
}
