/*
 * Clicking this object asks UIPanel_BuZhen to take down the character whose SyviTec_Index is held
 * by the linked UIFrame_SyviTec_BuZhenFrame.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UILiHui_LinkToBuZhenFrame : MonoBehaviour
    {
        [SerializeField]
        public UIFrame_SyviTec_BuZhenFrame UIFrame_SyviTec_BuZhenFrame;

        private void Awake()
        {
            UIEventListener.Get(gameObject).onClick = (GameObject) =>
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_BuZhen>()
                .DownSyviTec(UIFrame_SyviTec_BuZhenFrame.SyviTec_Index);
            };
        }
    }
}
