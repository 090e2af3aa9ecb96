/*
 * Holds a map-setting panel type and forwards its selected state to the
 * NGUIStateButton_NormolSprite on the same GameObject.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UITypeChoose_MapSetting_PanelType : MonoBehaviour
    {
        public MapSetting_PanelType mapSetting_PanelType;

        public void SetState(bool State)
        {
            GetComponent<NGUIStateButton_NormolSprite>().SetState(State);
        }
    }
}
