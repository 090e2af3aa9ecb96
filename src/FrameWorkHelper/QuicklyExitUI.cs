/*
 * Registers its GameObject with QuickExitUIFrameWork while enabled and removes it on disable.
 */
using FrameWorkHelper;
using UnityEngine;

namespace FrameWorkHelper
{
    public class QuicklyExitUI : MonoBehaviour
    {
        void OnEnable()
        {
            QuickExitUIFrameWork.Instance.AddGo(this.gameObject);
        }
        void OnDisable()
        {
            QuickExitUIFrameWork.Instance.ReMoveGo(this.gameObject);
        }

    }
}
