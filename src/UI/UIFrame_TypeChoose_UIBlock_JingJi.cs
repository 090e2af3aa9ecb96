/*
 * A tab that carries the UIBlockJingJi_BlockType it selects. SetState forwards the highlight to
 * the NGUIStateButton_NormolSprite on the same object.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_TypeChoose_UIBlock_JingJi : MonoBehaviour
    {
        [SerializeField]
        public UIBlockJingJi_BlockType Cur_Type;

        [SerializeField]
        NGUIStateButton_NormolSprite nGUIStateButton_NormolSprite;
        private void Awake()
        {
            // Replaces any inspector-assigned value with the component found on this object.
            nGUIStateButton_NormolSprite = GetComponent<NGUIStateButton_NormolSprite>();
        }

        public void SetState(bool State)
        {
            nGUIStateButton_NormolSprite.SetState(State);
        }
    } 
}
