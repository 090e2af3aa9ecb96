/*
 * Shows a smoothed FPS reading in a label, and turns off vsync so the configured target frame rate
 * takes effect.
 */
using UnityEngine;

namespace FrameWorkHelper
{

    public class FPSCounter : MonoBehaviour
    {
        [SerializeField] private UILabel fpsText;
        private float deltaTime = 0.0f;
        [SerializeField] private int targetFrameRate = 144;
        private void Start()
        {
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = targetFrameRate;
        }
        private void Update()
        {
            // Each frame moves the average 10% toward this frame's unscaled time, smoothing out
            // jitter.
            deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
            int fps = Mathf.FloorToInt(1 / deltaTime);
            fpsText.text = fps.ToString();

        }
    }
}
