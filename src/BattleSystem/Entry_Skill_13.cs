/*
 * Makes the holder's Skill action heal only the holder. The target list becomes the holder alone,
 * BaseAttack is set to 15% of its final HP value, and the action type becomes Recovery while
 * AnimType stays Skill. The recovery bonus is 30 for each character in Doctor's
 * GetCha_Dead_Alive(true, false, false) list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 陣 幻花沐血
    /// </summary>
    public class Entry_Skill_13 : EntryMotherClass
    {
        
        public override EntryNameEnum EntryName => EntryNameEnum.Skill_13;

        public override void WhenCulTarget(EntryRecord entryRecord, ActionData actionData)
        {
            base.WhenCulTarget(entryRecord, actionData);

            if (EntryTrriger.CheckCurActionType(ActionType.Skill, actionData))
            {
                actionData.TargetList = new List<Battle_Character>() { actionData.Action_Cha };

                // Example: a final HP of 4000 gives 4000*15/100 = 600 as the heal's base value.
                var _BigInteger = actionData.Action_Cha.battle_Character_Info.BattleData_Manager.GetFinalValue((CharacterSystem.PropertyTypeEnum.HP))*15/100;

                actionData.Damage_Recorder_Base.BaseAttack = _BigInteger;

                actionData.ActionType = ActionType.Recovery;
                actionData.AnimType = ActionType.Skill;

            }
        }

        public override void WhenRecovery(EntryRecord entryRecord, Battle_Character Doctor, Battle_Character sickMan, Recovery_Recorder recovery_Recorder)
        {
            base.WhenRecovery(entryRecord, Doctor, sickMan, recovery_Recorder);

           var _list =  Doctor.GetCha_Dead_Alive(true, false, false);

            // Two characters in that list add 60. An empty or null list adds nothing.
            if (_list != null&& _list.Count >0)
            {
                recovery_Recorder.PercentAddition.Add(_list.Count * 30);
            }
            

        }
    }
}
