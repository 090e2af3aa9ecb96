/*
 * Shows one reward row: the rank number, the prop name with its count, and the icon, both looked
 * up in Prop_Dic by the record's PropID.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_JJPaiHang_RewardProp : MonoBehaviour
    {
        [SerializeField]
        private UILabel Index;
        [SerializeField]
        private UILabel PropName;
        [SerializeField]
        private UISprite Icon;
        public void SetThisFrame(int PaiHangIndex,PropRecorder propRecorder)
        {
            Index.text = PaiHangIndex.ToString();
            // Name and count are joined with ×, so a count of 5 appears as the name followed by
            // ×5.
            PropName.text = $"{OverAllData_Controller.Prop_Dic[propRecorder.PropID].PropName}×{propRecorder.Nums}";
            Icon.spriteName = OverAllData_Controller.Prop_Dic[propRecorder.PropID].IconName;
        }
    } 
}
