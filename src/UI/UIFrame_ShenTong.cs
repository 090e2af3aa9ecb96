/*
 * Draws one ShenTong slot for a character: its icons, a level/max label, an up marker while below
 * max, and a fill bar animated to level over MaxLevel. SetThisFrame stores the character and
 * STIndex. The hover handlers and Update read these afterwards, and UIBlock_ShenTong reads STIndex
 * on click. Hovering opens or hides UIShowInfoPanel, and a red point tracks, frame by frame,
 * whether the ShenTong can be learned.
 */
using FrameWorkHelper;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 说明：神通框
    /// </summary>
    public class UIFrame_ShenTong : MonoBehaviour
    {
        //当前灵
        private Character_SyviTec Cur_SyviTec;

        /// <summary>
        /// 神通转轮框体
        /// </summary>
        [SerializeField]
        private UISprite Frame;

        /// <summary>
        /// 神通黑白框
        /// </summary>
        [SerializeField]
        private UISprite Back_BW;

        /// <summary>
        /// 神通彩色
        /// </summary>
        [SerializeField]
        private UISprite Back_Color;

        /// <summary>
        /// 向上
        /// </summary>
        [SerializeField]
        private UISprite Up;

        /// <summary>
        /// 等级
        /// </summary>
        [SerializeField]
        private UILabel Level;

        /// <summary>
        /// 神通索引
        /// </summary>
        public int STIndex;

        /// <summary>
        /// 神通
        /// </summary>
        private ShenTong ShenTong;

        private float TargetFill;

        /// <summary>
        /// 触发器
        /// </summary>
        [SerializeField]
        private UIEventTrigger uIEventTrigger;

        [SerializeField]
        private GameObject RedPoint;

        /// <summary>
        /// 设置这个灵的信息
        /// </summary>
        /// <param name="ShenTongIndex"></param>
        /// <param name="character_SyviTec"></param>
        public void SetThisFrame(int ShenTongIndex, Character_SyviTec character_SyviTec)
        {
            Cur_SyviTec = character_SyviTec;
            this.STIndex = ShenTongIndex;
            this.ShenTong = CharacterHelper.ShenTongDic[ShenTongIndex];

            Back_BW.spriteName = ShenTong.PicName_BW;
            Back_Color.spriteName = ShenTong.PicName;

            int shenTongLevel = character_SyviTec.GetShenTong(this.STIndex).Level;

            // The up marker is shown only while the level is below MaxLevel, e.g. 9 of 10 shows it
            // and 10 of 10 hides it.
            Up.gameObject.SetActive(shenTongLevel < ShenTong.MaxLevel);

            Level.text = string.Format("{0}/{1}", shenTongLevel, ShenTong.MaxLevel);

            RefreShowFill();
        }

        void RefreShowFill()
        {
            // Multiplying by 1f forces float division: level 3 of max 10 gives 0.3 instead of
            // integer 0, animated over 0.2 seconds.
            SetUISpriteFillAnim(Back_Color, Cur_SyviTec.GetShenTong(this.STIndex).Level * 1f / this.ShenTong.MaxLevel, 0.2f);
        }
        private void SetUISpriteFillAnim(UISprite uiSprite, float targetValue, float duration)
        {
            StartCoroutine(AnimateFillAmount(uiSprite, targetValue, duration));
        }

        /// <summary>
        /// Moves fillAmount linearly from its current value to the clamped target over the
        /// duration, one step per frame. The assignment after the loop lands exactly on the target,
        /// which also covers a duration of zero, where the loop never runs.
        /// </summary>
        IEnumerator AnimateFillAmount(UISprite uiSprite, float targetValue, float duration)
        {
            // 确保目标值在0到1之间
            targetValue = Mathf.Clamp01(targetValue);

            // 获取UISprite的当前Fill值
            float startValue = uiSprite.fillAmount;

            // 动画时间计数器
            float elapsedTime = 0f;

            // 线性插值进行动画
            while (elapsedTime < duration)
            {
                float t = elapsedTime / duration; // 计算时间进度
                float currentValue = Mathf.Lerp(startValue, targetValue, t);
                uiSprite.fillAmount = currentValue;

                elapsedTime += Time.deltaTime; // 更新时间计数器
                yield return null;
            }

            // 确保最终值被设置为目标值
            uiSprite.fillAmount = targetValue;
        }

        private void Awake()
        {
            // EventDelegate finds the handlers by these method-name strings, so renaming ShowInfo
            // or HIdeInfo without changing the strings would break hover.
            uIEventTrigger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
            uIEventTrigger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
        }

        private void ShowInfo()
        {
            //显示信息
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(STIndex, Cur_SyviTec);
        }

        private void HIdeInfo()
        {
            //隐藏信息
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }

        private void Update()
        {
            if (RedPoint != null)
            {
                // The null checks cover frames that have not yet had SetThisFrame called.
                if (Cur_SyviTec != null && ShenTong != null)
                {
                    RedPoint.gameObject.SetActive(ShenTong.CheckCanLearn_NoTips(Cur_SyviTec));
                }
            }
        }
    }
}
