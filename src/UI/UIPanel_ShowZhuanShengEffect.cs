/*
 * Shows a before/after preview of one more rebirth, built from a ZhuanShengManager, and animates
 * opening and closing by scaling TweenGO. EnterThisPanel stores the manager, shows the window
 * through the overridden SetVisible, which starts the grow tween, and then fills the labels. OK
 * turns true only when the open tween completes and DealOK is called. While OK is true, Update
 * closes the window on a held left mouse button. Closing resets OK first, so later frames of the
 * same press do not close it again.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.SkillSystem;
namespace SyviTec.UI
{
    public class UIPanel_ShowZhuanShengEffect : UIWindows
    {
        ZhuanShengManager CurManger;
        #region 基础需求
        #region 灵力
        [SerializeField] UILabel Lv_YuLiReduce_Fore;
        [SerializeField] UILabel LV_Pro_Add_Fore;
        #endregion
        #region 当前属性
        [SerializeField] UILabel ZhuanShengCount_Fore;
        [SerializeField] UILabel Pro_1_Fore;
        [SerializeField] UILabel Pro_2_Fore;
        [SerializeField] UILabel Pro_3_Fore;
        [SerializeField] UILabel Pro_4_Fore;
        [SerializeField] UILabel Pro_5_Fore;
        #endregion
        #endregion
        #region 转生完成预览效果
        #region  灵欲减少
        [SerializeField] UILabel Lv_YuLiReduce_After;
        #endregion
        #region 属性提升
        [SerializeField] UILabel LV_Pro_Add_After;
        #endregion
        #region 属性展示
        [SerializeField] UILabel ZhuanShengCount_After;
        [SerializeField] UILabel Pro_1_After;
        [SerializeField] UILabel Pro_2_After;
        [SerializeField] UILabel Pro_3_After;
        [SerializeField] UILabel Pro_4_After;
        [SerializeField] UILabel Pro_5_After;
        #endregion
        #region 开关动效
        [Header("开关动效")] [SerializeField] GameObject TweenGO;
        /// <summary>
        /// Despite the names, TarGetPosition is the shrunken scale and OriginalPosition is the full
        /// scale; both are used as localScale values.
        /// </summary>
        [SerializeField] Vector3 TarGetPosition = new Vector3(0.01f, 0.01f, 0.01f);
        [SerializeField] Vector3 OriginalPosition = new Vector3(1, 1, 1);
        #endregion
        #endregion
        public override void Initial()
        {
            base.Initial();
        }
        public void EnterThisPanel(ZhuanShengManager zhuanShengManager)
        {
            CurManger = zhuanShengManager;
            SetVisible(true);
            RefreshInfo();
        }
        void RefreshInfo()
        {
            #region 当前属性,灵欲减少
            // With a current count of 2, the labels show "-20%" before and "-30%" after; the level
            // bonus below shows "+50%" and "+75%".
            Lv_YuLiReduce_Fore.text = string.Format("-{0}%", 10 * CurManger.Cur_ZhuanShenCount);
            Lv_YuLiReduce_After.text = string.Format("-{0}%", 10 * (CurManger.Cur_ZhuanShenCount + 1));
            LV_Pro_Add_Fore.text = string.Format("+{0}%", 25 * CurManger.Cur_ZhuanShenCount);
            LV_Pro_Add_After.text = string.Format("+{0}%", 25 * (CurManger.Cur_ZhuanShenCount + 1));
            ZhuanShengCount_Fore.text = string.Format(TextHelper.GetTureText("UI_466"), CurManger.Cur_ZhuanShenCount);
            ZhuanShengCount_After.text = string.Format(TextHelper.GetTureText("UI_466"), CurManger.Cur_ZhuanShenCount + 1);

            // All five property labels share one value; the after value adds the per-rebirth bonus
            // to the current addition.
            Pro_1_Fore.text = Pro_2_Fore.text = Pro_3_Fore.text = Pro_4_Fore.text = Pro_5_Fore.text
                = string.Format("+{0}%", CurManger.PropertyAddition);
            Pro_1_After.text = Pro_2_After.text = Pro_3_After.text = Pro_4_After.text = Pro_5_After.text =
                string.Format("+{0}%", CurManger.PropertyAddition + CurManger.CurZhuanShengCount_AddProperty);
            #endregion
        }
        #region 开关动效
        public void Open()
        {
            OK = false;
            TweenGO.transform.localScale = TarGetPosition;
            // When the grow tween completes, iTween calls DealOK on this gameObject, which enables
            // click-to-close.
            iTween.ScaleTo(TweenGO, iTween.Hash("scale", OriginalPosition, "Time", 0.25f, "IsLocal", true, "ignoretimescale", true, "oncomplete",
                "DealOK", "oncompletetarget", gameObject));
        }
        public void Close()
        {
            iTween.ScaleTo(TweenGO, iTween.Hash("scale", TarGetPosition, "Time", 0.15f, "IsLocal", true, "ignoretimescale", true));
        }
        public override void SetVisible(bool state)
        {
            // Hiding a window that is already inactive returns at once, so no close tween is
            // started on it.
            if (!gameObject.activeInHierarchy && !state)
                return;

            StopAllCoroutines();
            if (state)
            {
                base.SetVisible(true);
                Open();
            }
            else
            {
                OK = false;
                Close();
                // The 0.16 passed here is just longer than the 0.15 s shrink tween in Close.
                base.SetVisible(false, 0.16f);
            }
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        void DealOK()
        {
            OK = true;
        }
        /// <summary>
        /// Guards Update so that the click which opened the window cannot close it before the open
        /// tween finishes.
        /// </summary>
        bool OK = false;
        void Update()
        {
            if (OK)
            {
                // GetMouseButton stays true for as long as the button is held, not only on the
                // frame it is pressed.
                if (Input.GetMouseButton(0))
                {
                    SetVisible(false);
                }
            }
        }
        #endregion
    }
}
