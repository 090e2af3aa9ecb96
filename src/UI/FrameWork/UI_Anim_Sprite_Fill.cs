/*
 * Fills a UISprite from empty to full over changeDuration seconds of unscaled time once OpenAnima
 * is called; Finish jumps straight to full and stops the animation.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class UI_Anim_Sprite_Fill : MonoBehaviour
    {
        [SerializeField]
        private UISprite UISprite;

        [SerializeField]
        public float changeDuration = 0.3f; // 要变化的时间长度，以秒为单位

        private float currentValue;

        public bool isAnimationStarted = false;

        void Update()
        {
            if (isAnimationStarted)
            {
                // Rate is one full fill per changeDuration: 0.3 seconds at 60 frames per second
                // adds about 0.056 per frame.
                float adjustedChange = (1 - 0) / changeDuration * Time.unscaledDeltaTime;
                currentValue += adjustedChange;

                UISprite.fillAmount = currentValue;

                // Clamped because the final step usually overshoots 1.
                if (currentValue >= 1)
                {
                    currentValue = 1;

                    UISprite.fillAmount = 1;

                    isAnimationStarted = false;
                }
            }
        }

        public void OpenAnima()
        {
            UISprite.fillAmount = currentValue = 0;

            gameObject.SetActive(true);


            isAnimationStarted = true;
        }


        public void Finish()
        {
            gameObject.SetActive(true);

            UISprite.fillAmount = currentValue = 1;


            isAnimationStarted = false;
        }

    }
}
