/*
 * Sets UI label texts from keys through TextHelper and sets them again after a language switch.
 * Each Text_Multilanguage looks up its key on Awake. Text_Manager's Init collects all of them,
 * inactive ones included, and Refresh reapplies the lookup to that cached set when
 * PlayerSettingData.ChangeLanguage calls it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FrameWorkHelper
{
    /// <summary>
    /// 只需要切场景时刷新一次UI
    /// </summary>
    public class Text_Manager : MonoSingleton<Text_Manager>
    {
        private Text_Multilanguage[] uILabels;
        public override void Init()
        {
            base.Init();
            // The array is captured once, so components created later are not refreshed by
            // Refresh.
            uILabels = FindObjectsOfType<Text_Multilanguage>(true);
            foreach (var item in uILabels)
            {
                item.ChuShiHua();
            }
        }
        /// <summary>
        /// 刷新语言
        /// </summary>
        public void Refresh()
        {
            foreach (var item in uILabels)
            {
                item.RefreText();
            }
        }
    }

    /// <summary>
    /// 文本多语言.语言控制器压力会变大
    /// </summary>
    public class Text_Multilanguage : MonoBehaviour
    {
        [SerializeField]
        private string Text_Key = "UI_";
        private UILabel uilabel;
        private void Awake()
        {
            ChuShiHua();
        }
        /// <summary>
        /// 初始化,控制器调用
        /// </summary>
        public void ChuShiHua()
        {
            // The UILabel is found once and cached; without one, RefreText does nothing.
            if (uilabel == null)
            {
                uilabel = GetComponent<UILabel>();
            }
            if (uilabel == null)
            {
                Debug.Log(gameObject.name + "出错,没有Label");
            }
            RefreText();
        }
        /// <summary>
        /// 刷新语言
        /// </summary>
        public void RefreText()
        {
            if (uilabel != null)
            {
                // Missing keys fall back to Text_Key itself.
                uilabel.text = Text_Key.GetTureText();
            }
        }
    }
}
