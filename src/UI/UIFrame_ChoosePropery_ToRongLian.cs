/*
 * A selectable property entry whose label is the localized name of its PropertyTypeEnum value; its
 * button runs ClickEvent.
 */
namespace SyviTec.UI
{
    using FrameWorkHelper;
    using UnityEngine;
    using SyviTec.CharacterSystem;

    public class UIFrame_ChoosePropery_ToRongLian : MonoBehaviour
    {
        [SerializeField]
        private PropertyTypeEnum PropertyTypeEnum;
        [SerializeField]
        private GameObject BackButton;
        [SerializeField]
        private GameObject Pic_Right;
        [SerializeField]
        private UILabel Pro_Name;

        /// <summary>
        /// The label is set once here from the serialized enum value, so changing PropertyTypeEnum
        /// later does not update the text.
        /// </summary>
        private void Awake()
        {
            UIEventListener.Get(this.BackButton.gameObject).onClick = delegate (GameObject a) {
                this.ClickEvent();
            };
            this.Pro_Name.text = TextHelper.GetTureText(this.PropertyTypeEnum.ToString());
        }

        private void ClickEvent()
        {
            this.SetThisFrame();
        }

        public void SetThisFrame()
        {
        }
    }
}
