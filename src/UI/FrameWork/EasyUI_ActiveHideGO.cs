/*
 * Deactivates TargetGO both when this component is enabled and when it is disabled, so TargetGO
 * starts hidden each time this object is shown.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class EasyUI_ActiveHideGO : MonoBehaviour
    {
        [SerializeField]
        private GameObject TargetGO;

        void OnEnable()
        {
            TargetGO.gameObject.SetActive(false);
        }

        void OnDisable()
        {
            TargetGO.gameObject.SetActive(false);
        }
    }
}
