/*
 * At each round end, 2 LiuXie levels go to the character in the default list with the lowest
 * Cur_HP, or to every listed character when the owner holds Skill_1037.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using System.Numerics;
using FrameWorkHelper.PublicPackHelper;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 每回合结束对当前血量最低的敌人施加2层流血
    /// 奠基时改为对全体敌人施加
    /// </summary>
    public class Entry_Skill_57 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_57; } }
        public override void WhenRoundEnd(EntryRecord entryRecord, Battle_Character battle_Character)
        {
            base.WhenRoundEnd(entryRecord, battle_Character);
            List<Battle_Character> cxd = battle_Character.GetCha_Dead_Alive();
            // Null and empty lists are skipped, which also keeps GetMin from running with nothing
            // to pick.
            if (cxd != null && cxd.Count>0)
            {
                if (EntryTrriger.GetEntryLevel(battle_Character.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_1037) > 0)
                {
                    for (int i = 0; i < cxd.Count; i++)
                    {
                        cxd[i].battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 2);
                    }
                }
                else
                {
                    // On ties, the level goes to whichever character GetMin returns.
                    cxd.GetMin((a) => { return a.battle_Character_Info.Cur_HP; }).battle_Character_Info.AddEntry(EntryNameEnum.LiuXie, 2);
                }

            }
        }
    }
}
