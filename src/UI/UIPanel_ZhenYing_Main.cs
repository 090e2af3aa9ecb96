using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// Faction war main panel. Until the player has joined a war the map lies neutral under the
    /// East/West choice; during a war it shows the tiles and the moving players. Tiles open
    /// UIPanel_ZiYuan themselves.
    /// </summary>
    public class UIPanel_ZhenYing_Main : UIWindows, IRefreInterface
    {
        [SerializeField]
        private UIBlockChooseZhenYing UIBlockChooseZhenYing;
        [SerializeField]
        private UIBlockPlayerMove UIBlockPlayerMove;

        public void EnterThisPanel()
        {
            SetVisible(true);
            Refresh();
        }

        /// <summary>
        /// Runs on entering and on UIWindosRefreByTime's timer, so the panel switches to the map
        /// once the player has chosen a side, and back when the war is over.
        /// </summary>
        public void Refresh()
        {
            ZhenYingZhenDou_Manager zhengDouData = OverAllData_Controller.GameRecorder.GetZhengDouData();
            UIBlockPlayerMove.SetVisible(true);
            if (!zhengDouData.HasOpen)
            {
                UIBlockPlayerMove.HideAll();
                UIBlockChooseZhenYing.EnterThisPanel();
                return;
            }
            UIBlockChooseZhenYing.SetVisible(false);
            UIBlockPlayerMove.Refresh();
        }
    }
}
