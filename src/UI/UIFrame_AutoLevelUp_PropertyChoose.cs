/*
 * Checkbox row for one property type: Awake sets its label from the enum name through TextHelper,
 * and SetState ticks the box only when the given target equals PropertyTye.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_AutoLevelUp_PropertyChoose : MonoBehaviour
    {
        [SerializeField]
        public PropertyTypeEnum PropertyTye;
        [SerializeField]
        private UILabel Property_Name;
        [SerializeField]
        public UI_CheckBox UI_CheckBox;
        private void Awake()
        {
            Property_Name.text = FrameWorkHelper.TextHelper.GetTureText(PropertyTye.ToString());
        }

        public void SetState(PropertyTypeEnum CurTarget)
        {
            UI_CheckBox.SetState(CurTarget == PropertyTye);
        }
    }
}
