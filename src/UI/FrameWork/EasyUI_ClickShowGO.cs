/*
 * Shows TargetGO when this object is clicked; assigning onClick with = in Awake replaces any
 * earlier click handler on the same object.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class EasyUI_ClickShowGO : MonoBehaviour
    {
        [SerializeField]
        private GameObject TargetGO;

        void Awake()
        {
            UIEventListener.Get(this.gameObject).onClick = (a) =>
            {
                TargetGO.gameObject.SetActive(true);
            };
        }
    }
}
