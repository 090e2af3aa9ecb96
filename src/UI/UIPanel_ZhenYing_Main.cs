using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// Faction war main panel. Until the player has joined a war the map lies neutral under the
    /// East/West choice; during a war it shows the tiles, the moving players and the contribution
    /// ranking of the player's side. Tiles open UIPanel_ZiYuan themselves.
    /// </summary>
    public class UIPanel_ZhenYing_Main : UIWindows, IRefreInterface
    {
        [SerializeField]
        private UIBlockChooseZhenYing UIBlockChooseZhenYing;
        [SerializeField]
        private UIBlockPlayerMove UIBlockPlayerMove;

        [Header("贡献排行")]
        [SerializeField]
        private Transform PaiHang_MTF;
        private List<UIFrame_GongXianPaiHang> uIFrame_GongXianPaiHangsList;

        public override void Initial()
        {
            base.Initial();
            uIFrame_GongXianPaiHangsList = new List<UIFrame_GongXianPaiHang>();
            ToolClass.AddChildToList(uIFrame_GongXianPaiHangsList, PaiHang_MTF);
        }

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
                LoadPaiHang(new List<PlayerZhengDouRecord>());
                return;
            }
            UIBlockChooseZhenYing.SetVisible(false);
            UIBlockPlayerMove.Refresh();
            LoadPaiHang(zhengDouData.GetPaiMing(zhengDouData.PlayZhenYing));
        }

        /// <summary>
        /// Rows follow GetPaiMing's order, the order GetPlayerPaiMing ranks the player by; rows
        /// past the list are hidden.
        /// </summary>
        private void LoadPaiHang(List<PlayerZhengDouRecord> PaiMing)
        {
            for (int i = 0; i < uIFrame_GongXianPaiHangsList.Count; i++)
            {
                if (i < PaiMing.Count)
                {
                    uIFrame_GongXianPaiHangsList[i].SetThisFrame(PaiMing[i], i + 1);
                }
                else
                {
                    uIFrame_GongXianPaiHangsList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
