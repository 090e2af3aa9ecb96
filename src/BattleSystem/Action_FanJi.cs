/*
 * Runs a counterattack. It uses the same living-actor and living-target check as a normal attack
 * and grants a smaller SP amount. It fires a counterattack hook over the whole action, then runs
 * the per-target damage pipeline, and it never queues a follow-up.
 */
using FrameWorkHelper;
using System;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Action_FanJi : IAction
    {
        public bool CanTrrigerOrNor(ActionData actionData)
        {
            if (actionData.Action_Cha.Cur_State != StateType.Alive)
            {
                return false;
            }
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

            // Runs once per action, before the per-target loop, and receives the whole ActionData
            // rather than one target.
            EntryTrriger.Trriger_WhenCulFore_Fanji(actionData);


            foreach (Battle_Character item in actionData.TargetList)
            {
                // Same order as the normal attack: CulMZ_And_BZ, attacker hooks, defender hooks,
                // then CulFinalDamage.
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
            // Shows a floating text over the actor before the attack animation.
            actionData.Action_Cha.Battle_InfoShow_UI.ShowString("反击", 0f, ShowStringType.normal);
            actionData.Action_Cha.battle_Character_Anim.AttackAnim();
        }
    }
}
