/*
 * Shows the extra effects gained on reaching a level as a list of labels. The panel pops in with a
 * scale tween and closes on a mouse press once the OK flag is set. EnterThisPanel does nothing
 * while UIPanelWanJiaGongJu.HideLevelUI is true. SetVisible is overridden so every show and hide
 * passes through the tweens.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanel_LevelUp_Player : UIWindows
    {
        List<EffectRecoder> Show_Property;

        List<UILabel_PropEffectShow> uILabel_PropertyShows_MaxLevel;
        [SerializeField]
        UIGrid PropertyGrid_MaxLevel;
        public override void Initial()
        {
            base.Initial();
            uILabel_PropertyShows_MaxLevel = new List<UILabel_PropEffectShow>();
            // Labels are found under the grid once; their count caps how many effects can be
            // shown.
            FrameWorkHelper.ToolClass.AddChildToList<UILabel_PropEffectShow>(uILabel_PropertyShows_MaxLevel,PropertyGrid_MaxLevel.transform);
        }

        /// <summary>
        /// 升级到某个级别时的额外属性
        /// </summary>
        /// <param name="effectRecoders"></param>
        public void EnterThisPanel(List<EffectRecoder> effectRecoders)
        {
            if (UIPanelWanJiaGongJu.HideLevelUI)
            {
                return;
            }
            Show_Property = effectRecoders;
            SetVisible(true);
            RefreshInfo();
        }

        private void RefreshInfo()
        {
            // Labels beyond the effect count are hidden; for example, 5 labels and 3 effects fill
            // labels 0 to 2 and hide 3 and 4.
            for (int i = 0; i < uILabel_PropertyShows_MaxLevel.Count; i++)
            {
                if (i < Show_Property.Count)
                {
                    uILabel_PropertyShows_MaxLevel[i].SetThisFrame_1(Show_Property[i]);
                }
                else
                {
                    uILabel_PropertyShows_MaxLevel[i].gameObject.SetActive(false);
                }
            }
        }

        #region 面板变动的动效相关

        /// <summary>
        /// 目标缩放
        /// </summary>
        [Header("开关动效")]
        [SerializeField]
        Vector3 TarGetPosition = new Vector3(0.01f, 0.01f, 0.01f);
        /// <summary>
        /// Both vectors are applied as localScale. The panel grows from TarGetPosition to this
        /// value on open and shrinks back on close.
        /// </summary>
        [SerializeField]
        Vector3 OriginalPosition = new Vector3(1, 1, 1);

        [SerializeField]
        GameObject TweenGO;
        bool OK = false;
        public void Open()
        {
            OK = true;
            TweenGO.transform.localScale = TarGetPosition;
            // The tween ignores Time.timeScale, so the panel still opens while the game is paused,
            // and DealOK is called by name when it ends.
            iTween.ScaleTo(TweenGO, iTween.Hash("scale", OriginalPosition, "Time", 0.25f, "IsLocal", true, "ignoretimescale", true,"oncomplete","DealOK"));

        }
        public void Close()
        {
            iTween.ScaleTo(TweenGO, iTween.Hash("scale", TarGetPosition, "Time", 0.15f, "IsLocal", true, "ignoretimescale", true));
        }

        public override void SetVisible(bool state)
        {
            // A hide request on an already inactive panel is ignored. Running coroutines are
            // stopped before either direction. Hiding clears OK first, starts the 0.15 s shrink
            // and passes 0.16 to the base hide.
            if (this.gameObject.activeInHierarchy == false && state == false)
            {
                return;
            }
            this.StopAllCoroutines();
            if (state)
            {
                base.SetVisible(true);
                Open();
                return;
            }
            OK = false;
            Close();
            base.SetVisible(false, 0.16f);
        }

        private void OnDisable()
        {
            this.StopAllCoroutines();
        }
        void DealOK()
        {
            OK = true;
        }

        void Update()
        {
            // GetMouseButton is true on every frame the button is held; SetVisible(false) clears
            // OK, so the close runs once.
            if (OK && Input.GetMouseButton(0))
            {
                SetVisible(false);
            }
        }
        #endregion
    }
}
