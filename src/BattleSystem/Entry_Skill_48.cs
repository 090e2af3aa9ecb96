/*
 * The owner loses 50 maximum SP at battle start, and the first round that begins with the owner
 * below half HP grants the Mark_YanQin_Skill_48 entry.
 */
using FrameWorkHelper;
using System.Numerics;
using UnityEngine;
using static SyviTec.BattleSystem.ActionType;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 战斗开始时SP上限减少50
    /// 回合开始时血量首次低于50%，获得持续5回合的标记词条
    /// </summary>
    public class Entry_Skill_48 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_48; } }
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            // This is subtracted once, at each battle start.
            User.battle_Character_Info.MaxSP -= 50;
        }
        public override void WhenRoundStart(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundStart(entryRecord, battle_Character);
            // The mark stored under EntryName acts as a once-only flag: after it is added, this
            // condition fails even if HP drops again.
            if (battle_Character.battle_Character_Info.GetMarkCount(EntryName) < 1 && battle_Character.battle_Character_Info.GetHP_Percent < 0.5f)
            {
                battle_Character.battle_Character_Info.AddMark(EntryName, 1);
                // The entry is added at level 1, with 5 passed as the third AddEntry argument.
                battle_Character.battle_Character_Info.AddEntry(EntryNameEnum.Mark_YanQin_Skill_48, 1, 5);
            }
        }

    }
}
