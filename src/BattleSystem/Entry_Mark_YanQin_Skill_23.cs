/*
 * Marker entry used in the hook that runs before counter-attacks. It searches a list fetched from
 * the acting character for someone holding Skill_23, then queues a FanJi action for that character
 * against the same TargetList.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Entry_Mark_YanQin_Skill_23 : EntryMotherClass
    {

        public override EntryNameEnum EntryName => EntryNameEnum.Mark_YanQin_Skill_23;

        public override void WhenCul_Fore_FanJi(ActionData actionData, EntryRecord entryRecord)
        {
            base.WhenCul_Fore_FanJi(actionData, entryRecord);
            var AliveEnmey = actionData.Action_Cha.GetCha_Dead_Alive(false, true, false);
            if (AliveEnmey != null && AliveEnmey.Count > 0)
            {
                Debug.Log("A");
                // Find returns only the first match, so at most one counter action is queued per
                // call, even if several characters hold Skill_23.
                var target = AliveEnmey.Find(a => EntryTrriger.GetEntryLevel(a.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_23) > 0);
                Debug.Log("B");
                if (target!=null)
                {
                    Debug.Log("C");
                    ActionData _Data = new ActionData();
                    _Data.Action_Cha = target;
                    _Data.ActionType = ActionType.FanJi;
                    _Data.TargetList = actionData.TargetList;
                    _Data.Damage_Recorder_Base = new Damage_Recorder();
                    // The queued action's base attack is the responder's own final ATK, read when
                    // it is queued, not the original actor's.
                    _Data.Damage_Recorder_Base.BaseAttack = target.battle_Character_Info
                                                                  .BattleData_Manager
                                                                  .GetFinalValue(PropertyTypeEnum.ATK);
                    //产生反击
                    BattleManagerCenter.Instance.ActionDataList.Add(_Data);
                }

            }


        }
    }
}
