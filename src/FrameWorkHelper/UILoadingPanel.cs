/*
 * Shows the loading screen with a random background, animated text and a percentage read from a
 * fill bar. Activating it runs OnEnable, which sets the picture, puts the bar at 0.1 and starts
 * the text animation, and Update rewrites the percentage every frame. For a real scene load,
 * ScenesController activates the panel and advances the bar. For a fake load, FakeJinDu fills the
 * bar itself and hides the panel when it is nearly full.
 */
using System.Collections;
using System.Collections.Generic;

using UI.FrameWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace FrameWorkHelper
{
    /// <summary>
    /// 场景随机出现的加载UI,可随机出现背景,进度等.该UI是转场时在底部出现的UI,需要被场景控制器控制
    /// 
    /// 敌方伪造加载时,可以调用随机背景,
    /// </summary>
    public class UILoadingPanel : MonoBehaviour
    {
        /// <summary>
        /// 背景图片
        /// </summary>
        [SerializeField]
        UITexture UITexture;
        /// <summary>
        /// 随机出现的图片,数量可配置
        /// </summary>
        [SerializeField]
        List<Sprite> RandomBack;
        /// <summary>
        /// 讲解文字,调用csv表格
        /// </summary>
        [SerializeField]
        UILabel LoadingText;
        [SerializeField]
        UILabel PercentLabel;
        /// <summary>
        /// 进度条SLider
        /// </summary>
        public UIFrame_Sprite_Fill UISlider;
        /// <summary>
        /// 场景控制器调用,加载真正的场景
        /// </summary>
        public void EnterThisPanelForTrueLoadScenes()
        {
            // Activating the panel runs OnEnable.
            this.gameObject.SetActive(true);
        }
        /// <summary>
        /// 设置随机讲解的动画,绑定讲解和背景图
        /// </summary>
        private void OnEnable()
        {
            UITexture.mainTexture = RandomBack.GetRandomObjectInList().texture;
            UISlider.SetFillAmount(0.1f);
            StartCoroutine(LoadingTextGo());
        }
        private void OnDisable()
        {
            // Stops LoadingTextGo and FakeJinDu, whose loops never end on their own.
            StopAllCoroutines();
        }
        private void Update()
        {
            refrePercent();
        }
        public void refrePercent()
        {
            // Truncates to a whole percent: 0.456 shows 45%.
            PercentLabel.text = ((int)(UISlider.Value * 100)).ToString() + "%";
        }
        /// <summary>
        /// 这个方法一直在展示
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadingTextGo()
        {
            while (true)
            {
                LoadingText.text += ".";
                // The text resets once it reaches seven characters, so a three-character base text
                // cycles through zero to three dots.
                if (LoadingText.text.Length >= 7)
                {
                    LoadingText.text = "载入中".GetTureText();
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
        /// <summary>
        /// 伪造加载界面
        /// </summary>
        /// <param name="Time"></param>
        public void EnterThisPanelForFake(float Time)
        {
            UISlider.SetFillAmount(0);
            // When the panel was inactive, OnEnable then moves the bar up to 0.1. The coroutine
            // starts after activation because an inactive object cannot run one.
            gameObject.SetActive(true);
            StartCoroutine(FakeJinDu(Time));
        }
        public IEnumerator FakeJinDu(float Time)
        {
            while (true)
            {
                // Each 0.02 s step adds 1/(Time*35). From empty, Time 2 gives steps of 1/70, so
                // about 70 steps or roughly 1.4 s when frames keep up.
                UISlider.SetFillAmount(UISlider.Value + 1f / (Time * 35));
                yield return new WaitForSeconds(0.02f);
                if (UISlider.Value > 0.99)
                {
                    // Hiding the panel runs OnDisable, which stops this loop.
                    this.gameObject.SetActive(false);
                }
            }


        }



    }

}
