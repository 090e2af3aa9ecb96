/*
 * At battle start, 3 MeiHuo levels are added to each character in the user's default
 * GetCha_Dead_Alive list.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 战斗开始时对全体敌人施加3层魅惑
    /// </summary>
    public class Entry_Skill_42 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_42; } }
        public override void WhenBattleStart(EntryRecord entryRecord, Battle_Character User)
        {
            base.WhenBattleStart(entryRecord, User);
            var chas = User.GetCha_Dead_Alive();
            // A null list is skipped, and an empty one simply loops zero times.
            if (chas != null)
            {
                foreach (var item in chas)
                {
                    item.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 3);
                }
            }

        }
    }
}
