/*
 * Drag item on a lineup portrait: starting a drag puts UIZhenRong_Runing into its mode for the
 * linked formation frame, and releasing the drop ends that mode.
 */
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_BuZhenLiHuiDrag : UIDragDropItem
    {
        public UILiHui_LinkToBuZhenFrame UILiHui_LinkToBuZhenFrame;
        protected override void Awake()
        {
            base.Awake();
           // Fetched in Awake, so it replaces any value assigned in the inspector.
           UILiHui_LinkToBuZhenFrame =GetComponent<UILiHui_LinkToBuZhenFrame>();
        }

        protected override void OnDragStart()
        {
            base.OnDragStart();
            UIZhenRong_Runing.Instance.EnterThisMode(UILiHui_LinkToBuZhenFrame.UIFrame_SyviTec_BuZhenFrame);
        }

        protected override void OnDragDropRelease(GameObject surface)
        {
            base.OnDragDropRelease(surface);
            UIZhenRong_Runing.Instance.ExitThisMode();
        }

    }
}
