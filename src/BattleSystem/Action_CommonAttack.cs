/*
 * Handles a normal attack. It checks that the actor is alive and still has a living target, then
 * grants SP and may queue a follow-up LianJi action. Each target then goes through the shared
 * damage pipeline before the attack phase ends.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Action_CommonAttack : IAction
    {
        public bool CanTrrigerOrNor(ActionData actionData)
        {
            if (actionData.Action_Cha.Cur_State!=StateType.Alive)
            {
                return false;
            }
            // Mutates the shared list: dead targets are dropped here, so Excute only hits the ones
            // left.
            actionData.TargetList.RemoveAll(a => a.Cur_State == StateType.Dead);
            if (actionData.TargetList.Count>0)
            {
                return true;
            }
            return false;
        }

        public void Excute(ActionData actionData)
        {
            MonoSingleton<SoundPlayerManager>.Instance.PlayBattlefx("攻击");

            actionData.Action_Cha.battle_Character_Info.Sp_Change(15, true);

            LianJi_Recorder lianJi_Recorder=new LianJi_Recorder(actionData.Action_Cha);
            if (lianJi_Recorder.LianJI)
            {
                ActionData actionData1=new ActionData();
                // A fresh list lets later pruning of either action leave the other's targets
                // alone; the follow-up gets its own recorder carrying only the base attack.
                actionData1.TargetList = new List<Battle_Character>(actionData.TargetList.ToArray());
                actionData1.Action_Cha = actionData.Action_Cha;
                actionData1.ActionType = ActionType.LianJi;
                actionData1.Damage_Recorder_Base = new Damage_Recorder();
                actionData1.Damage_Recorder_Base.BaseAttack = actionData.Damage_Recorder_Base.BaseAttack;
                MonoSingleton<BattleManagerCenter>.Instance.ActionDataList.Add(actionData1);
            }
            foreach (Battle_Character item in actionData.TargetList)
            {
                // Each target starts from a recorder built from the base one. CulMZ_And_BZ runs
                // before the hooks and CulFinalDamage after them, so the hooks act on its results
                // and their changes reach the final damage.
                Damage_Recorder damage_Recorder = new Damage_Recorder(actionData.Damage_Recorder_Base);
                damage_Recorder.CulMZ_And_BZ(actionData.Action_Cha, item);
                EntryTrriger.Trriger_WhenAttack_Cul_1(actionData.Action_Cha, item, damage_Recorder);
                EntryTrriger.Trriger_WhenBe_Attack_Cul_1(actionData.Action_Cha, item, damage_Recorder);
                damage_Recorder.CulFinalDamage(actionData.Action_Cha, item);
                item.battle_Character_Anim.Behit_1.TriggerAnimationAndFade();
                item.BeAttack(actionData.Action_Cha,damage_Recorder);
            }
            MonoSingleton<BattleManagerCenter>.Instance.EndAttacking(0.7f);
        }

        public void ExcuteActionAnimation(ActionData actionData)
        {
            actionData.Action_Cha.battle_Character_Anim.AttackAnim();


        }
    }
}
