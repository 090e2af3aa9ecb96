/*
 * Changes screen size and fullscreen mode on request, then redraws UI labels. SetResolution starts
 * a coroutine that does nothing when the screen already matches. Otherwise it applies the new
 * mode, waits briefly in real time and runs RefineText, which turns every active UILabel off for
 * one frame and back on.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace FrameWorkHelper
{
    /// <summary>
    /// 控制分辨率拉伸
    /// </summary>
    public class ResolutionManager : MonoSingleton<ResolutionManager>
    {
        public Camera UICamera;

        public override void Init()
        {
            base.Init();
        }
        /// <summary>
        /// 外部调用
        /// </summary>
        /// <param name="Width"></param>
        /// <param name="Kuan"></param>
        public void SetResolution(int Width, int Kuan, bool FullScreen)
        {
            StartCoroutine(SetResolution_IE(Width, Kuan, FullScreen));
        }
        /// <summary>
        /// 刷新文本精度
        /// </summary>
        /// <returns></returns>
        IEnumerator RefineText()
        {
            // Passing false leaves inactive labels out.
            UILabel[] allLabels = FindObjectsOfType<UILabel>(false);
            foreach (var item in allLabels)
            {
                if (item != null)
                {
                    item.enabled = false;
                }
            }
            // After the one frame off, each label is enabled again; the null checks cover labels
            // destroyed during that frame.
            yield return null;
            foreach (var item in allLabels)
            {
                if (item != null)
                {
                    item.enabled = true;
                }
            }
        }
        /// <summary>
        /// 改变分辨率
        /// </summary>
        /// <returns></returns>
        IEnumerator SetResolution_IE(int Width, int Kuan, bool FullScreen)
        {
            if (Screen.width == Width && Screen.height == Kuan && Screen.fullScreen == FullScreen)
            {
                yield break;
            }
            Screen.SetResolution(Width, Kuan, FullScreen);
            // The realtime wait ignores Time.timeScale, so the redraw still follows when timeScale
            // is zero.
            yield return new WaitForSecondsRealtime(0.1f);
            StartCoroutine(RefineText());
        }
    }
}
