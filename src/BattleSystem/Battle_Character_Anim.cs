/*
 * Plays a combatant's visual feedback with coroutines: a lunge toward the foe, a knock-back,
 * colour flashes and a saturation fade for death and revival. MoveObject and ChangeColor are
 * shared tweens that take a callback at their midpoint. The attack lunge uses that midpoint to
 * call Excute on BattleManagerCenter's current action, so an attack takes effect when the sprite
 * reaches its farthest point. SkillAnim chains a colour flash into the attack lunge. Saturation is
 * set through the portrait material's _Saturation float.
 */
using System.Collections;
using System.Collections.Generic;
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class Battle_Character_Anim : MonoBehaviour
    {
        [SerializeField]
        private Battle_Character Battle_Character;
        public AnimateAndFade Behit_1;
        public AnimateAndFade Behit_Skill;
        public AnimateAndFade BeGain;
        public AnimateAndFade BeRecovery;
        public AnimateAndFade SF;
        public GameObject Anim_Target;
        /// <summary>
        /// Forward lunge vector for a player. Enemies use the negated vector, and the knock-back
        /// uses the sign opposite to the lunge.
        /// </summary>
        public Vector3 AttackMoveOffset;
        public SpriteRenderer liHui;

        public float MoveTime = 0.2f;
        public float BackTime = 0.1f;
        public Color BehitColor;
        public float BeHit_Time = 0.13f;

        public Color SkillColor;
        public float LightTime = 0.5f;

        private void Awake()
        {
            this.Battle_Character = this.GetComponent<Battle_Character>();
        }

        public void AttackAnim()
        {
            int scaleLevel_Attack = 1;
            if (this.Battle_Character.Cur_BattleType == Character_BattleType.Enemy)
            {
                scaleLevel_Attack = -1;
            }
            // An offset of (0.5, 0, 0) becomes (-0.5, 0, 0) for an enemy.
            Vector3 moveOffSetFinal = new Vector3(AttackMoveOffset.x * scaleLevel_Attack, AttackMoveOffset.y * scaleLevel_Attack, AttackMoveOffset.z * scaleLevel_Attack);
            StartCoroutine(MoveObject(Anim_Target, moveOffSetFinal, MoveTime, BackTime, () =>
                {
                    // Runs when the lunge reaches its end, about MoveTime (0.2 s by default) after
                    // the call, before the return move.
                    MonoSingleton<BattleManagerCenter>.Instance.CurrentAction.Excute();
                }, () =>
                {

                }));
        }

        IEnumerator MoveObject(GameObject target, Vector3 offset, float moveTime, float backTime, System.Action onArrive, System.Action onBack)
        {
            // The path runs from local zero to the offset and back, whatever the target's current
            // position is.
            Vector3 startPosition = Vector3.zero;
            Vector3 targetPosition = offset;

            float elapsedTime = 0f;

            while (elapsedTime < moveTime)
            {
                elapsedTime += Time.deltaTime;
                // On the last frame elapsedTime / moveTime can pass 1. Vector3.Lerp clamps it, and
                // the line after the loop sets the exact end point.
                target.transform.localPosition = Vector3.Lerp(startPosition, targetPosition, elapsedTime / moveTime);
                yield return null;
            }

            target.transform.localPosition = targetPosition;
            onArrive?.Invoke();

            elapsedTime = 0f;

            while (elapsedTime < backTime)
            {
                elapsedTime += Time.deltaTime;
                target.transform.localPosition = Vector3.Lerp(targetPosition, startPosition, elapsedTime / backTime);
                yield return null;
            }

            target.transform.localPosition = startPosition;
            onBack?.Invoke();
        }



        public void DeadAnim()
        {
            //首先黑白
            if (!this.gameObject.activeInHierarchy)
            {
                // An inactive object cannot start coroutines, so an inactive character gets
                // neither the fade nor the dead label.
                return;
            }
            ChangeSaturationOverTime_Croutin(0f, 0.5f);
            Battle_Character.Battle_InfoShow_UI.deadLabel.Trriger(true);
        }

        public void ToBeAlive()
        {
            this.ChangeSaturationOverTime_Croutin(1f, 0.5f);
            Battle_Character.Battle_InfoShow_UI.deadLabel.Trriger(false);
        }

        public void ChangeSaturationOverTime_Croutin(float targetSaturation, float duration)
        {
            StartCoroutine(AnimateSaturation(targetSaturation, duration));
        }

        public void SetSaturation_Imediate(float Targetsa)
        {
            // Renderer.material gives this renderer its own material instance, so each character's
            // saturation changes on its own.
            this.liHui.material.SetFloat("_Saturation", Targetsa);
        }

        private IEnumerator AnimateSaturation(float targetSaturation, float duration)
        {
            // Fades from whatever value the material holds now. Elapsed time is added after the
            // value is set, so the first frame uses t = 0.
            float startSaturation = this.liHui.material.GetFloat("_Saturation");
            float elapsedTime = 0f;

            while (elapsedTime < duration)
            {
                float newSaturation = Mathf.Lerp(startSaturation, targetSaturation, elapsedTime / duration);
                this.liHui.material.SetFloat("_Saturation", newSaturation);
                elapsedTime += Time.deltaTime;
                yield return null;
            }
            this.liHui.material.SetFloat("_Saturation", targetSaturation);
        }
        /// <summary>
        /// Red flash: BeHit_Time (0.13 s) to reach BehitColor, a 0.1 s hold, then 0.065 s back to
        /// white, about 0.3 s in all.
        /// </summary>
        public void BeHitAnim_RedBack()
        {
            if (this.gameObject.activeInHierarchy)
                StartCoroutine(ChangeColor(liHui, Color.white, BehitColor, BeHit_Time, null, null));
        }
        public void BeHitAnim_Back()
        {
            // Players are pushed along the negated offset and enemies along the offset itself, the
            // reverse of their lunge.
            int scaleLevel_Attack = -1;
            if (this.Battle_Character.Cur_BattleType == Character_BattleType.Enemy)
            {
                scaleLevel_Attack = 1;
            }
            Vector3 moveOffSetFinal = new Vector3(AttackMoveOffset.x * scaleLevel_Attack, AttackMoveOffset.y * scaleLevel_Attack, AttackMoveOffset.z * scaleLevel_Attack);
            if (this.gameObject.activeInHierarchy)
                StartCoroutine(MoveObject(Anim_Target, moveOffSetFinal, MoveTime, BackTime, null, null));
        }
        /// <summary>
        /// Always blends from the given startColor, not the renderer's current colour, and ends at
        /// startColor. The way back takes half of timer.
        /// </summary>
        private static IEnumerator ChangeColor(SpriteRenderer spriteRenderer, Color startColor, Color endColor, float timer, System.Action onArrive, System.Action onBack)
        {
            float elapsedTime = 0f;
            while (elapsedTime < timer)
            {
                float t = elapsedTime / timer;
                spriteRenderer.color = Color.Lerp(startColor, endColor, t);
                elapsedTime += Time.deltaTime;
                yield return null;
            }
            spriteRenderer.color = endColor; // 确保最终颜色是endColor
            onArrive?.Invoke();
            yield return new WaitForSeconds(0.1f);
            elapsedTime = 0f;
            // Change back to the original color (endColor -> startColor)
            while (elapsedTime < timer / 2)
            {
                float t = elapsedTime / (timer / 2);
                spriteRenderer.color = Color.Lerp(endColor, startColor, t);
                elapsedTime += Time.deltaTime;
                yield return null;
            }

            spriteRenderer.color = startColor; // 确保最终颜色回到startColor
            onBack?.Invoke();
        }

        public void SkillAnim()
        {
            // Starts the skill effect, then starts the lunge at the peak of the LightTime flash
            // (0.5 s by default). The action therefore executes about LightTime + MoveTime after
            // the call.
            SF.TriggerAnimationAndFade();
            StartCoroutine(ChangeColor(liHui, Color.white, SkillColor, LightTime, () =>
                {
                    this.AttackAnim();
                }
                , () =>
                {

                }));
        }

        private IEnumerator FadeSprite(SpriteRenderer sprite, float startAlpha, float endAlpha, float duration, System.Action onComplete = null)
        {
            float elapsedTime = 0f;
            // Only alpha changes; the RGB values come from the sprite's colour at the start.
            Color startColor = sprite.color;
            startColor.a = startAlpha;
            Color endColor = sprite.color;
            endColor.a = endAlpha;

            while (elapsedTime < duration)
            {
                elapsedTime += Time.deltaTime;
                sprite.color = Color.Lerp(startColor, endColor, elapsedTime / duration);
                yield return null;
            }

            sprite.color = endColor;
            onComplete?.Invoke();
        }

        public void Stop()
        {
            // Coroutines stop part-way, so the target position and portrait colour stay wherever
            // they were. The four hit and gain effect objects are hidden, and SF is not touched.
            StopAllCoroutines();
            Behit_1.gameObject.SetActive(false);
            Behit_Skill.gameObject.SetActive(false);
            BeGain.gameObject.SetActive(false);
            BeRecovery.gameObject.SetActive(false);
        }
    }
}
