/*
 * When the holder evades a hit (WhenBehitShanBi), it shows a text popup, raises its own MingZhong
 * by 5 and queues a FanJi action back at the attacker. The queued ActionData gets a fresh
 * Damage_Recorder whose BaseAttack is the holder's final ATK at the moment of the evade.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Skill_62 被动反击
    /// </summary>
    public class Entry_Skill_62 : EntryMotherClass
    {
        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_62; } }

        public override void WhenBehitShanBi(EntryRecord entryRecord, Damage_Recorder damage_Recorder, Battle_Character Attacker, Battle_Character Behiter)
        {
            base.WhenBehitShanBi(entryRecord, damage_Recorder, Attacker, Behiter);
            Behiter.Battle_InfoShow_UI.ShowString("命中提升", 0, ShowStringType.normal);
            Behiter.battle_Character_Info.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, 5, true, true);

            var actionData = new ActionData();
            actionData.Action_Cha = Behiter;
            actionData.ActionType = ActionType.FanJi;
            actionData.TargetList = new List<Battle_Character>() { Attacker };
            actionData.Damage_Recorder_Base = new Damage_Recorder();
            actionData.Damage_Recorder_Base.BaseAttack = Behiter.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);
            // The counter is only appended to the shared ActionDataList; nothing in this method
            // runs it.
            MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(actionData);
        }
    }
}
