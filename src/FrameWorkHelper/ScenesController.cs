using System.Collections;

using UI.FrameWork;

using UnityEngine;
using UnityEngine.SceneManagement;
using SyviTec;

namespace FrameWorkHelper
{
    /// <summary>
    /// 场景控制器.这个的所有方法都最好从这里调用
    /// </summary>
    public class ScenesController : MonoSingleton<ScenesController>
    {
        /// <summary>
        /// 指向转场景的UI
        /// </summary>
        [SerializeField]
        UILoadingPanel UILoadingPanel;
        /// <summary>
        /// 场景加载完后的回调
        /// </summary>
        public System.Action _afterLoadingScenes;
        /// <summary>
        /// 通过过度页面转场景
        /// </summary>
        /// <param name="ScenesName"></param>
        /// 传入的场景名字
        public void LoadSceneWithTansitionScene(string ScenesName, System.Action fore_hander = null, System.Action hander = null)
        {//加载界面
            // The loading panel is shown before the optional pre-callback runs, so that callback
            // already sees the panel active.
            UILoadingPanel.EnterThisPanelForTrueLoadScenes();
            fore_hander?.Invoke();
            //开启协程,加载场景
            StartCoroutine(LoadSceneAsync(ScenesName, hander));
        }
        /// <summary>
        /// 加载场景异步,需要加载的场景,以及当场景加载完成后的回调
        /// </summary>
        /// <param name="ScenesName"></param>
        /// <param name="hander"></param>
        /// <returns></returns>
        IEnumerator LoadSceneAsync(string ScenesName, System.Action hander)


        {
            // Waiting two frames gives the loading panel time to render before the synchronous
            // part of LoadSceneAsync can stall the frame.
            yield return null;
            yield return null;
            //调用sceneManager的激活异步函数
            AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(ScenesName);
            // The passed callback is invoked only when one was given.
            if (hander != null)
            {
                hander();
            }
            //是否将asyn控制的场景做好,设置为true,则为场景加载完成。
            asyncOperation.allowSceneActivation = true;
            // Unity reports progress up to 0.9 until activation, so adding 0.1 maps it onto 0.1 to
            // 1.0; for example, progress 0.45 fills the bar to 0.55.
            while (!asyncOperation.isDone)
            {
                //切换场景
                yield return new WaitForSeconds(0.05f);
                //场景限制是0.9,这里面数转换百分比
                UILoadingPanel.UISlider.SetFillAmount(asyncOperation.progress + 0.1f);

                // This is called directly as well as from the panel's Update, so the label matches
                // the new fill in the same frame.
                UILoadingPanel.refrePercent();
                yield return null;
            }
        }
    }



}
