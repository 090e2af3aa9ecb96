/*
 * A tab for a UIPanel_JingJi_Totally_Type value that shows selection through its button's default
 * color.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_TypeChoose_UIPanel_JingJi_Totally_Type : MonoBehaviour
    {
        public UIPanel_JingJi_Totally_Type CurType;
        [SerializeField]
        private UIButton UIButton;
        public void SetState(bool State)
        {
            // Selected tabs get white; unselected tabs get Color.clear, which is fully
            // transparent.
            if (State)
            {
                //选中
                UIButton.defaultColor = Color.white;
            }
            else
            {
                UIButton.defaultColor = Color.clear;
            }
        }
    }
}
