/*
 * Fills one drop entry from a PropRecorder. The prop looked up by PropID gives the icon and the
 * name, which is shown with the recorder's count, and the percent is shown as a value out of 1000.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_DropPercent : MonoBehaviour
    {

        [HideInInspector]
        public PropRecorder propRecorder;
        [SerializeField]
        UISprite Icon;
        [SerializeField]
        UILabel PropName;
        [SerializeField]
        UILabel Percent;

        public void SetThisFrame(PropRecorder _propRecorder, int _Percent)
        {
            gameObject.SetActive(true);
            propRecorder = _propRecorder;
            var Prop = OverAllData_Controller.GetProp(propRecorder.PropID);
            Icon.spriteName = Prop.IconName;
            PropName.text = string.Format("{0}×{1}", Prop.PropName_Lv, propRecorder.Nums);
           
            // Only the top is capped: 1250 becomes 1000, while 250 stays as it is and is passed as
            // 250 of 1000.
            if(_Percent > 1000)
            {
                _Percent = 1000;
            }
            Percent.text =FrameWorkHelper.ToolClass.CalculatePercentage(_Percent, 1000);
        }

    }
}
