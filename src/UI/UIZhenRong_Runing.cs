/*
 * Tracks a drag between lineup frames and swaps positions on release. EnterThisMode records the
 * dragged frame and enables the component, so Update raycasts under the mouse each frame. It picks
 * as target the frame behind a UIFrame_ZhenRongBack or UILiHui_LinkToBuZhenFrame hit. ExitThisMode
 * swaps the two Frame_Index positions in Cha_Dic[1]'s lineup, redraws UIPanel_BuZhen and disables
 * the component.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIZhenRong_Runing : MonoBehaviour
    {
        public static UIZhenRong_Runing Instance;

        /// <summary>
        /// 当前拿起的灵
        /// </summary>
        public UIFrame_SyviTec_BuZhenFrame CurDraging;

        /// <summary>
        /// 目标的灵
        /// </summary>
        public UIFrame_SyviTec_BuZhenFrame TarGetDragingFrame;

        /// <summary>
        /// 当前状态
        /// </summary>
        private BuZhenType curState;

        private void Awake()
        {
            // The static Instance is whichever object ran Awake last.
            Instance = this;
        }

        private void Update()
        {
            if (curState == BuZhenType.Draging)
            {
                RaycastHit raycastHit;
                // When the ray hits nothing, the current target is kept; only a hit on some other
                // collider clears it.
                if (Physics.Raycast(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), out raycastHit))
                {
                    GameObject hitColObj = raycastHit.collider.gameObject;

                    //获取阵容背板
                    UIFrame_ZhenRongBack uIFrame_ZhenRongBack = hitColObj.GetComponent<UIFrame_ZhenRongBack>();
                    if (uIFrame_ZhenRongBack != null)
                    {
                        SetTargetFrame(uIFrame_ZhenRongBack.UIFrame_SyviTec_BuZhenFrame);
                        return;
                    }

                    if (hitColObj.GetComponent<UILiHui_LinkToBuZhenFrame>() != null)
                    {
                        SetTargetFrame(hitColObj.GetComponent<UILiHui_LinkToBuZhenFrame>().UIFrame_SyviTec_BuZhenFrame);
                        return;
                    }

                    SetTargetFrame(null);
                }
            }
        }


        /// <summary>
        /// 设置目标框
        /// </summary>
        /// <param name="uIFrame_SyviTec_BuZhenFrame"></param>
        public void SetTargetFrame(UIFrame_SyviTec_BuZhenFrame uIFrame_SyviTec_BuZhenFrame)
        {
            // Pointing back at the dragged frame itself counts as no target, so a drop on the
            // starting slot swaps nothing.
            if (uIFrame_SyviTec_BuZhenFrame == CurDraging)
            {
                SetTargetFrame(null);
                return;
            }

            if (TarGetDragingFrame == uIFrame_SyviTec_BuZhenFrame)
            {
                return;
            }

            TarGetDragingFrame = uIFrame_SyviTec_BuZhenFrame;
        }

        /// <summary>
        /// 进入布阵检测模式
        /// </summary>
        /// <param name="uIFrame_SyviTec_BuZhenFrame"></param>
        public void EnterThisMode(UIFrame_SyviTec_BuZhenFrame uIFrame_SyviTec_BuZhenFrame)
        {
            CurDraging = uIFrame_SyviTec_BuZhenFrame;

            curState = BuZhenType.Draging;
            // Enabling is needed because ExitThisMode disables the component, which stops Update
            // from running.
            enabled = true;

            TarGetDragingFrame = null;
        }

        /// <summary>
        /// 退出布阵检测模式
        /// </summary>
        public void ExitThisMode()
        {
            //改变阵容
            if (TarGetDragingFrame != null)
            {
                OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.ChangePosition(CurDraging.Frame_Index, TarGetDragingFrame.Frame_Index);
            }

            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_BuZhen>().RefreshZhenRong();

            // Disabling the component is what stops Update's raycasting; curState is left at
            // Draging here.
            enabled = false;
        }
    }
}
