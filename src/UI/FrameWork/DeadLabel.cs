/*
 * Plays an appear or disappear animation on a sprite label. Trriger(true) starts the label nearly
 * transparent at ScaleInitail, fades and scales it to full opacity and unit scale over Play_Time,
 * then shakes its position. Trriger(false) runs the reverse, from opaque at unit scale back to
 * transparent at ScaleInitail. Each call first stops the coroutine held in currentCoroutine, so a
 * new trigger replaces the previous animation. Hide cuts the animation short and makes the sprite
 * transparent at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UI.FrameWork
{
    public class DeadLabel : MonoBehaviour
    {
        /// <summary>
        /// Seconds each fade-and-scale lasts. With zero the loops are skipped and the end values
        /// are set straight away.
        /// </summary>
        public float Play_Time;

        public UISprite UISprite;

        /// <summary>
        /// Scale used while hidden: showing grows from it to 1, and hiding shrinks back to it.
        /// </summary>
        public float ScaleInitail;

        private Coroutine currentCoroutine;

        public float ShakeDuration = 0.2f; // 震动持续时间
        public float ShakeAmount = 0.1f; // 震动幅度

        public void Trriger(bool State)
        {
            if (currentCoroutine != null)
            {
                StopCoroutine(currentCoroutine);
            }

            if (State)
            {
                gameObject.SetActive(true);

                UISprite.color = new Color(UISprite.color.r, UISprite.color.g, UISprite.color.b, 0.01f);

                gameObject.transform.localScale = ScaleInitail * Vector3.one;

                // Checked because a coroutine cannot start while the object is inactive in the
                // hierarchy, which can still be the case after SetActive(true) if a parent is
                // inactive.
                if (gameObject.activeInHierarchy)
                {
                    currentCoroutine = StartCoroutine(AnimateShow());
                }

            }
            else
            {
                // Hiding still activates the object so the fade-out can play; the label ends
                // transparent but stays active.
                gameObject.SetActive(true);

                UISprite.color = new Color(UISprite.color.r, UISprite.color.g, UISprite.color.b, 1.0f);

                gameObject.transform.localScale = Vector3.one;

                if (gameObject.activeInHierarchy)
                {
                    currentCoroutine = StartCoroutine(AnimateHide());
                }

            }
        }

        private IEnumerator AnimateShow()
        {

            // Waits one frame before animating; the start colour and scale are read after that
            // wait.
            yield return null;

            float elapsedTime = 0f;

            Color startColor = UISprite.color;

            Color endColor = new Color(startColor.r, startColor.g, startColor.b, 1f);

            Vector3 startScale = gameObject.transform.localScale;

            Vector3 endScale = Vector3.one;

            while (elapsedTime < Play_Time)
            {
                // t runs from 0 toward 1; with Play_Time 0.5 and 0.25 seconds elapsed, colour and
                // scale are halfway.
                float t = elapsedTime / Play_Time;

                UISprite.color = Color.Lerp(startColor, endColor, t);

                gameObject.transform.localScale = Vector3.Lerp(startScale, endScale, t);

                elapsedTime += Time.deltaTime;

                yield return null;
            }

            // Snaps to the exact end values, since t on the last frame is still below 1.
            UISprite.color = endColor;

            gameObject.transform.localScale = endScale;

            // The shake starts only after the fade-in has finished.
            yield return StartCoroutine(Shake());

        }

        private IEnumerator AnimateHide()
        {

            yield return null;

            float elapsedTime = 0f;

            Color startColor = UISprite.color;
            Color endColor = new Color(startColor.r, startColor.g, startColor.b, 0f);

            Vector3 startScale = gameObject.transform.localScale;

            Vector3 endScale = ScaleInitail * Vector3.one;

            while (elapsedTime < Play_Time)
            {
                float t = elapsedTime / Play_Time;

                UISprite.color = Color.Lerp(startColor, endColor, t);

                gameObject.transform.localScale = Vector3.Lerp(startScale, endScale, t);

                elapsedTime += Time.deltaTime;

                yield return null;
            }

            UISprite.color = endColor;

            gameObject.transform.localScale = endScale;
        }

        private IEnumerator Shake()
        {
            Vector3 originalPos = gameObject.transform.localPosition;

            float elapsed = 0f;

            while (elapsed < ShakeDuration)
            {
                // Each frame picks a fresh random offset of up to ShakeAmount on x and y around
                // the saved position; the offsets do not add up from frame to frame.
                float x = Random.Range(-1f, 1f) * ShakeAmount;

                float y = Random.Range(-1f, 1f) * ShakeAmount;

                gameObject.transform.localPosition = originalPos + new Vector3(x, y, 0);

                elapsed += Time.deltaTime;

                yield return null;
            }
            // Ends at originalPos.
            gameObject.transform.localPosition = originalPos;
        }

        public void Hide()
        {
            // Stops whatever animation is running and makes the sprite invisible at once, without
            // changing its scale or whether it is active.
            StopAllCoroutines();
            Color c = UISprite.color;
            UISprite.color = new Color(c.r, c.g, c.b, 0);
        }


        void OnDisable()
        {
            // An animation cut short here does not resume when the object is enabled again; the
            // label keeps its mid-animation colour and scale until Trriger is called.
            StopAllCoroutines();
        }
    }
}
