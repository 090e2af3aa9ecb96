/*
 * Chooses a character's action for its turn and hands checking, execution and animation to the
 * IAction class named after ActionType. The constructor picks Skill or CommonAttack from SP and
 * stores final ATK as the base damage. It then lets target hooks fill TargetList, and if they add
 * no one it takes the first candidate the actor reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class ActionData
    {
        public ActionType ActionType;
        public Battle_Character Action_Cha;
        public List<Battle_Character> TargetList;
        public Damage_Recorder Damage_Recorder_Base;
        public ActionType AnimType;
        /// <summary>
        /// Leaves TargetList and Damage_Recorder_Base null for the caller to assign.
        /// </summary>
        public ActionData()
        {
        }
        public ActionData(Battle_Character battle_Character)
        {
            TargetList = new List<Battle_Character>();
            Damage_Recorder_Base = new Damage_Recorder();
            Action_Cha = battle_Character;
            // Skill when SP is within one of MaxSP, or when SP is at least 100 and CheckSkill
            // allows; with MaxSP 200, SP 199 always casts and SP 150 casts unless CheckSkill
            // refuses.
            if (battle_Character.battle_Character_Info.SP>=battle_Character.battle_Character_Info.MaxSP-1||
                (battle_Character.battle_Character_Info.SP >= 100&&CheckSkill(battle_Character)))
            {
                ActionType = ActionType.Skill;
                Action_Cha.battle_Character_Info.Sp_Change(100, false);
            }
            else
            {
                ActionType = ActionType.CommonAttack;
            }
            Damage_Recorder_Base.BaseAttack = battle_Character.battle_Character_Info.BattleData_Manager.GetFinalValue(PropertyTypeEnum.ATK);
            EntryTrriger.TrrigerWhenCulTarget(this);
            if (ActionType==ActionType.CommonAttack
                ||ActionType==ActionType.Skill)
            {
                if (TargetList.Count<1)
                {
                  // Fallback runs only if the target hook added nobody.
                  List<Battle_Character> targetlist= Action_Cha.GetCha_Dead_Alive(true, true, true);
                    if (targetlist.Count>0)
                    {
                        TargetList.Add(targetlist[0]);
                    }
                }
            }
              
        }
        public bool CheckCanTrriger()
        {
            return GetReflectionClass().CanTrrigerOrNor(this);
        }
        public void Excute()
        {
            GetReflectionClass().Excute(this);
        }
        public void ExcuteActionAnimation()
        {
            GetReflectionClass().ExcuteActionAnimation(this);
        }
        public IAction GetReflectionClass()
        {
           // ActionType.LianJi resolves to Action_LianJi, so every enum member used needs a class
           // of that name.
           return ReflectionClasstFactory.CreatReflectionClassObject<IAction>($"SyviTec.BattleSystem.Action_{ActionType}", true) ;
        }
        /// <summary>
        /// False only for an enemy actor in a JingJi battle.
        /// </summary>
        public bool CheckSkill(Battle_Character Actionker)
        {
            if (Actionker.Cur_BattleType == Character_BattleType.Enemy && MonoSingleton<BattleManagerCenter>.Instance._battleTargetType == BattleTargetType.JingJi)
            {
                return false;
            }
            return true;
        }
    }
}
