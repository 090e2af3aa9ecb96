/*
 * Shows one PinZhi's localized name together with its value in the current and the next
 * EquipLevel_PercentTable. Both values go through CalculatePercentage with a base of 1000. Index
 * is zero-based, while the text key adds 1, so Index 0 reads "PinZhi_1".
 */
using FrameWorkHelper;
using System;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_MakeEquipPercent : MonoBehaviour
    {
        [SerializeField]
        UILabel PinZhi;

        [SerializeField]
        UILabel PercentLabel;

        [SerializeField]
        UILabel NextPercentLabel;

        public void SetThisFrame(int Index, EquipLevel_PercentTable CurTable, EquipLevel_PercentTable NextTable)
        {
            this.gameObject.SetActive(true);

            PinZhi.text = TextHelper.GetTureText("PinZhi_" + (Index + 1));

            PercentLabel.text = ToolClass.CalculatePercentage(CurTable.Percent[Index], 1000);
            NextPercentLabel.text = ToolClass.CalculatePercentage(NextTable.Percent[Index], 1000);


        }
    }

}
