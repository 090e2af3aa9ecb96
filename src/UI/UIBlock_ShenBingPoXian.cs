/*
 * Limit-break block for one divine weapon. SetThisBlock shows the current and next level cap, the
 * cost and the breakthrough effects, then stores the recorder. On click, the handler tests
 * CheckCanTuPo and shows tip UI_394 if it fails; otherwise it calls TuPo, plays a sound and
 * reloads the ShenBing panel's grid.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 神兵破限：等级到达上限时显示，消耗一件神兵道具使上限 +100 并获得突破属性。
    /// UIPanelShenBing 每帧调用 SetThisBlock。
    /// </summary>
    public class UIBlock_ShenBingPoXian : MonoBehaviour
    {
        /// <summary>
        /// Replaced on every SetThisBlock call, so the click handler acts on the last weapon shown.
        /// </summary>
        private ShenBingRecorder Cur_ShenBing;
        [SerializeField]
        private UILabel MaxLevel;
        [SerializeField]
        private UIFrame_Object_MatCost TuPoRemand;
        [SerializeField]
        private List<UILabel_PropEffectShow> TuPoEffect;
        [SerializeField]
        private UIButton TuPoButton;

        private void Awake()
        {
            UIEventListener.Get(TuPoButton.gameObject).onClick = (a) => { TuPoClick(); };
        }

        public void SetThisBlock(ShenBingRecorder shenBingRecorder)
        {
            gameObject.SetActive(true);
            Cur_ShenBing = shenBingRecorder;
            // 例如 100 → 200
            MaxLevel.text = string.Format("{0} → {1}", shenBingRecorder.MaxLv, shenBingRecorder.MaxLv + 100);
            TuPoRemand.SetThisFrame(shenBingRecorder.GetTupoRemand());
            List<PropSystem.EffectRecoder> effects = shenBingRecorder.GetTuPoEffect();
            // Pairs label i with effect i up to the shorter list; labels past the effect count are
            // left untouched.
            for (int i = 0; i < TuPoEffect.Count && i < effects.Count; i++)
            {
                TuPoEffect[i].SetThisFrame_1(effects[i]);
            }
        }

        private void TuPoClick()
        {
            if (!Cur_ShenBing.CheckCanTuPo())
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_394");
                return;
            }
            Cur_ShenBing.TuPo();
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("升级");
            // 选择栏上的等级随之刷新
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanelShenBing>().LoadShowGrid();
        }
    }
}
