/*
 * Makes the holder's Skill action target the whole GetCha_Dead_Alive(true, true, false) list.
 * After each Skill hit, each struck target has a 50 in 100 chance of gaining a level 2 QieNuo
 * entry.
 */
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 憝 啾啉.蘧祇 下一回合敌方全体将有50%几率进入退避状态
    /// </summary>
    public class Entry_Skill_19 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_19;

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {               
                // The returned list is used directly as TargetList, not copied.
                actionData.TargetList = actionData.Action_Cha.GetCha_Dead_Alive(true, true, false);                
            }
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill))
            {

                // Each target rolls on its own, so with four targets anywhere from none to all
                // four may gain the entry.
                if (UnityEngine.Random.Range(1, 101) <= 50)
                {
                    //给与50%几率增加退避
                    Behiter.battle_Character_Info.AddEntry(EntryNameEnum.QieNuo, 2, 0);
                }
            }
        }
    }
}
