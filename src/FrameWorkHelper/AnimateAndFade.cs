/*
 * Plays an animation on a sprite object, waits delayBeforeFade seconds, then fades its alpha to
 * zero over fadeOutTime seconds and deactivates it. TriggerAnimationAndFade restarts the cycle,
 * and OnDisable restores full alpha so the next activation starts visible.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FrameWorkHelper
{
    public class AnimateAndFade : MonoBehaviour
    {
        [SerializeField]
        public float delayBeforeFade;  // 延迟开始淡出的时间

        [SerializeField]
        public float fadeOutTime = 1f; // 总淡出时间

        [SerializeField]
        private Animator animator;   // 动画组件

        [SerializeField]
        private SpriteRenderer spriteRenderer;  // 渐隐效果组件

        private bool isFading = false;  // 控制是否已经触发渐隐效果

        private float elapsedTime = 0f; // 计时器

        private Color startColor, endColor;

        private void Awake()
        {
            // Overwrites any references set in the Inspector with the components on this same
            // object.
            animator = GetComponent<Animator>();
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        public void TriggerAnimationAndFade()
        {
            // 每次激活时重置透明度为1
            Color currentColor = spriteRenderer.color;
            spriteRenderer.color = new Color(currentColor.r, currentColor.g, currentColor.b, 1f);  // 确保透明度为1

            // 激活物体并开始动画
            gameObject.SetActive(true);
            animator.ResetTrigger("Default");
            animator.SetTrigger("Default");

            // 重置计时器和渐隐状态
            elapsedTime = 0f;
            isFading = false;
        }

        private void Update()
        {
            // The timer counts whenever the object is active, so the delay and fade also run after
            // plain activation without TriggerAnimationAndFade.
            elapsedTime += Time.deltaTime;
            //怪物淡出
            // 如果延迟计时结束，开始渐隐
            if (!isFading && elapsedTime >= delayBeforeFade)
            {
                isFading = true;

                // 设置渐隐的开始和结束颜色
                startColor = spriteRenderer.color;
                endColor = new Color(startColor.r, startColor.g, startColor.b, 0f); // 最终透明度为0

                // The timer is reused for the fade. With a delay of 0.5 and a fade of 1, the
                // object is hidden about 1.5 seconds after the start.
                elapsedTime = 0f; // 重置计时器，用于渐隐的持续时间控制
            }

            // 渐隐过程
            if (isFading)
            {
                // A fadeOutTime of 0 or less skips the lerp and hides the object on the first
                // fading frame.
                if (elapsedTime < fadeOutTime)
                {
                    // 渐变颜色过渡
                    float t = elapsedTime / fadeOutTime; // 归一化时间，确保在0到1之间
                    spriteRenderer.color = Color.Lerp(startColor, endColor, t);
                }
                else
                {
                    // 淡出完成
                    spriteRenderer.color = endColor;
                    // Deactivating triggers OnDisable, which sets alpha back to 1 while the object
                    // is hidden.
                    gameObject.SetActive(false); // 隐藏物体
                    isFading = false; // 结束渐隐
                }
            }
        }

        private void OnDisable()
        {
            // 确保物体被禁用时，透明度恢复为1（如果需要）
            if (spriteRenderer != null)
            {
                Color resetColor = spriteRenderer.color;
                spriteRenderer.color = new Color(resetColor.r, resetColor.g, resetColor.b, 1f); // 每次激活时透明度恢复为1
            }
        }
    }
}
