/*
 * Unlock block for one divine weapon. SetThisBlock shows a recorder's cost and breakthrough
 * effects, then keeps the recorder for the button. On click, the handler tests CheckCanJieSuo and
 * shows tip UI_394 if it fails; otherwise it calls TuPo, plays a sound and reloads the ShenBing
 * panel's grid.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 神兵解锁：消耗一件神兵道具做第一次突破（MaxLv 0 → 100），并显示突破带来的属性。
    /// UIPanelShenBing 每帧调用 SetThisBlock。
    /// </summary>
    public class UIBlockShenBingJieSuo : MonoBehaviour
    {
        private ShenBingRecorder Cur_ShenBing;
        [SerializeField]
        private UIFrame_Object_MatCost JieSuoRemand;
        [SerializeField]
        private List<UILabel_PropEffectShow> TuPoEffect;
        [SerializeField]
        private UIButton JieSuoButton;

        private void Awake()
        {
            UIEventListener.Get(JieSuoButton.gameObject).onClick = (a) => { JieSuoClick(); };
        }

        public void SetThisBlock(ShenBingRecorder shenBingRecorder)
        {
            gameObject.SetActive(true);
            Cur_ShenBing = shenBingRecorder;
            JieSuoRemand.SetThisFrame(shenBingRecorder.GetTupoRemand());
            List<PropSystem.EffectRecoder> effects = shenBingRecorder.GetTuPoEffect();
            // Label i shows effect i, and the loop stops at the shorter list, so labels past the
            // effect count keep their earlier text.
            for (int i = 0; i < TuPoEffect.Count && i < effects.Count; i++)
            {
                TuPoEffect[i].SetThisFrame_1(effects[i]);
            }
        }

        private void JieSuoClick()
        {
            if (!Cur_ShenBing.CheckCanJieSuo())
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_394");
                return;
            }
            // Unlocking uses the same TuPo call as the limit-break block; only the check before it
            // differs.
            Cur_ShenBing.TuPo();
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("升级");
            // 选择栏上的锁和等级随之刷新
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanelShenBing>().LoadShowGrid();
        }
    }
}
