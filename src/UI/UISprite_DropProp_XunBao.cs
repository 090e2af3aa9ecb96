/*
 * Same drop, wait and fly-to-end animation as the plain drop icon, but for the XunBao panel: the
 * arc runs in local space, the end object comes from UIPanel_Drop_XunBao without a prop ID, and
 * the prop is added to the XunBao manager's GetProp list by ID and count through PropHelper.
 * propPending again lets either the finished flight or a disable partway add it, not both.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UISprite_DropProp_XunBao : MonoBehaviour
    {
        private PropRecorder PropRecorder;
        private bool propPending;

        [SerializeField] private UISprite Prop_Icon;
        public float parabolaHeightFactor = 0.2f;
        /// <summary>
        /// Drop and final-leg times are shorter than the plain drop icon's 0.5 s each.
        /// </summary>
        public float timer_DropTime = 0.4f;
        public float WaitTime = 0.5f;
        public float MoveToEndTime = 0.3f;

        public void SetThisFrame(PropRecorder propRecorder, Vector3 StartPostion, Vector3 EndPostion)
        {
            gameObject.SetActive(true);
            transform.localScale = Vector3.one;
            PropRecorder = propRecorder;
            propPending = true;
            Prop_Icon.spriteName = OverAllData_Controller.GetProp(PropRecorder.PropID).IconName;
            StartCoroutine(MovePropWithParabola(transform, StartPostion, EndPostion, timer_DropTime));
        }


        IEnumerator MovePropWithParabola(Transform propTransform, Vector3 startPos, Vector3 targetPos, float duration)
        {
            float elapsedTime = 0f;

            while (elapsedTime < duration)
            {
                float t = elapsedTime / duration;
                float height = parabolaHeightFactor * Mathf.Sin(Mathf.PI * t);
                Vector3 position = Vector3.Lerp(startPos, targetPos, t);
                // The arc is set in localPosition, so startPos and targetPos are in the parent's
                // space and parabolaHeightFactor is a local height.
                propTransform.localPosition = position + new Vector3(0f, height, 0f);

                elapsedTime += Time.unscaledDeltaTime;
                yield return null;
            }

            propTransform.localPosition = targetPos;

            float waitElapsed = 0f;
            while (waitElapsed < WaitTime)
            {
                waitElapsed += Time.unscaledDeltaTime;
                yield return null;
            }

            GameObject EndPropObject = FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Drop_XunBao>().GetPropEndPotion();
            // targetPos is switched to the current world position because the final leg lerps in
            // world space toward the end object's world position; the local landing point would be
            // the wrong start.
            targetPos = propTransform.position;
            if (EndPropObject != null)
            {
                Vector3 endPos = EndPropObject.transform.position;
                float moveElapsed = 0f;
                while (moveElapsed < MoveToEndTime)
                {
                    float t = moveElapsed / MoveToEndTime;
                    propTransform.position = Vector3.Lerp(targetPos, endPos, t);
                    moveElapsed += Time.unscaledDeltaTime;
                    yield return null;
                }
                propTransform.position = endPos;
                propTransform.localScale = Vector3.zero;

            }

            EndMove();
        }


        public void EndMove()
        {
            // Cleared before SetActive(false) so the OnDisable that deactivation triggers does not
            // add the prop again.
            propPending = false;
            PropHelper.ChangePropInPropList(OverAllData_Controller.GameRecorder.GetXunBaoManager().GetProp, PropRecorder.PropID, PropRecorder.Nums);
            this.gameObject.SetActive(false);
        }

        private void OnDisable()
        {
            // Disabling cancels the flight; a prop still in flight is added at once.
            StopAllCoroutines();
            if (propPending)
            {
                propPending = false;
                PropHelper.ChangePropInPropList(OverAllData_Controller.GameRecorder.GetXunBaoManager().GetProp, PropRecorder.PropID, PropRecorder.Nums);
            }
        }
    }
}
