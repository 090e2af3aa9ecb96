/*
 * Animates a six-frame lottery wheel. OpenRotation resets the state and starts Rotate, which calls
 * ChangeFrame repeatedly to move the highlight one frame on: first speeding up, then holding
 * speed, then slowing down. It then keeps stepping until the highlight reaches the target, flashes
 * the frame whose Index matches, and clears Rotation 0.8 seconds later. All waits use real time,
 * so Time.timeScale does not change the speed.
 */
using FrameWorkHelper;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIBlockZhuanPanlAnim : MonoBehaviour
    {
        private List<UIFrame_ChouJiangFrame> uIFrame_ChouJiangFrames;
        [SerializeField] private Transform Frame_MTF;

        [SerializeField] private float Timer_JianGe_Initail = 0.5f;

        [SerializeField] private float JiaSu_Timer = 2.5f;
        [SerializeField] private float JiaSu_JianGe_Reduce = 0.08f;
        [SerializeField] private float JiaSuFinal = 0.12f;

        [SerializeField] private float YunSu_Timer = 2f;
        [SerializeField] private float JianSu_Timer = 2f;

        public bool Rotation;
        private int TargetIndex;

        private int CurIndex;
        private bool Drawing;

        void Awake()
        {
            uIFrame_ChouJiangFrames = new List<UIFrame_ChouJiangFrame>();
            ToolClass.AddChildToList(uIFrame_ChouJiangFrames, Frame_MTF);
        }
        public void OpenRotation(int EndingIndex)
        {
            // Stopping any earlier run first means a repeat call restarts from index 0 instead of
            // two coroutines driving the same frames.
            StopAllCoroutines();
            Rotation = true;
            Drawing = true;
            // EndingIndex must be 0 to 5, the only values CurIndex takes, for the settle loop
            // below to end.
            TargetIndex = EndingIndex;
            CurIndex = 0;
            StartCoroutine(Rotate());
        }

        private IEnumerator Rotate()
        {
            float ChangeJianGe = Timer_JianGe_Initail;
            float Timer_Cul = 0;

            while (Drawing)
            {
                ChangeFrame();
                yield return new WaitForSecondsRealtime(ChangeJianGe);
                Timer_Cul += ChangeJianGe;

                // In the speed-up phase the interval shrinks by JiaSu_JianGe_Reduce per step, down
                // to JiaSuFinal. With the defaults the waits are 0.5, 0.42, 0.34, 0.26 and 0.18,
                // then 0.12 once the fifth step's 0.10 is clamped.
                if (Timer_Cul < JiaSu_Timer)
                {
                    ChangeJianGe -= JiaSu_JianGe_Reduce;
                    if (ChangeJianGe < JiaSuFinal)
                    {
                        ChangeJianGe = JiaSuFinal;
                    }
                }
                else if (Timer_Cul < JiaSu_Timer + YunSu_Timer)
                {
                    ChangeJianGe = JiaSuFinal;
                }
                else if (Timer_Cul < JiaSu_Timer + YunSu_Timer + JianSu_Timer)
                {
                    // In the slow-down phase the interval grows by the same step with no cap,
                    // until the total passes 6.5 seconds with the defaults.
                    ChangeJianGe += JiaSu_JianGe_Reduce;
                }
                else
                {
                    Drawing = false;
                }
            }
            ChangeJianGe = Timer_JianGe_Initail;
            // The highlight keeps moving at the starting interval, so landing can take up to five
            // more steps.
            while (CurIndex != TargetIndex)
            {
                ChangeFrame();
                yield return new WaitForSecondsRealtime(Timer_JianGe_Initail);
            }

            foreach (var item in uIFrame_ChouJiangFrames)
            {
                if (item.Index == TargetIndex)
                {
                    item.DoFlashAnim();
                }
            }
            
            yield return new WaitForSecondsRealtime(0.8f);
            Rotation = false;
        }
        private void ChangeFrame()
        {
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("抽奖");
            CurIndex++;
            // Wrapping after 5 assumes frames indexed 0 to 5. The first call after OpenRotation
            // highlights index 1.
            if (CurIndex >= 6)
            {
                CurIndex = 0;
            }
            foreach (var item in uIFrame_ChouJiangFrames)
            {
                item.SetState(item.Index == CurIndex);
            }
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
