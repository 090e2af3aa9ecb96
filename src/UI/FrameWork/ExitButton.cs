/*
 * Closes the enclosing panel when this button is clicked. With ToParentUIWindowsExit it hides the
 * UIWindows on the parent, or failing that the one on the grandparent. With ToParentGOExit it
 * deactivates the parent object. If both flags are set the first one wins, and if neither is set a
 * click only logs a message.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class ExitButton : MonoBehaviour
    {
        public bool ToParentUIWindowsExit; // 退出到父级UI窗口

        public bool ToParentGOExit; // 退出到父级GameObject

        void Awake()
        {

            UIEventListener.Get(this.gameObject).onClick = (a) =>
            {
                ExitClickEvent();
            };

        }

        private void ExitClickEvent()
        {
            // Only the left mouse button passes: NGUI reports -1 for it, while touches and the
            // other buttons get other IDs.
            if (UICamera.currentTouchID != -1)
            {
                return;
            }

            if (ToParentUIWindowsExit)
            {
                // Looks up at most two levels; if neither the parent nor the grandparent has a
                // UIWindows, nothing is closed.
                if (transform.parent.GetComponent<UIWindows>() == null)
                {
                    var temp = transform.parent.parent.GetComponent<UIWindows>();
                    if (temp != null)
                    {
                        temp.SetVisible(false);
                    }
                }
                else
                {
                    transform.parent.GetComponent<UIWindows>().SetVisible(false);
                }
            }
            else if (ToParentGOExit)
            {
                var go = transform.parent.gameObject;
                if (go == null)
                {
                    Debug.Log("退出按钮获取父物体错误");
                    return;
                }
                go.SetActive(false);
            }
            else
            {
                Debug.Log("退出按钮未设置");
            }
        }
    }
}
