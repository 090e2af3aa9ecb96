/*
 * Every frame, and also in the editor, places this object Offset units to the right of
 * TargetLabel's position plus its width, copying the label's y and z.
 */
using UnityEngine;

namespace UI.FrameWork
{
    [ExecuteInEditMode]
    public class LabelRightLabel : MonoBehaviour
    {
        [SerializeField]
        private UILabel TargetLabel;
        [SerializeField]
        private float Offset;

        private void Update()
        {
            Vector3 a = TargetLabel.transform.localPosition;
            a.x += TargetLabel.width + Offset;
            transform.localPosition = a;
        }
    }
}
