/*
 * Turns the holder's Skill action into a Gain action aimed at two characters from
 * GetCha_Dead_Alive(false, true, false). When the gain resolves, each of them receives an Add_DEF
 * entry of 30 with 3 as the third argument.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 勥.影踪.潜影
    /// </summary>
    public class Entry_Skill_10 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_10;
        

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);
            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                // The list is sorted by current HP from the lowest, and the first two become targets.
                var _list = actionData.Action_Cha.GetCha_Dead_Alive(false,true,false);


                //重新排序

                FrameWorkHelper.ArrayHelper.OrderByMax(_list, a=> a.battle_Character_Info.Cur_HP);

                // GetCountByOrder takes from the already sorted list, so the OrderByMax call must
                // come first.
                actionData.TargetList = FrameWorkHelper.ToolClass.GetCountByOrder(_list, 2);

                // ActionType switches to Gain while AnimType stays Skill. WhenGain therefore
                // checks the anim type through CheckCurActionType_Anim, because the action type no
                // longer reads Skill.
                actionData.ActionType = ActionType.Gain;
                actionData.AnimType = ActionType.Skill;
            }
        }

        public override void WhenGain(EntryRecord entryRecord, Battle_Character Gainer, Battle_Character Be_Gainer)
        {
            base.WhenGain(entryRecord, Gainer, Be_Gainer);
            if (EntryTrriger.CheckCurActionType_Anim(ActionType.Skill))
            {
                Be_Gainer.battle_Character_Info.AddEntry(EntryNameEnum.Add_DEF, 30, 3);
            }

        }
    }
}
