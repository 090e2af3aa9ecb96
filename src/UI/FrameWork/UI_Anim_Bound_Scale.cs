/*
 * Plays a bounce on targetTransform when the K key is pressed. Each of the bounceCount rounds
 * tweens the scale up to maxScale and back to 1, and every round except the last adds a smaller
 * bounce to midScale at half the times. iTween runs the tweens, and real-time waits matching each
 * duration keep the steps in sequence regardless of Time.timeScale. isAnimationPlaying blocks a
 * new run until the current one ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UI.FrameWork
{
    public class UI_Anim_Bound_Scale : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTransform; // 目标Transform

        public int bounceCount = 3; // 弹回动画次数
        public float scaleUpTime = 0.2f; // 缩放上升时间
        public float scaleDownTime = 0.15f; // 缩放下降时间
        public float maxScale = 1.15f; // 最大缩放值
        public float midScale = 1.05f; // 中间缩放值

        private bool isAnimationPlaying = false; // 动画是否在播放中

        void Update()
        {
            // Input is polled every frame; a press during a run is ignored, not queued.
            if (Input.GetKeyDown(KeyCode.K) && !isAnimationPlaying)
            {
                StartCoroutine(PlayBounceAnimation());
            }
        }

        private IEnumerator PlayBounceAnimation()
        {
            isAnimationPlaying = true;

            // Total length is bounceCount × (scaleUpTime + scaleDownTime) plus half of that sum
            // for each of the bounceCount - 1 extra bounces. The defaults give 3 × 0.35 + 2 ×
            // 0.175 = 1.4 seconds.
            for (int i = 0; i < bounceCount; i++)
            {
                // 缩放上升
                iTween.ScaleTo(targetTransform.gameObject, iTween.Hash(
                    "scale", new Vector3(maxScale, maxScale, 1),
                    "time", scaleUpTime,
                    "easetype", iTween.EaseType.easeOutBack,
                    "ignoretimescale", true
                ));

                // Waits in real time for exactly the tween's duration, so the next ScaleTo starts
                // when this one should end; z stays 1 throughout.
                yield return new WaitForSecondsRealtime(scaleUpTime);

                // 缩放下降
                iTween.ScaleTo(targetTransform.gameObject, iTween.Hash(
                    "scale", new Vector3(1, 1, 1),
                    "time", scaleDownTime,
                    "easetype", iTween.EaseType.easeInBack,
                    "ignoretimescale", true
                ));

                yield return new WaitForSecondsRealtime(scaleDownTime);

                // 缩放中间值，模拟弹回效果
                if (i < bounceCount - 1)
                {
                    // 缩放上升
                    iTween.ScaleTo(targetTransform.gameObject, iTween.Hash(
                        "scale", new Vector3(midScale, midScale, 1),
                        "time", scaleUpTime * 0.5f,
                        "easetype", iTween.EaseType.easeOutBack,
                        "ignoretimescale", true
                    ));

                    // The extra bounce uses half the times, 0.1 and 0.075 seconds with the
                    // defaults. It is skipped after the final round, so a run ends on the tween
                    // back to scale 1.
                    yield return new WaitForSecondsRealtime(scaleUpTime * 0.5f);

                    // 缩放下降
                    iTween.ScaleTo(targetTransform.gameObject, iTween.Hash(
                        "scale", new Vector3(1, 1, 1),
                        "time", scaleDownTime * 0.5f,
                        "easetype", iTween.EaseType.easeInBack,
                        "ignoretimescale", true
                    ));

                    yield return new WaitForSecondsRealtime(scaleDownTime * 0.5f);
                }
            }

            isAnimationPlaying = false;
        }

        /// <summary>
        /// If the object is disabled mid-bounce, the coroutine is stopped before it can clear
        /// the flag, so isAnimationPlaying is cleared here.
        /// </summary>
        void OnDisable()
        {
            StopAllCoroutines();
            isAnimationPlaying = false;
        }
    }
}
