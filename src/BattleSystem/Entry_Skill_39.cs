/*
 * When the owner lands a kill, the killed character's MeiHuo level is copied onto every character
 * in the ISEnemy list, and one extra common attack from the killer is queued. The kill hook reads
 * the level from the victim and spreads it. It then picks whoever holds the highest MeiHuo level
 * afterward and hands BattleManagerCenter a new ActionData to run later, so no damage is dealt
 * here.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 击杀时将目标的魅惑层数施加给全体敌人，并对魅惑层数最高者发动一次普攻
    /// </summary>
    public class Entry_Skill_39 : EntryMotherClass
    {

        public override EntryNameEnum EntryName { get { return EntryNameEnum.Skill_39; } }

        public override void WhenKilled(EntryRecord entryRecord, Battle_Character Attaker, Battle_Character Behiter)
        {
            base.WhenKilled(entryRecord, Attaker, Behiter);
            // The level is read from Behiter before anything changes, so a victim with 4 levels
            // gives each listed character 4 more through AddEntry.
            int MaxLevel = EntryTrriger.GetEntryLevel(Behiter.battle_Character_Info._StateEntryList, EntryNameEnum.MeiHuo);
            List<Battle_Character> chas= Attaker.GetCha_Dead_Alive(ISEnemy: true);
            // Leaving early on an empty list keeps GetMax from running with nothing to choose, and
            // no attack is queued.
            if (chas.Count < 1) return;
            if (MaxLevel > 0)
            {
                foreach (var item in chas)
                {
                    item.battle_Character_Info.AddEntry(EntryNameEnum.MeiHuo, MaxLevel);
                }
            }
           Battle_Character max= chas.GetMax((a) => { return EntryTrriger.GetEntryLevel (a.battle_Character_Info._StateEntryList, EntryNameEnum.MeiHuo); });
            ActionData ActionData = new ActionData();
            ActionData.Action_Cha = Attaker;
            ActionData.ActionType = ActionType.CommonAttack;
            ActionData.TargetList = new List<Battle_Character>() { max };
            ActionData.Damage_Recorder_Base = new Damage_Recorder();
            // BaseAttack is the killer's final ATK at the moment of the kill.
            ActionData.Damage_Recorder_Base.BaseAttack = Attaker.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);
            MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(ActionData);

        }
    }
}
