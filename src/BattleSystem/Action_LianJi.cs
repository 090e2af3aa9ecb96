/*
 * Runs a combo follow-up, such as the one a normal attack queues. It checks for a living actor,
 * prunes dead targets and grants a small SP amount. It then fires the combo hook once and runs
 * each target through the damage pipeline.
 */
using FrameWorkHelper;
using System;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Action_LianJi : IAction
    {
        public bool CanTrrigerOrNor(ActionData actionData)
        {
            if (actionData.Action_Cha.Cur_State != StateType.Alive)
            {
                return false;
            }
            // Targets may have died since the action was queued; pruning them here lets the check
            // fail when none remain.
            actionData.TargetList.RemoveAll(a => a.Cur_State == StateType.Dead);
            if (actionData.TargetList.Count > 0)
            {
                return true;
            }
            return false;
        }

        public void Excute(ActionData actionData)
        {
            MonoSingleton<SoundPlayerManager>.Instance.PlayBattlefx("攻击");

            actionData.Action_Cha.battle_Character_Info.Sp_Change(5, true);

            // Runs once for the whole action before any target is hit.
            EntryTrriger.Trriger_WhenCulFore_LianJi(actionData);

            foreach (Battle_Character item in actionData.TargetList)
            {
                Damage_Recorder damage_Recorder = new Damage_Recorder(actionData.Damage_Recorder_Base);
                damage_Recorder.CulMZ_And_BZ(actionData.Action_Cha, item);
                EntryTrriger.Trriger_WhenAttack_Cul_1(actionData.Action_Cha, item, damage_Recorder);
                EntryTrriger.Trriger_WhenBe_Attack_Cul_1(actionData.Action_Cha, item, damage_Recorder);
               

                damage_Recorder.CulFinalDamage(actionData.Action_Cha, item);
                item.battle_Character_Anim.Behit_1.TriggerAnimationAndFade();
                item.BeAttack(actionData.Action_Cha, damage_Recorder);
            }
            MonoSingleton<BattleManagerCenter>.Instance.EndAttacking(0.7f);

        }

        public void ExcuteActionAnimation(ActionData actionData)
        {
            // Shows a floating label over the actor before the attack animation.
            actionData.Action_Cha.Battle_InfoShow_UI.ShowString("连击", 0f, ShowStringType.normal);
            actionData.Action_Cha.battle_Character_Anim.AttackAnim();


        }
    }
}
