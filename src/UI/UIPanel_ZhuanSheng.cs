/*
 * Shows a character's current rebirth state and the requirements and gains of the next rebirth,
 * and carries the rebirth out. EnterThisPanel stores the character and its ZhuanShengManager,
 * shows the window and calls RefreshData. A click runs ClickZhuanShengEevnt. If CheckRemandEnough
 * passes, it opens the preview panel before calling ZhuanSheng, then refreshes the total panel
 * head and this panel. Otherwise it plays an error sound and shows a tip.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIPanel_ZhuanSheng : UIWindows
    {
        Character_SyviTec Cur_SyviTec;
        ZhuanShengManager Cur_ZhuanSheng;
        #region 转生后效果
        [Header("转生效果")]
        [SerializeField] UITexture LiHui;
        [SerializeField] UILabel YL_Name;
        [SerializeField] UILabel ZhuanShengCount;
        [SerializeField] UILabel Lv_pro;
        [SerializeField] UILabel Lv_ReduceYuLi;
        [SerializeField] UILabel Pro_1, Pro_2, Pro_3, Pro_4, Pro_5;
        #endregion
        #region 转生条件

        [Header("转生需求")]
        [SerializeField] GameObject ZhuanShenButton;
        [SerializeField] GameObject MaxZhuanSheng;
        [SerializeField] UILabel MengPoTang;
        [SerializeField] UILabel YL_LV;
        [SerializeField] UILabel YuLingShi_LV;
        [SerializeField] UILabel Effect_ReduceYuLi;
        [SerializeField] UILabel Effect_Pro_1, Effect_Pro_2, Effect_Pro_3, Effect_Pro_4, Effect_Pro_5;
        #endregion
        public override void Initial()
        {
            base.Initial();

            UIEventListener.Get(ZhuanShenButton.gameObject).onClick = (go) =>
            {
                ClickZhuanShengEevnt();
            };
        }
        public void EnterThisPanel(Character_SyviTec character_SyviTec)
        {
            Cur_SyviTec = character_SyviTec;
            Cur_ZhuanSheng = Cur_SyviTec.GetZhuanShengManger();
            SetVisible(true);

            RefreshData();
        }
        void RefreshData()
        {

            LiHui.mainTexture = Cur_SyviTec.LiHui.texture;
            YL_Name.text = Cur_SyviTec.GetSetttingData.Name;
            ZhuanShengCount.text = string.Format(TextHelper.GetTureText("UI_466"), Cur_ZhuanSheng.Cur_ZhuanShenCount);
            // Each rebirth adds 25% to the level bonus; a count of 3 shows "+75%".
            Lv_pro.text = string.Format("+{0}%", 25 * Cur_ZhuanSheng.Cur_ZhuanShenCount);
            Lv_ReduceYuLi.text = string.Format("-{0}%", Cur_ZhuanSheng.ReduceLv_YuLi);
            Pro_1.text = Pro_2.text = Pro_3.text = Pro_4.text = Pro_5.text = string.Format("+{0}%", Cur_ZhuanSheng.PropertyAddition);

            // Each requirement reads "owned/needed"; the first figure is the held count of prop
            // 163.
            MengPoTang.text = string.Format("{0}/{1}", OverAllData_Controller.GameRecorder.GetPropNums(163),
                Cur_ZhuanSheng.RemandMengPoTangCount);
            YuLingShi_LV.text = string.Format("{0}/{1}", OverAllData_Controller.GameRecorder.CurYuLingShiLv, Cur_ZhuanSheng.ZhuanShengRemandYuLingShi_LV);
            YL_LV.text = string.Format("{0}/{1}", Cur_SyviTec.Cur_Level, Cur_ZhuanSheng.ZhuanShengRemandSyviTec_LV);

            // A fixed step, matching the 10% per rebirth that the preview panel adds.
            Effect_ReduceYuLi.text = "-10%";
            Effect_Pro_1.text = Effect_Pro_2.text = Effect_Pro_3.text = Effect_Pro_4.text = Effect_Pro_5.text
                = string.Format("+{0}%", Cur_ZhuanSheng.CurZhuanShengCount_AddProperty);


            // Rebirth is capped at 9: the button shows for counts 0 to 8, and the max marker shows
            // from 9 upward.
            ZhuanShenButton.gameObject.SetActive(Cur_ZhuanSheng.Cur_ZhuanShenCount < 9);
            MaxZhuanSheng.gameObject.SetActive(Cur_ZhuanSheng.Cur_ZhuanShenCount >= 9);
        }

        public void ClickZhuanShengEevnt()
        {

            if (Cur_ZhuanSheng.CheckRemandEnough(Cur_SyviTec))
            {
                // The preview is opened before ZhuanSheng runs, so it reads the count from before
                // the rebirth and shows that count against count + 1.
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowZhuanShengEffect>().
                    EnterThisPanel(Cur_ZhuanSheng);
                Cur_ZhuanSheng.ZhuanSheng(Cur_SyviTec);
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().
                    UIPanelRefreshHead();

                RefreshData();

                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("点击");

            }
            else
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                // Shows the "UI_471" text tip when the requirements are not met.
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_471", null);
            }
        }
    }
}
