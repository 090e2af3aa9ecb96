/*
 * Executes a skill attack. The actor and targets are checked as for normal attacks, and each
 * target goes through the same damage pipeline with the skill hit animation. The cast sound and
 * skill animation play in ExcuteActionAnimation.
 */
using FrameWorkHelper;
using System;
using SyviTec.CharacterSystem;
namespace SyviTec.BattleSystem
{
    public class Action_Skill : IAction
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
            // No SP change here; the only SP call for a skill is the Sp_Change(100, false) made
            // when ActionData chooses it.
            MonoSingleton<SoundPlayerManager>.Instance.PlayBattlefx("攻击");

            foreach (Battle_Character item in actionData.TargetList)
            {
                Damage_Recorder damage_Recorder = new Damage_Recorder(actionData.Damage_Recorder_Base);
                damage_Recorder.CulMZ_And_BZ(actionData.Action_Cha, item);
                EntryTrriger.Trriger_WhenAttack_Cul_1(actionData.Action_Cha, item, damage_Recorder);
                EntryTrriger.Trriger_WhenBe_Attack_Cul_1(actionData.Action_Cha, item, damage_Recorder);


                damage_Recorder.CulFinalDamage(actionData.Action_Cha, item);
                // Uses Behit_Skill where the other attack actions use Behit_1.
                item.battle_Character_Anim.Behit_Skill.TriggerAnimationAndFade();
                item.BeAttack(actionData.Action_Cha, damage_Recorder);
            }
            // Ends the attack phase with the same 0.7f value as every other action.
            MonoSingleton<BattleManagerCenter>.Instance.EndAttacking(0.7f);

        }

        public void ExcuteActionAnimation(ActionData actionData)
        {
            MonoSingleton<SoundPlayerManager>.Instance.PlayBattlefx("施法");
            actionData.Action_Cha.battle_Character_Anim.SkillAnim();
        }
    }
}
