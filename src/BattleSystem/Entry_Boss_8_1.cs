/*
 * Mark for the holder's attacks: acquiring it adds 30 MingZhong and 50 LianJi, every landed hit
 * applies MeiHuo with 1, and during LianJi handling it may queue one more LianJi action in the
 * battle manager's ActionDataList.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Boss8-1	魅惑女郎
    /// 增加30%命中，增加50%连击概率
    /// 每次命中都会造成魅惑1
    /// 连击时有75%的概率追加一次连击
    /// </summary>
    public class Entry_Boss_8_1 : EntryMotherClass
    {
        public override EntryNameEnum EntryName
        {
            get { return EntryNameEnum.Boss_8_1; }
        }

        public override void WhenAddEntry(EntryRecord entryRecord, Battle_Character_Info characterInfo)
        {
            base.WhenAddEntry(entryRecord, characterInfo);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.MingZhong, 30, true);
            characterInfo.BattleData_Manager.ChangeProprtyValue(PropertyTypeEnum.LianJi, 50, true);
        }

        public override void AfterAttakEnemy(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter, Damage_Recorder damage_Recorder)
        {
            base.AfterAttakEnemy(entryRecord, Attaker, Behiter, damage_Recorder);
            // Any action type counts here, not only Skills.
            if (damage_Recorder.MZ)
            {
                Behiter.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, 1, 0);
            }
        }

        public override void WhenCul_Fore_LianJi(ActionData actionData, EntryRecord entryRecord)
        {
            base.WhenCul_Fore_LianJi(actionData, entryRecord);
            // Random.Range with int arguments excludes its maximum, so the roll is 1 to 100, and a
            // follow-up is queued for rolls 1 through 74.
            if (actionData.ActionType == ActionType.LianJi && Random.Range(1, 100 + 1) < 75)
            {
                ActionData actionData1 = new ActionData();
                // The targets are copied into a new List, so later changes to the original
                // action's list do not reach the queued action.
                actionData1.TargetList = new List<Battle_Character>(actionData.TargetList.ToArray());
                actionData1.Action_Cha = actionData.Action_Cha;
                actionData1.ActionType = ActionType.LianJi;
                // A fresh Damage_Recorder carries over only BaseAttack; its other fields keep
                // whatever the constructor gives them.
                actionData1.Damage_Recorder_Base = new Damage_Recorder();
                actionData1.Damage_Recorder_Base.BaseAttack = actionData.Damage_Recorder_Base.BaseAttack;
                // The queued action is itself of type LianJi, so if it passes through this hook it
                // can roll for yet another follow-up.
                BattleManagerCenter.Instance.ActionDataList.Add(actionData1);
            }
        }
    }
}
