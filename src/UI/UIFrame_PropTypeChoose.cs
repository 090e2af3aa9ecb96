/*
 * A type tab that holds the Prop_Type it filters by and forwards selection state to an
 * NGUIStateButton_NormolSprite on the same object.
 */
namespace SyviTec.UI
{
    using FrameWorkHelper;
    using global::UI.FrameWork;
    using UnityEngine;
    using SyviTec.PropSystem;

    public class UIFrame_PropTypeChoose : MonoBehaviour
    {
        [SerializeField]
        public Prop_Type Cur_Type;
        [SerializeField]
        private NGUIStateButton_NormolSprite nGUIStateButton_NormolSprite;

        /// <summary>
        /// Replaces any serialized reference with the component on this object, so the button must
        /// sit on the same GameObject.
        /// </summary>
        private void Awake()
        {
            this.nGUIStateButton_NormolSprite = base.GetComponent<NGUIStateButton_NormolSprite>();
        }

        public void SetState(bool State)
        {
            this.nGUIStateButton_NormolSprite.SetState(State);
        }
    }
}
