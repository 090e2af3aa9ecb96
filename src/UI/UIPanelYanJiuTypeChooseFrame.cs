/*
 * Marks one category tab for UIPanelYanJiu, which reads its UIPanelYanJiuType on click and calls
 * SetState to show or hide its highlight via the default color.
 */
using UnityEngine;
using FrameWorkHelper;

namespace SyviTec.UI
{
    public class UIPanelYanJiuTypeChooseFrame : MonoBehaviour
    {
        [SerializeField]
        public UIPanelYanJiuType UIPanelYanJiuType;
        [SerializeField]
        UIButton UIButton;
        public void SetState(bool State)
        {
            UIButton.defaultColor = (State) ? Color.white : Color.clear;
        }
    }
}
