/*
 * Base component whose virtual Refresh does nothing; UIWindosRefreByTime calls it on subclasses.
 */
using FrameWorkHelper;
using UnityEngine;
using UI.FrameWork;

namespace FrameWorkHelper
{
    public class UIRefreshMono : MonoBehaviour
    {
        /// <summary>   
        /// 刷新
        /// </summary>
        public virtual void Refresh()
        { }

    }
}
