/*
 * Shows TrueShow_GO only while the state passed to SetState is true.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class UI_CheckBox : MonoBehaviour
    {
        [SerializeField]
        private GameObject TrueShow_GO;

        public void SetState(bool True)
        {
            TrueShow_GO.SetActive(True);
        }
    }
}
