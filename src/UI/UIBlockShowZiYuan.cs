/*
 * Fills one resource-plot view of the faction battle from the ZhenDou manager: name, flag,
 * durability bar, score, move button and the players on the plot. SetThisBlock stores the plot
 * index, and the move button's handler reuses it to send character 1 there and then redraw the
 * same plot.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 阵营战中一块资源地：名字、归属、耐久、每次结算的积分，以及停在此地的守军和攻方；
    /// 前往按钮让玩家手动移动到此地（SetMove 的 Auto=false），只对己方地块和相邻地块（GetAllCanMove）显示。
    /// </summary>
    public class UIBlockShowZiYuan : MonoBehaviour
    {
        private int DiKuaiIndex;
        [SerializeField]
        private UILabel DiKuai_Name;
        [SerializeField]
        private UISprite QiZi;
        [SerializeField]
        private UIFrame_Sprite_Fill HP_Fill;
        [SerializeField]
        private UILabel HP;
        [SerializeField]
        private UILabel FenShu;
        [SerializeField]
        private Transform Cha_MTF;
        private List<UIFrame_Cha_Info> uIFrame_Cha_InfosList;
        [SerializeField]
        private GameObject MoveButton;

        private void Awake()
        {
            uIFrame_Cha_InfosList = new List<UIFrame_Cha_Info>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_Cha_InfosList, Cha_MTF);
            UIEventListener.Get(MoveButton).onClick = (a) =>
            {
                OverAllData_Controller.GameRecorder.GetZhengDouData().GetCha(1).SetMove(DiKuaiIndex, false);
                // Redrawing re-runs the move-button test, so the button hides if SetMove made this
                // plot character 1's TargetSeat.
                SetThisBlock(DiKuaiIndex);
            };
        }

        public void SetThisBlock(int Index)
        {
            // Kept for the move button, whose handler has no other way to know which plot it
            // belongs to.
            DiKuaiIndex = Index;
            ZhenYingZhenDou_Manager zhengDouData = OverAllData_Controller.GameRecorder.GetZhengDouData();
            DiKuaiData_Recorder diKuaiData = zhengDouData.GetDiKuaiData(Index);

            DiKuai_Name.text = diKuaiData.GetSettingData.GetName;
            // 旗子与地图上的地块一致
            if (diKuaiData.ZhenYingBelong == ZhenYing.Default)
            {
                QiZi.spriteName = "中立旗";
            }
            else
            {
                QiZi.spriteName = diKuaiData.ZhenYingBelong == zhengDouData.PlayZhenYing ? "我方旗" : "敌方旗";
            }
            HP.text = $"{diKuaiData.RemandHP}/{diKuaiData.MaxHP}";
            // Float division gives the fill fraction, e.g. 30 left of 120 gives 0.25.
            HP_Fill.SetFillAmount(diKuaiData.RemandHP * 1.0f / diKuaiData.MaxHP);
            FenShu.text = diKuaiData.GetSettingData.GetFenShu().ToString();
            // The button needs three things: the battle is open, character 1 is not already bound
            // for this plot, and the plot is among those the player's faction can move to.
            MoveButton.SetActive(zhengDouData.HasOpen && zhengDouData.GetCha(1).TargetSeat != Index
                && zhengDouData.GetAllCanMove(zhengDouData.PlayZhenYing).Contains(Index));

            // 先守军后攻方
            List<PlayerZhengDouRecord> records = zhengDouData.GetDef(diKuaiData.ZhenYingBelong, Index);
            // Attackers are appended after the defenders, so the frames fill defenders first, and
            // players past the frame count are not shown.
            records.AddRange(zhengDouData.GetAttacker(diKuaiData.ZhenYingBelong, Index));
            for (int i = 0; i < uIFrame_Cha_InfosList.Count; i++)
            {
                if (i < records.Count)
                {
                    uIFrame_Cha_InfosList[i].SetThisFrame(records[i]);
                }
                else
                {
                    uIFrame_Cha_InfosList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
