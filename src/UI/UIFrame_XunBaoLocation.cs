/*
 * Handles one cell of the XunBao board, named by Location_Index. RefreThisframe asks the XunBao
 * manager whether the cell is open and shows the DaJiang tag, the locked tag or the open-button
 * tag. Clicking the open button runs OpenLocationAnimation, which fetches the cell's reward and
 * drops it on UIPanel_Drop_XunBao. It then shrinks the button, grows the DaJiang tag if this is
 * the prize seat, redraws the cell and passes it to UIPanel_XunBao.RefreBlock. Clicking the
 * DaJiang tag moves to the next layer, after an optional confirm. Both clicks are refused while
 * the XunBao panel's Auting flag is set.
 */
using FrameWorkHelper;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.KeJinSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_XunBaoLocation : MonoBehaviour
    {
        private UIPanel_XunBao UIPanel_XunBao;
        /// <summary>
        /// 下标
        /// </summary>
        [SerializeField]
        public int Location_Index;
        /// <summary>
        /// 大奖标签
        /// </summary>
        [SerializeField]
        private GameObject DaJiang_Tag;
        /// <summary>
        /// 巨锁标签
        /// </summary>
        [SerializeField]
        private GameObject CantOpen_Tag;
        /// <summary>
        /// 开锁按钮标签
        /// </summary>
        [SerializeField]
        private GameObject CanOpen_Tag;
        /// <summary>
        /// xunbao管理器 用来获得解锁资格等等
        /// </summary>
        private XunBaoManager XunBaoManager;

        /// <summary>
        /// Holds the running open animation, so a second click stops the first one before starting
        /// again. It is cleared when the animation ends.
        /// </summary>
        private Coroutine coroutine;


        private void Awake()
        {
            UIEventListener.Get(CanOpen_Tag).onClick = delegate (GameObject a)
            {
                if (CheckAuto())
                    ClickOpen();
            };

            UIEventListener.Get(DaJiang_Tag).onClick = delegate (GameObject a)
            {
                if (CheckAuto())
                    OpenDaJiang();
            };

            // XunBaoManager is assigned only in RefreThisframe, so that method must run before
            // either click handler uses it.
            if (UIPanel_XunBao == null)
            {
                UIPanel_XunBao = MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_XunBao>();
            }
        }

        private bool CheckAuto()
        {
            if (UIPanel_XunBao.Auting)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_381");
                return false;
            }
            return true;
        }

        public void OpenDaJiang()
        {
            // A layer index of 10 or higher blocks advancing: an error sound plays, tip UI_379
            // shows and EnterNext is not called.
            if (XunBaoManager.Cur_CengShu_Index >= 10)
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_379");
                return;
            }
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("弹出1");


            // With AutoNext_XunBao on, the layer advances at once. Otherwise
            // UIOverAllAttentionPanel shows UI_378 and calls EnterNext as its callback.
            if (OverAllData_Controller.PlayerSetting_OnGame.AutoNext_XunBao)
            {
                EnterNext();
            }
            else
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllAttentionPanel>().EnterThisPanel(null, "UI_378", EnterNext);
            }


        }

        void OpenNew()
        {
            XunBaoManager.Initial();
        }

        public void EnterNext()
        {
            XunBaoManager.EnterNext(Location_Index);
        }

        public void RefreThisframe()
        {
            // Stops any running open animation first, so it cannot later overwrite the tag states
            // set below.
            StopAllCoroutines();
            XunBaoManager = OverAllData_Controller.GameRecorder.GetXunBaoManager();
            // An opened cell hides both lock tags and shows the DaJiang tag only on DaJiang_Seat.
            // The scale is reset in case an animation left it part-way.
            if (XunBaoManager.CheckOpen(Location_Index))
            {
                CantOpen_Tag.gameObject.SetActive(false);
                CanOpen_Tag.gameObject.SetActive(false);
                DaJiang_Tag.gameObject.SetActive(XunBaoManager.DaJiang_Seat == Location_Index);
                DaJiang_Tag.transform.localScale = Vector3.one;
                return;
            }

            DaJiang_Tag.SetActive(false);
            // An unopened cell shows exactly one of the locked tag or the open button, chosen by
            // CheckCanOpen.
            CantOpen_Tag.gameObject.SetActive(!XunBaoManager.CheckCanOpen(Location_Index));
            CanOpen_Tag.gameObject.SetActive(XunBaoManager.CheckCanOpen(Location_Index));
            CanOpen_Tag.transform.localScale = Vector3.one;
        }

        public void ClickOpen()
        {
            if (XunBaoManager.CheckOpen(Location_Index))
                return;

            // CheckCanOpen_Tips decides whether opening is allowed now. On false, only the error
            // sound plays here.
            if (!XunBaoManager.CheckCanOpen_Tips())
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                return;
            }


            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            coroutine =  StartCoroutine(OpenLocationAnimation());
        }



        IEnumerator OpenLocationAnimation()
        {
            // The reward is fetched and dropped before any tween runs, so the scale animation
            // after this point is only visual.
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("弹出1");
            //获取
            List<PropRecorder> prop_list = XunBaoManager.GetOpenReward(Location_Index);
            //物品信息
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Drop_XunBao>().Dropprop(prop_list, transform.localPosition);

            //缩小
            float duration = 0.1f;
            float elapsedTime = 0f;
            Vector3 startScale = CanOpen_Tag.transform.localScale;
            Vector3 targetScale = Vector3.zero;
            // 执行插值动画
            while (elapsedTime < duration)
            {
                // A linear shrink over 0.1 s of unscaled time; at elapsedTime 0.05, t is 0.5 and
                // the scale is half. Unscaled time keeps it running when timeScale is 0.
                CanOpen_Tag.transform.localScale = Vector3.Lerp(startScale, targetScale, elapsedTime / duration);
                elapsedTime += Time.unscaledDeltaTime;
                yield return new WaitForSecondsRealtime(0.005f);
            }
            // 最后确保达到目标大小
            CanOpen_Tag.transform.localScale = targetScale;

            // The loop can exit short of t = 1, so the exact end scale is set before the button is
            // hidden.
            CanOpen_Tag.SetActive(false);

            //稀有奖励放大
            if (XunBaoManager.DaJiang_Seat == Location_Index)
            {
                // The same 0.1 s tween in reverse, from zero to one, runs for the DaJiang tag only
                // when this cell is the prize seat.
                elapsedTime = 0;
                startScale = Vector3.zero;
                targetScale = Vector3.one;
                DaJiang_Tag.SetActive(true);
                DaJiang_Tag.transform.localScale = startScale;
                while (elapsedTime < duration)
                {
                    DaJiang_Tag.transform.localScale = Vector3.Lerp(startScale, targetScale, elapsedTime / duration);
                    elapsedTime += Time.unscaledDeltaTime;
                    yield return new WaitForSecondsRealtime(0.02f);
                }
                DaJiang_Tag.transform.localScale = targetScale;
            }


            // The final tag state is read back from the manager instead of being left as the
            // animation ended. The XunBao panel then updates its block with this cell.
            RefreThisframe();
            UIPanel_XunBao.RefreBlock(this);

            coroutine = null;
        }

        private void OnDisable()
        {
            // Disabling cancels any open animation; the next RefreThisframe resets the tag scales
            // to one.
            StopAllCoroutines();
        }
    }
}
