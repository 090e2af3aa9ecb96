/*
 * A skill becomes a Gain action on the ISEnemy false list, and when that gain reaches each ally it
 * strips one randomly chosen bad entry.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameWorkHelper;
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 技能作用于全体友方，随机移除1个负面词条
    /// </summary>
    public class Entry_Skill_40 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_40; } }
        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(ISEnemy: false);
                // ActionType becomes Gain so the gain hooks run instead of damage, while AnimType
                // keeps Skill; WhenGain checks AnimType to tell this gain apart from others.
                actionData.ActionType = ActionType.Gain;
                actionData.AnimType = ActionType.Skill;
            }
        }
        public override void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {
            base.WhenGain(entryRecord, Gainer, Be_Gainer);
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.Skill))
            {
                List<EntryRecord> badEntrys = EntryTrriger.FindAllGoodOrBad(Be_Gainer.battle_Character_Info._StateEntryList, EntryGoodBad.Bad);
                // An ally with no bad entries is left untouched, and its UI is not refreshed.
                if (badEntrys.Count > 0)
                {
                    Be_Gainer.battle_Character_Info._StateEntryList.Remove(badEntrys.GetRandomObjectInList());
                    // The entry list was changed directly, so the display is refreshed by hand.
                    Be_Gainer.Battle_InfoShow_UI.RefreshEntry();
                }
            }
        }

    }
}
