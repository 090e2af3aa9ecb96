/*
 * When the mark's holder dodges an attack, this hook searches the list from
 * Behiter.GetCha_Dead_Alive() for a character holding Skill_67. If it finds one, it queues a
 * single counterattack by that character against the attacker. The counter is appended to
 * BattleManagerCenter's ActionDataList rather than resolved here, so it runs whenever the battle
 * manager reaches it in that list.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public partial class Entry_Mark_YanQin_Skill_67 : EntryMotherClass
    {
        public override EntryNameEnum EntryName => EntryNameEnum.Mark_YanQin_Skill_67;

        public override void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenBehitShanBi(entryRecord, damage_Recorder, Attacker, Behiter);
            List<Battle_Character> _List = Behiter.GetCha_Dead_Alive();
            if(_List != null && _List.Count > 0)
            {
                // Find returns the first match in list order, so at most one Skill_67 holder
                // counters per dodge. It yields null when nobody qualifies.
                Battle_Character _Finder = _List.Find(a => EntryTrriger.GetEntryLevel(a.battle_Character_Info._StateEntryList, EntryNameEnum.Skill_67) > 0);
                if(_Finder != null)
                {
                    //反击一次
                    ActionData _action = new ActionData
                    {
                        Action_Cha = _Finder,
                        ActionType = ActionType.FanJi,
                        TargetList = new List<Battle_Character>
                        {
                            Attacker
                        },
                    };
                    _action.Damage_Recorder_Base = new Damage_Recorder();
                    // BaseAttack is read from the finder's final ATK when the action is queued,
                    // not when it later runs.
                    _action.Damage_Recorder_Base.BaseAttack = _Finder.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);


                    // Appending places the counter behind every action already in the list.
                    BattleManagerCenter.Instance.ActionDataList.Add(_action);
                }
            }
        }


    }
}
