/*
 * Calls Refresh repeatedly on a window while this component is enabled. Awake finds up to two
 * targets on the same object: an IRefreInterface taken from UIWindows and a UIRefreshMono. The
 * coroutine started in OnEnable waits half a second, then refreshes both every RefreshTimer
 * seconds until OnDisable stops it.
 */
using FrameWorkHelper;

using System.Collections;

using UI.FrameWork;

using UnityEngine;

namespace FrameWorkHelper
{
    public class UIWindosRefreByTime : MonoBehaviour
    {

        [SerializeField]
        public IRefreInterface refreTarget;
        [SerializeField]
        public UIRefreshMono UIRefreshMono;
        public float RefreshTimer = 0.1f;
        private void Awake()
        {
            if (refreTarget == null)
            {
                // The as cast gives null when the UIWindows component does not implement
                // IRefreInterface.
                refreTarget = gameObject.transform.GetComponent<UIWindows>() as IRefreInterface;
            }
            //ui_refre 刷新界面的 脚本
            if (UIRefreshMono == null)
            {
                UIRefreshMono = gameObject.transform.GetComponent<UIRefreshMono>();
            }
            // With no target at all, the component switches itself off.
            if (refreTarget == null && UIRefreshMono == null)
            {
                print("有错位.不能刷新");
                print(gameObject.name);
                this.enabled = false;
            }

        }
        private void OnEnable()
        {
            StartCoroutine(ReFreByTime());
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        IEnumerator ReFreByTime()
        {
            yield return new WaitForSeconds(0.5f);
            while (true)
            {
                if (refreTarget != null)
                {
                    refreTarget.Refresh();
                }
                if (UIRefreshMono != null)
                {
                    UIRefreshMono.Refresh();
                }
                // WaitForSeconds follows Time.timeScale, and each interval lasts at least one
                // frame.
                yield return new WaitForSeconds(RefreshTimer);
            }
        }

    }
}
