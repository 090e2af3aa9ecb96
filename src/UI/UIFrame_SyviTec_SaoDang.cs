/*
 * Shows one sweep-team slot: index 0 is an empty slot with the add icon and no head, any other
 * index fills the head, and Update refreshes the red point for the stored index each frame.
 */
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_SyviTec_SaoDang : MonoBehaviour
    {
        [SerializeField] public UIFrame_SyviTecHead UIFrame_SyviTecHead;
        [SerializeField] public GameObject Add_Icon;
        [SerializeField] public GameObject RedPoint;
        int CurIndex;

        public void SetThisFrame(int Index)
        {
            CurIndex = Index;
            Add_Icon.SetActive(Index == 0);
            if (Index == 0) UIFrame_SyviTecHead.gameObject.SetActive(false);
            else UIFrame_SyviTecHead.SetThisFrame(Index);
        }

        private void Update()
        {
            if(RedPoint != null)
            {
                RedPoint.SetActive( Tips_Check_Function.CheckSaoDangHead(CurIndex));
            }
        }

    }
}
