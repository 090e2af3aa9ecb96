/*
 * Shows one map tile: its small picture comes from the map config by index, and its button colour
 * marks whether it is highlighted. An optional red point is polled every frame.
 */
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_MapFrame: MonoBehaviour
    {
        [HideInInspector]
        public int MapIndex;

        [SerializeField] UITexture Map_Back;
        [SerializeField] UIButton Button;
        [SerializeField] public GameObject RedPoint;

        public void SetTshiFrame(int _MapIndex)
        {
            gameObject.SetActive(true);
            MapIndex = _MapIndex;
            // MapIndex must be a key of MapDic; it is also kept for the red-point check in Update.
            Map_Back.mainTexture = ConfigDataControllerCenter.Instance.MapDic[MapIndex].Map_Pic_S_Color.texture;
            // Every newly set tile starts in the unhighlighted state.
            SetState(false);

        }

        public void SetState(bool State)
        {
            if (State)
            {
                Button.defaultColor = Color.white;
            }
            else
            {
                // When not highlighted, the button's default colour is fully transparent.
                Button.defaultColor = Color.clear;
            }
        }

        private void Update()
        {
            // RedPoint is optional; tiles without one skip the per-frame check.
            if (RedPoint != null)
            {
                RedPoint.SetActive(Tips_Check_Function.CanMapClick(this.MapIndex));
            }
        }
    }
}
