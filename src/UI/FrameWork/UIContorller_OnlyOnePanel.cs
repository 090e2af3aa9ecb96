/*
 * Makes opening one panel hide the others in its group, with two separate groups. CallBackSC and
 * CallBackSC_2, placed on panel objects, report themselves to the static Instance when enabled.
 * The controller then hides every other UIWindows in Panel or Panel_2 respectively. ShowAny and
 * ShowAny_1 report whether any panel of a group is active in the hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI.FrameWork
{
    public class CallBackSC : MonoBehaviour
    {
        void OnEnable()
        {
            // Needs Instance to be set already by the controller's Awake; if Instance is still
            // null when this runs, the call throws.
            UIContoller_OnlyOnePanel.Instance.SetOnlyShow(this.gameObject);
        }
    }


    public class CallBackSC_2 : MonoBehaviour
    {
        void OnEnable()
        {
            UIContoller_OnlyOnePanel.Instance.SetOnlyShow_1(this.gameObject);
        }
    }

    public class UIContoller_OnlyOnePanel : MonoBehaviour
    {
        [SerializeField]
        private List<UIWindows> Panel;

        public static UIContoller_OnlyOnePanel Instance;


        void Awake()
        {
            // If several controllers exist, the last one to wake becomes Instance; the field is
            // never cleared.
            Instance = this;
        }

        [SerializeField]
        private List<UIWindows> Panel_2;


        public void SetOnlyShow(GameObject gameObject)
        {
            foreach (var item in Panel)
            {
                // Compares GameObjects, so a panel is spared only when the callback sits on the
                // same object as its UIWindows.
                if (item.gameObject != gameObject)
                {
                    item.SetVisible(false);
                }
            }
        }

        public bool ShowAny()
        {
            foreach (var item in Panel)
            {
                if (item.gameObject.activeInHierarchy)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ShowAny_1()
        {
            foreach (var item in Panel_2)
            {
                if (item.gameObject.activeInHierarchy)
                {
                    return true;
                }
            }
            return false;
        }

        public void SetOnlyShow_1(GameObject gameObject)
        {
            foreach (var item in Panel_2)
            {
                if (item.gameObject != gameObject)
                {
                    item.SetVisible(false);
                }
            }
        }

    }
}
