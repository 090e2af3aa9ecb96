/*
 * Shows the panel and passes the tile index to UIBlockShowZiYuan; UIFrame_Location opens it when a
 * tile sprite is clicked.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_ZiYuan : UIWindows
    {
        [SerializeField]
        private UIBlockShowZiYuan UIBlockShowZiYuan;

        public void EnterThisPanel(int DiKuaiIndex)
        {
            SetVisible(true);
            UIBlockShowZiYuan.SetThisBlock(DiKuaiIndex);
        }
    }
}
