/*
 * Exposes a UISprite's fillAmount: Value reads it and SetFillAmount writes it directly, with no
 * animation or clamping.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class UIFrame_Sprite_Fill : MonoBehaviour
    {
        [SerializeField]
        private UISprite UISprite;

        public float Value
        {
            get { return UISprite.fillAmount; }
        }

        public void SetFillAmount(float targetFill)
        {
            UISprite.fillAmount = targetFill;
        }
    }
}
