/*
 * IUI_DongXiao is a base component whose DoAnim does nothing until a subclass overrides it.
 * UI_DongXiao_Bounce overrides it to slide the object from startPosition to endPosition over
 * moveTime, then jitter it sideways. The jitter walks bounceTimes and bounceOffsets in step,
 * alternating right and left of endPosition. Disabling the object stops the motion wherever it is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UI.FrameWork
{
    public class IUI_DongXiao : MonoBehaviour
    {
        public virtual void DoAnim() { }

    }

    public class UI_DongXiao_Bounce : IUI_DongXiao
    {
        public Vector3 startPosition = new Vector3(0, 100, 0); // 初始位置
        public Vector3 endPosition = new Vector3(100, 100, 0); // 目标位置

        public float moveTime = 0.2f; // 移动持续时间

        /// <summary>
        /// Both arrays are read with the same index, so bounceOffsets must be at least as long as
        /// bounceTimes.
        /// </summary>
        public float[] bounceTimes = { 0.03f, 0.03f, 0.02f }; // 回弹动画的时间数组
        public float[] bounceOffsets = { 5, 3, 0 }; // 回弹偏移量数组

        private Transform rectTransform;

        void Awake()
        {
            rectTransform = GetComponent<Transform>();
        }

        public override void DoAnim()
        {
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
            // Jumps to startPosition first, so each call begins the slide from the start.
            rectTransform.transform.localPosition = startPosition;
            StartCoroutine(AnimatePanel());
        }

        IEnumerator AnimatePanel()
        {
            // 移动到目标位置
            float elapsedTime = 0f;
            while (elapsedTime < moveTime)
            {
                rectTransform.localPosition = Vector3.Lerp(startPosition, endPosition, elapsedTime / moveTime);
                elapsedTime += Time.deltaTime;
                yield return null;
            }
            rectTransform.transform.localPosition = endPosition;

            // 执行回弹动画
            for (int i = 0; i < bounceTimes.Length; i++)
            {
                // Even indices move right and odd ones left. The defaults give x offsets of +5, -3
                // and 0 from endPosition, so the object settles on endPosition.
                Vector3 bounceTarget = endPosition + new Vector3(bounceOffsets[i] * (i % 2 == 0 ? 1 : -1), 0, 0);
                elapsedTime = 0f;
                while (elapsedTime < bounceTimes[i])
                {
                    // Lerps from the current position each frame rather than from a fixed start,
                    // so the motion eases toward the target and then snaps onto it.
                    rectTransform.transform.localPosition = Vector3.Lerp(rectTransform.transform.localPosition, bounceTarget, elapsedTime / bounceTimes[i]);
                    elapsedTime += Time.deltaTime;
                    yield return null;
                }
                rectTransform.transform.localPosition = bounceTarget;
            }
        }

        void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
