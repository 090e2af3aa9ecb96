/*
 * Fades a UISprite in by raising its alpha from 0 to 1 over changeDuration seconds of unscaled
 * time while keeping its RGB. OpenAnima restarts the fade, and Finish makes the sprite fully
 * opaque at once.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class UI_Anima_Sprite_Color_A : MonoBehaviour
    {
        [SerializeField]
        private UISprite UISprite;

        [SerializeField]
        private float changeDuration = 0.3f; // 要变化的时间长度，以秒为单位

        private float currentValue;

        public bool isAnimationStarted = false;

        void Update()
        {
            if (isAnimationStarted)
            {
                // Example: with changeDuration 0.3 and a frame time of 0.02, alpha rises by about
                // 0.067 per frame and reaches 1 after 15 frames.
                float adjustedChange = (1 - 0) / changeDuration * Time.unscaledDeltaTime;
                currentValue += adjustedChange;

                // Alpha may pass 1 on the final step; the clamp below fixes it in the same frame.
                UISprite.color = new Color(UISprite.color.r, UISprite.color.g, UISprite.color.b, currentValue);

                if (currentValue >= 1)
                {
                    currentValue = 1;

                    UISprite.color = new Color(UISprite.color.r, UISprite.color.g, UISprite.color.b, 1);

                    isAnimationStarted = false;
                }
            }
        }

        public void OpenAnima()
        {
            gameObject.SetActive(true);

            UISprite.color = new Color(UISprite.color.r, UISprite.color.g, UISprite.color.b, 0.0f);

            currentValue = 0;

            isAnimationStarted = true;
        }


        public void Finish()
        {
            // Can be called mid-fade: it ends the fade and leaves currentValue at 1.
            isAnimationStarted = false;
            gameObject.SetActive(true);

            UISprite.color = new Color(UISprite.color.r, UISprite.color.g, UISprite.color.b, 1);

            currentValue = 1;
        }

    }
}
