/*
 * Each frame, moves CulMTF back inside the screen when the sprite would pass the bottom or right
 * edge, keeping a margin of Ymove and Xmove. The limits are half the screen size minus the margin,
 * measured from a screen-centred origin.
 */
using UnityEngine;

namespace UI.FrameWork
{
    /// <summary>
    /// 智能移动自己的下面的脚本范围，让整个脚本在自己的周围的活动
    /// </summary>
    public class EasyUI_SpriteBoundaryCheck : MonoBehaviour
    {
        /// <summary>
        /// 目标下面的脚本
        /// </summary>
        public Transform CulMTF;
        /// <summary>
        /// 目标的Texture
        /// </summary>
        public UISprite uiSprite;
        /// <summary>
        /// 允许的偏移量
        /// </summary>
        public int Xmove;
        public int Ymove;

        void Start()
        {
            if (uiSprite == null)
            {
                uiSprite = GetComponent<UISprite>();
            }
        }

        void Update()
        {
            // Does nothing while no sprite was assigned or found on this object.
            if (uiSprite == null)
            {
                return;
            }
            //检查是否超出屏幕下方
            if (CulMTF.localPosition.y + transform.localPosition.y - uiSprite.height < -(Screen.height / 2 - Ymove))
            {
                // Example: with a screen height of 1080 and Ymove 20, the limit is -520. CulMTF.y
                // 0, this y -400 and height 200 put the bottom at -600, so move = |-400 - 200| -
                // 520 = 80, lifting the bottom to -520.
                int move = Mathf.Abs((int)(CulMTF.localPosition.y + transform.localPosition.y) - uiSprite.height) - (Screen.height / 2 - Ymove);
                CulMTF.localPosition += new Vector3(0, move, 0);
            }
            //检查是否超出屏幕右侧
            if (CulMTF.localPosition.x + transform.localPosition.x + uiSprite.width > (Screen.width / 2 - Xmove))
            {
                // The same correction mirrored for the right edge, moving left by the overshoot.
                int move = Mathf.Abs((int)(CulMTF.localPosition.x + transform.localPosition.x) + uiSprite.width) - (Screen.width / 2 - Xmove);
                CulMTF.localPosition += new Vector3(-move, 0, 0);
            }
        }
    }
}
