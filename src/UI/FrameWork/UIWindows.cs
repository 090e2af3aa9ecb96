using UnityEngine;
using System.Collections;

namespace UI.FrameWork
{
    public class UIWindows : MonoBehaviour
    {
        void Awake()
        {
            // Runs once, on first activation; subclasses override Initial for setup.
            Initial();
        }

        public virtual void SetVisible(bool state, float delay)
        {
            // Unity cannot start a coroutine on an inactive object, so an inactive panel
            // takes the new state at once.
            if (!this.gameObject.activeInHierarchy)
            {
                this.gameObject.SetActive(state);
                return;
            }
            StartCoroutine(DelaySetPanelVisible(state, delay));
        }
        public virtual void SetVisible(bool state)
        {
            this.gameObject.SetActive(state);

        }
        /// <summary>
        /// 延时显示 隐藏面板
        /// </summary>
        public IEnumerator DelaySetPanelVisible(bool state, float delay = 0)
        {
            yield return new WaitForSeconds(delay);
            this.gameObject.SetActive(state);
        }
        /// <summary>
        /// 刷新面板
        /// </summary>
        public virtual void RefreshThisPanel()
        {
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Initial()
        {

        }
    }
}
