/*
 * Spins the object about z at rotationSpeed degrees per second using unscaled time, so it keeps
 * turning even when Time.timeScale is 0.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class UI_Anim_Rotate : MonoBehaviour
    {
        public float rotationSpeed = 30f; // 旋转速度，单位是度/秒

        void Update()
        {
            float adjustedRotation = rotationSpeed * Time.unscaledDeltaTime;
            transform.Rotate(0, 0, adjustedRotation);
        }

        public void OpenAnim()
        {
            gameObject.SetActive(true);
        }


    }
}
