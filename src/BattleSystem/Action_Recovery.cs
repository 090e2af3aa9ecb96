/*
 * Heals each listed target, using the actor's base attack as the healing base. Recovery hooks run
 * on a per-target recorder, CulFinal derives the amount and RecoveryHP applies it. SP is granted
 * only when AnimType is CommonAttack.
 */
using FrameWorkHelper;
using System;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Action_Recovery : IAction
    {
        public bool CanTrrigerOrNor(ActionData actionData)
        {
            if (actionData.Action_Cha.Cur_State != StateType.Alive)
            {
                return false;
            }
            // Dead targets are not removed, so RecoveryHP is still called on them.
            if (actionData.TargetList.Count > 0)
            {
                return true;
            }
            return false;
        }

        public void Excute(ActionData actionData)
        {
            MonoSingleton<SoundPlayerManager>.Instance.PlayBattlefx("治疗");

            if (actionData.AnimType == ActionType.CommonAttack)
            {
                actionData.Action_Cha.battle_Character_Info.Sp_Change(15, true);
            }
            foreach (Battle_Character item in actionData.TargetList)
            {
                Recovery_Recorder recovery_Recorder=new Recovery_Recorder();
                // Taken from BaseAttack stored on the action, not read from the actor's current
                // ATK.
                recovery_Recorder.Base_Value = actionData.Damage_Recorder_Base.BaseAttack;
                EntryTrriger.TrrigerWhenRecovery(actionData.Action_Cha, item, recovery_Recorder);
                item.battle_Character_Anim.BeRecovery.TriggerAnimationAndFade();
                // Hooks run before CulFinal so their changes are included in Final_Value.
                recovery_Recorder.CulFinal();

                item.battle_Character_Info.RecoveryHP(recovery_Recorder.Final_Value);
            }
          
            MonoSingleton<BattleManagerCenter>.Instance.EndAttacking(0.7f);
        }

        public void ExcuteActionAnimation(ActionData actionData)
        {
            if (actionData.AnimType == ActionType.Skill)
            {
                actionData.Action_Cha.battle_Character_Anim.SkillAnim();

            }
            else
            {
                actionData.Action_Cha.battle_Character_Anim.AttackAnim();

            }
        }
    }
}
