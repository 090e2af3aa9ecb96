/*
 * Shows a prop's name and icon from OverAllData_Controller.GetProp and the count the game recorder
 * holds for the same id. The values are read once per call, so callers such as a panel refresh
 * must call again to update them.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_PropNums_Show : MonoBehaviour
    {
        [SerializeField]
        private UILabel PropName;
        [SerializeField]
        private UILabel PropNums;
        [SerializeField]
        private UISprite PropIcon;
        public void SetThisFrame(int PropID)
        {
            var prop = OverAllData_Controller.GetProp(PropID);
            PropName.text = prop.PropName;
            PropNums.text = OverAllData_Controller.GameRecorder.GetPropNums(PropID).ToString();
            PropIcon.spriteName = prop.IconName;
        }
    }
}
