/*
 * Star-up block for one SyviTec: EnterThisPanel looks it up by index, shows its portrait and calls
 * RefreData. RefreData shows the current and next star, the item cost from GetStarRemand and the
 * effects of the next star. It enables the button only when CheckPropEnough passes. LevelUp passes
 * the cost to ChangeProp, raises the star, then redraws this block and UIPanel_SyviTec.
 */
namespace SyviTec.UI
{
    using FrameWorkHelper;
    using System;
    using System.Collections.Generic;
    using global::UI.FrameWork;
    using UnityEngine;
    using SyviTec.CharacterSystem;
    using SyviTec.PropSystem;

    public class UIBlock_SyviTec_LevelUpStar : UIWindows
    {
        private int SyviTecIndex;
        private int SyviTecChaID;
        private Character_SyviTec Cur_SyviTec;
        [SerializeField]
        private UITexture LiHui;
        [SerializeField]
        private UIFrame_Object_MatCost UIFrame_Object_MatCost;
        /// <summary>
        /// Effect labels for the next star; the MaxLevel names are shared with the level-up block's
        /// layout.
        /// </summary>
        private List<UILabel_PropEffectShow> uILabel_PropertyShows_MaxLevel;
        [SerializeField]
        private UIGrid PropertyGrid_MaxLevel;
        [SerializeField]
        private UIButton LevelMaxLevel;
        [SerializeField]
        private GameObject MaxOK;
        [SerializeField]
        private GameObject MaxFalse;
        [SerializeField]
        private UILabel Cur_Star;
        [SerializeField]
        private UILabel Next_Star;

        public override void Initial()
        {
            base.Initial();
            this.uILabel_PropertyShows_MaxLevel = new List<UILabel_PropEffectShow>();
            ToolClass.AddChildToList(this.uILabel_PropertyShows_MaxLevel, this.PropertyGrid_MaxLevel.transform);
            UIEventListener.Get(this.LevelMaxLevel.gameObject).onClick = delegate (GameObject a) {
                this.LevelUp();
            };
        }

        public void EnterThisPanel(int Index)
        {
            this.SyviTecIndex = Index;
            this.SyviTecChaID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index);
            this.Cur_SyviTec = OverAllData_Controller.SyviTec_Dic[this.SyviTecChaID];
            this.LiHui.mainTexture = this.Cur_SyviTec.GetSetttingData.Pic_Mask.texture;
            this.SetVisible(true);
            this.RefreData();
        }

        /// <summary>
        /// The cost object fetched here feeds both the cost frame and the enough-items check, so
        /// both show the same cost.
        /// </summary>
        private void RefreData()
        {
            this.Cur_Star.text = $"{this.Cur_SyviTec.Star}阶";
            this.Next_Star.text = $"{this.Cur_SyviTec.Star + 1}阶";
            PropRecorder starRemand = this.Cur_SyviTec.GetStarRemand();
            this.UIFrame_Object_MatCost.SetThisFrame(starRemand);
            List<EffectRecoder> levelUpStarEffect = this.Cur_SyviTec.GetLevelUpStarEffect();
            // Sized to the effect count; the loop fills each label up to that count and hides the
            // rest.
            ToolClass.LoadGrid_ToList_Count<UILabel_PropEffectShow>(this.uILabel_PropertyShows_MaxLevel, levelUpStarEffect.Count, "PropEffectShow", this.PropertyGrid_MaxLevel, null, 150, -150);
            for (int i = 0; i < this.uILabel_PropertyShows_MaxLevel.Count; i++)
            {
                if (i < levelUpStarEffect.Count)
                {
                    this.uILabel_PropertyShows_MaxLevel[i].SetThisFrame(levelUpStarEffect[i]);
                    continue;
                }
                this.uILabel_PropertyShows_MaxLevel[i].gameObject.SetActive(false);
            }
            bool flag = OverAllData_Controller.GameRecorder.CheckPropEnough(starRemand);
            this.LevelMaxLevel.isEnabled = flag;
            this.MaxOK.gameObject.SetActive(flag);
            this.MaxFalse.gameObject.SetActive(!flag);
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            this.RefreData();
        }

        /// <summary>
        /// Fetches the cost again before LevelUpStar changes the star, so the amount charged
        /// matches what RefreData showed.
        /// </summary>
        private void LevelUp()
        {
            PropRecorder starRemand = this.Cur_SyviTec.GetStarRemand();
            OverAllData_Controller.GameRecorder.ChangeProp(starRemand, false, true);
            this.Cur_SyviTec.LevelUpStar();
            this.RefreData();
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_SyviTec>().RefreshThisPanel();
        }
    }
}
