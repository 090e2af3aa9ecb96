/*
 * Shows a popup that counts up while the UIPanel_ZhenYing_Main window is active. Each call adds
 * its amount to a running total, updates the labels and restarts a display timer. If the popup was
 * off, EnterThisPanel resets the layout and starts a coroutine: the background grows vertically,
 * there is a short pause, then the left and right parts slide to their end positions. Update
 * advances the timer and, after 3 seconds, fades the panel alpha over fadeOutDuration and then
 * disables the object. OnDisable stops the coroutine, restores the start layout and clears the
 * total, so the next popup counts from zero.
 */
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;
using SyviTec.MapSystem;
using SyviTec.TuPoSystem;

namespace SyviTec.UI
{
    public class UIAnima_JiPoAnim : UIWindows
    {
        [SerializeField] private UIPanel Alpha;
        [SerializeField] private UISprite Back;
        [SerializeField] private GameObject Left;
        [SerializeField] private GameObject Right;

        [SerializeField] private Vector3 Left_Initail_LocatePosition;
        [SerializeField] private Vector3 Left_End_LocatePosition;

        [SerializeField] private Vector3 Right_Initail_LocatePosition;
        [SerializeField] private Vector3 Right_End_LocatePosition;

        [SerializeField] private UILabel Count;
        [SerializeField] private UILabel Text;

        /// <summary>
        /// Seconds since the last EnterThisPanel call, grown in Update. Each call resets it to 0,
        /// so repeated calls keep the popup on screen.
        /// </summary>
        private float CulEndTime;
        /// <summary>
        /// Running total shown in Count; it grows across calls while the popup stays up and is
        /// cleared only in OnDisable.
        /// </summary>
        private int Count_Cur;
        private float fadeOutDuration = 1f;  // 渐隐的持续时间
        private bool isFadingOut = false;    // 是否正在渐隐状态

        public void EnterThisPanel(int Add, string TextTemp)
        {
            // When the main window is hidden the call is dropped entirely, so the amount is not
            // added to the total.
            if(!FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ZhenYing_Main>().gameObject.activeInHierarchy)
            {
                return;
            }    
            Count_Cur += Add;
            Count.text = string.Format("{0}+{1}", FrameWorkHelper.TextHelper.GetTureText("UI_354"),Count_Cur);
            Text.text = TextTemp;

            CulEndTime = 0;
            isFadingOut = false;
            // If the popup is already showing, only the labels and timer change and the opening
            // animation is not replayed.
            if (!this.gameObject.activeInHierarchy)
            {
                Initail();
                this.gameObject.SetActive(true);
                // SetActive(true) does not make the object active in the hierarchy while a parent
                // is inactive, and Unity cannot start a coroutine on an inactive object, hence the
                // second check.
                if(gameObject.activeInHierarchy)
                    StartCoroutine(StartAnim());
            }

        }
        private IEnumerator StartAnim()
        {
            yield return null;
            float scaleDuration = 0.2f;
            float elapsedTime = 0f;

            // 初始化背景缩放
            Vector3 startScale = new Vector3(1f, 0.01f, 1f);
            Vector3 targetScale = new Vector3(1f, 1f, 1f);

            // 强制设置初始缩放值
            Back.transform.localScale = new Vector3(startScale.x, 0.1f, startScale.z);

            // 缩放动画
            while (elapsedTime < scaleDuration)
            {
                elapsedTime += Time.unscaledDeltaTime;
                // t can pass 1 on the last frame, but SmoothStep clamps it; for example, t = 0.5
                // gives y = 0.01 + 0.99 × 0.5 = 0.505.
                float t = elapsedTime / scaleDuration;

                // 使用逐帧更新缩放值而非直接修改 localScale.y
                Back.transform.localScale = Vector3.Lerp(startScale, targetScale, Mathf.SmoothStep(0f, 1f, t));

                // Unity treats a yielded float as a plain wait of one frame, not as a wait of that
                // many seconds.
                yield return Time.unscaledDeltaTime;  // 等待一帧
            }
            Back.transform.localScale = targetScale;
            // Holds the fully grown background for 0.2 real seconds before the sides start moving.
            yield return new WaitForSecondsRealtime(scaleDuration);

            // 移动动画
            float moveDuration = 0.2f;
            elapsedTime = 0f;
            // The start positions are read from the transforms, which Initail has just placed at
            // the Initail positions.
            Vector3 leftStartPos = Left.transform.localPosition;
            Vector3 rightStartPos = Right.transform.localPosition;

            while (elapsedTime < moveDuration)
            {
                elapsedTime += Time.unscaledDeltaTime;
                float t = elapsedTime / moveDuration;

                // 插值位置
                Left.transform.localPosition = Vector3.Lerp(leftStartPos, Left_End_LocatePosition, Mathf.SmoothStep(0f, 1f, t));
                Right.transform.localPosition = Vector3.Lerp(rightStartPos, Right_End_LocatePosition, Mathf.SmoothStep(0f, 1f, t));


                yield return Time.unscaledDeltaTime;  // 等待一帧
            }

            Left.transform.localPosition = Left_End_LocatePosition;
            Right.transform.localPosition = Right_End_LocatePosition;
        }

        private void Update()
        {
            // The timer runs on unscaled time, so the fade is not affected by Time.timeScale.
            CulEndTime += Time.fixedUnscaledDeltaTime;
            if (CulEndTime > 3)
            {
                isFadingOut = true;
                // Example: with CulEndTime = 3.5 and fadeOutDuration = 1, t = 0.5 and alpha = 1 +
                // (0.01 − 1) × 0.5 = 0.505. Alpha reaches 0.01 at 4 seconds, and Lerp clamps t
                // beyond that.
                float t = (CulEndTime - 3) / fadeOutDuration;  // 根据时间来计算渐隐的插值
                Alpha.alpha = Mathf.Lerp(1f, 0.01f, t);  // 逐步降低Alpha值
                if (Alpha.alpha <= 0.01f)  // 当Alpha值接近0时，禁用物体
                {
                    // Disabling the object triggers OnDisable, so every fade-out also resets the
                    // layout and the total.
                    gameObject.SetActive(false);
                }
            }
            else if (isFadingOut)  // 如果从渐隐状态恢复，则重置状态
            {
                Alpha.alpha = 1f;
                isFadingOut = false;
            }

        }

        private void OnDisable()
        {
            StopAllCoroutines();
            Initail();
            Count_Cur = 0;
        }
        /// <summary>
        /// Collapses the background to a y scale of 0.01, moves both sides to their start positions
        /// and restores full alpha.
        /// </summary>
        private void Initail()
        {
            Back.transform.localScale = new Vector3(1f, 0.01f, 1f);
            Left.transform.localPosition = Left_Initail_LocatePosition;
            Right.transform.localPosition = Right_Initail_LocatePosition;
            Alpha.alpha = 1;
            isFadingOut = false;
        }
    }
}
