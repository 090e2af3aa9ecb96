/*
 * Runs a one-shot intro effect. OpenAnima enlarges targetTransform to initialScale, activates the
 * object and starts two iTween tweens of equal length: one adds rotationCycles full turns in the
 * negative z direction, and one shrinks the scale back to 1. When the scale tween completes,
 * iTween calls OnAnimationComplete on this object, which snaps rotation and scale to rest and
 * shakes the UI camera. Finish jumps to the rest state, stopping the tweens on all three objects
 * and returning the camera to its local origin.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class UI_Anim_Rotate_Scale_ShakeCam : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTransform; // 目标Transform

        [SerializeField]
        private UICamera uiCamera; // UI相机

        public float duration = 2f; // 总持续时间
        public int rotationCycles = 10; // 旋转圈数

        public float cameraShakeDuration = 0.5f; // 摇晃持续时间
        public float cameraShakeMagnitude = 0.1f; // 摇晃幅度

        public float initialScale = 5f;

        public bool isAnimationStarted = false;

        public void OpenAnima()
        {
            // Set before activating, so the first visible frame already shows the enlarged scale.
            targetTransform.localScale = Vector3.one * initialScale;

            gameObject.gameObject.SetActive(true);

            StartAnimation();

            isAnimationStarted = true;
        }

        private void StartAnimation()
        {
            // 计算目标角度
            Vector3 rotationAmount = new Vector3(0, 0, -360f * rotationCycles);
            // Linear easing; 10 cycles over 2 seconds turns a steady 3600 degrees in total, 1800
            // per second.
            iTween.RotateAdd(targetTransform.gameObject, iTween.Hash(
                "z", rotationAmount.z,
                "time", duration,
                "easetype", iTween.EaseType.linear,
                "ignoretimescale", true
            ));

            // 执行缩放动画
            iTween.ScaleTo(targetTransform.gameObject, iTween.Hash(
                "scale", Vector3.one,
                "time", duration,
                "easetype", iTween.EaseType.linear,
                "ignoretimescale", true,
                "oncomplete", "OnAnimationComplete",
                "oncompletetarget", gameObject
            ));
        }

        /// <summary>
        /// Found by name through the oncomplete string on the scale tween, so renaming this method
        /// stops the shake from ever being called.
        /// </summary>
        private void OnAnimationComplete()
        {
            // 摇晃UI相机
            targetTransform.localRotation = Quaternion.Euler(Vector3.zero);
            targetTransform.localScale = Vector3.one;
            ShakeCamera();
        }

        private void ShakeCamera()
        {


            // ignoretimescale keeps the shake running while the game is paused, like the tweens
            // before it.
            iTween.ShakePosition(uiCamera.gameObject, iTween.Hash(
                "amount", new Vector3(cameraShakeMagnitude, cameraShakeMagnitude, 0),
                "time", cameraShakeDuration,
                "ignoretimescale", true
            ));
        }

        public void Finish()
        {
            gameObject.SetActive(true);
            StopAllCoroutines();
            isAnimationStarted = false;
            // iTween tweens are attached to the objects they animate, so each object is stopped
            // separately.
            iTween.Stop(gameObject);
            iTween.Stop(targetTransform.gameObject);
            iTween.Stop(uiCamera.gameObject);
            targetTransform.localRotation = Quaternion.Euler(Vector3.zero);
            targetTransform.localScale = Vector3.one;
            uiCamera.transform.localPosition = Vector3.zero; // 重置相机位置
        }



        void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
