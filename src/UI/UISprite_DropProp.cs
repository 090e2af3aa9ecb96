/*
 * Animates one dropped prop icon from its spawn point to a landing point, pauses, flies it to the
 * end object UIPanel_DropProp picks for its prop ID, then adds the prop through
 * GameRecorder.ChangeProp. propPending keeps a finished flight and a disable partway from both
 * adding the same prop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    //乱飞的道具
    public class UISprite_DropProp : MonoBehaviour
    {
        private PropRecorder PropRecorder;
        private bool propPending;
        [SerializeField]  private UISprite Prop_Icon;
        /// <summary>
        /// Peak extra height of the arc, reached halfway through the drop.
        /// </summary>
        public float parabolaHeightFactor = 0.2f;
        public float timer_DropTime = 0.5f;
        public float WaitTime = 0.5f;
        public float MoveToEndTime = 0.5f;
        public void SetThisFrame(PropRecorder propRecorder, Vector3 StartPostion, Vector3 EndPostion)
        {
            gameObject.SetActive(true);
            // Scale is reset because a flight that reaches an end object leaves the icon at scale
            // zero.
            transform.localScale = Vector3.one;
            PropRecorder = propRecorder;
            Prop_Icon.spriteName = OverAllData_Controller.GetProp(PropRecorder.PropID).IconName;
            propPending = true;
            StartCoroutine(MovePropWithParabola(transform, StartPostion, EndPostion, timer_DropTime));
        }

        void Arrive()
        {
            OverAllData_Controller.GameRecorder.ChangeProp(PropRecorder, true, true);
            this.gameObject.SetActive(false);
        }


        IEnumerator MovePropWithParabola(Transform propTransform, Vector3 startPos, Vector3 targetPos, float duration)
        {
            float elapsedTime = 0f;
            // 计算抛物线轨迹
            while (elapsedTime < duration)
            {
                // t runs from 0 towards 1 and sin(πt) lifts the icon most at t = 0.5, so with 0.2
                // the arc peaks 0.2 above the straight line and returns to it at the end. Unscaled
                // time keeps the flight moving while timeScale is 0.
                float t = elapsedTime / duration;
                float height = parabolaHeightFactor * Mathf.Sin(Mathf.PI * t);  // 根据时间计算高度（抛物线效果）
                Vector3 position = Vector3.Lerp(startPos, targetPos, t);  // 根据时间t进行线性插值获取当前位置
                propTransform.position = position + new Vector3(0f, height, 0f);  // 增加Y轴上的抛物线效果

                elapsedTime += Time.unscaledDeltaTime;
                yield return null;
            }

            // The last loop step ends with t below 1, so the landing point is set exactly here.
            propTransform.position = targetPos;

            float waitElapsed = 0f;
            while (waitElapsed < WaitTime)
            {
                waitElapsed += Time.unscaledDeltaTime;
                yield return null;
            }

            GameObject EndPropObject = FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_DropProp>().GetPropEndPotion(PropRecorder.PropID);
            // With no end object the icon skips the final leg and is added where it landed.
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

        private void EndMove()
        {
            // Cleared before SetActive(false), since deactivating runs OnDisable, which would
            // otherwise add the prop a second time.
            propPending = false;
            OverAllData_Controller.GameRecorder.ChangeProp(PropRecorder, true, true);
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Disabling stops the flight; an icon disabled mid-flight still adds its prop.
        /// </summary>
        private void OnDisable()
        {
            StopAllCoroutines();
            if (propPending)
            {
                propPending = false;
                OverAllData_Controller.GameRecorder.ChangeProp(PropRecorder, true, true);
            }
        }
    }
}
