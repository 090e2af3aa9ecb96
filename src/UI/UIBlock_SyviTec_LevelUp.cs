/*
 * Level-up block for one SyviTec: EnterThisPanel looks it up by index, shows its portrait and
 * draws the costs. RefreData picks one of two views. Below Max_Level it lists the next level's
 * effects and YuLi costs for +1, +10 and +100 levels. At Max_Level it lists the item needed to
 * raise the cap and its effects. The button handlers spend the cost, change the SyviTec and redraw
 * through RefreData.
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

    public class UIBlock_SyviTec_LevelUp : UIWindows
    {
        private int SyviTecIndex;
        private int SyviTecChaID;
        /// <summary>
        /// Cached from SyviTec_Dic in EnterThisPanel; every other method reads the SyviTec through
        /// this field.
        /// </summary>
        private Character_SyviTec Cur_SyviTec;
        [SerializeField]
        private UILabel Cur_Level;
        [SerializeField]
        private UILabel Next_Level;
        private List<UILabel_PropEffectShow> uILabel_PropertyShows;
        [SerializeField]
        private UIGrid PropertyGrid;
        [SerializeField]
        private UIButton Level_1;
        [SerializeField]
        private UILabel Level_1_EXP;
        [SerializeField]
        private UIButton Level_10;
        [SerializeField]
        private UILabel Level_10_EXP;
        [SerializeField]
        private UIButton Level_100;
        [SerializeField]
        private UILabel Level_100_EXP;
        [SerializeField]
        private UITexture LiHui;
        [SerializeField]
        private GameObject Common_GO;
        [SerializeField]
        private GameObject Max_Level_GO;
        [SerializeField]
        private UIFrame_Object_MatCost UIFrame_Object_MatCost;
        private List<UILabel_PropEffectShow> uILabel_PropertyShows_MaxLevel;
        [SerializeField]
        private UIGrid PropertyGrid_MaxLevel;
        [SerializeField]
        private UIButton LevelMaxLevel;
        [SerializeField]
        private GameObject MaxOK;
        [SerializeField]
        private GameObject MaxFalse;

        /// <summary>
        /// Collects the existing effect labels of both grids and binds the three level buttons to
        /// LevelUp with 1, 10 and 100, and the cap button to LevelUpMax.
        /// </summary>
        public override void Initial()
        {
            base.Initial();
            this.uILabel_PropertyShows = new List<UILabel_PropEffectShow>();
            ToolClass.AddChildToList(this.uILabel_PropertyShows, this.PropertyGrid.transform);
            UIEventListener.Get(this.Level_1.gameObject).onClick = delegate (GameObject a) {
                this.LevelUp(1);
            };
            UIEventListener.Get(this.Level_10.gameObject).onClick = delegate (GameObject a) {
                this.LevelUp(10);
            };
            UIEventListener.Get(this.Level_100.gameObject).onClick = delegate (GameObject a) {
                this.LevelUp(100);
            };
            UIEventListener.Get(this.LevelMaxLevel.gameObject).onClick = delegate (GameObject a) {
                this.LevelUpMax();
            };
            this.uILabel_PropertyShows_MaxLevel = new List<UILabel_PropEffectShow>();
            ToolClass.AddChildToList(this.uILabel_PropertyShows_MaxLevel, this.PropertyGrid_MaxLevel.transform);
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
        /// Next_Level always shows Cur_Level + 1, even in the max-level view.
        /// </summary>
        private void RefreData()
        {
            this.Cur_Level.text = $"Lv{this.Cur_SyviTec.Cur_Level}";
            this.Next_Level.text = $"Lv{this.Cur_SyviTec.Cur_Level + 1}";
            if (this.Cur_SyviTec.Cur_Level < this.Cur_SyviTec.Max_Level)
            {
                this.Common_GO.gameObject.SetActive(true);
                this.Max_Level_GO.gameObject.SetActive(false);
                List<EffectRecoder> levelUpEffect = this.Cur_SyviTec.GetLevelUpEffect();
                // The grid is sized to the effect count, then the loop hides any label beyond that
                // count, so a shorter effect list leaves no stale rows visible.
                ToolClass.LoadGrid_ToList_Count<UILabel_PropEffectShow>(this.uILabel_PropertyShows, levelUpEffect.Count, "PropEffectShow", this.PropertyGrid, null, 150, -150);
                for (int j = 0; j < this.uILabel_PropertyShows.Count; j++)
                {
                    if (j < levelUpEffect.Count)
                    {
                        this.uILabel_PropertyShows[j].SetThisFrame(levelUpEffect[j]);
                    }
                    else
                    {
                        this.uILabel_PropertyShows[j].gameObject.SetActive(false);
                    }
                }
                // Costs for 1, 10 and 100 levels, each from the current level.
                long num2 = this.Cur_SyviTec.GetLevelUpExp(1);
                long num3 = this.Cur_SyviTec.GetLevelUpExp(10);
                long num4 = this.Cur_SyviTec.GetLevelUpExp(100);
                this.Level_1_EXP.text = $"{num2}";
                // A button is enabled only when the YuLi balance covers its cost and the jump
                // stays within Max_Level; at level 95 of 100, +1 can be enabled but +10 (105) and
                // +100 (195) never are.
                this.Level_1.isEnabled = ((OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.YuLi) >= num2) && ((this.Cur_SyviTec.Cur_Level + 1) <= this.Cur_SyviTec.Max_Level));
                this.Level_10_EXP.text = $"{num3}";
                this.Level_10.isEnabled = ((OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.YuLi) >= num3) && ((this.Cur_SyviTec.Cur_Level + 10) <= this.Cur_SyviTec.Max_Level));
                this.Level_100_EXP.text = $"{num4}";
                this.Level_100.isEnabled = ((OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.YuLi) >= num4) && ((this.Cur_SyviTec.Cur_Level + 100) <= this.Cur_SyviTec.Max_Level));
            }
            else
            {
                this.Common_GO.gameObject.SetActive(false);
                this.Max_Level_GO.gameObject.SetActive(true);
                // At the cap, the item cost of raising Max_Level is shown along with the effects
                // of doing so.
                PropRecorder maxLevelRemand = this.Cur_SyviTec.GetMaxLevelRemand();
                this.UIFrame_Object_MatCost.SetThisFrame(maxLevelRemand);
                List<EffectRecoder> levelUpMaxLevelEffect = this.Cur_SyviTec.GetLevelUpMaxLevelEffect();
                ToolClass.LoadGrid_ToList_Count<UILabel_PropEffectShow>(this.uILabel_PropertyShows_MaxLevel, levelUpMaxLevelEffect.Count, "PropEffectShow", this.PropertyGrid_MaxLevel, null, 150, -150);
                for (int i = 0; i < this.uILabel_PropertyShows_MaxLevel.Count; i++)
                {
                    if (i < levelUpMaxLevelEffect.Count)
                    {
                        this.uILabel_PropertyShows_MaxLevel[i].SetThisFrame(levelUpMaxLevelEffect[i]);
                    }
                    else
                    {
                        this.uILabel_PropertyShows_MaxLevel[i].gameObject.SetActive(false);
                    }
                }
                // One check drives the button and both OK/not-enough indicators, so they always
                // agree.
                bool flag = OverAllData_Controller.GameRecorder.CheckPropEnough(maxLevelRemand);
                this.LevelMaxLevel.isEnabled = flag;
                this.MaxOK.gameObject.SetActive(flag);
                this.MaxFalse.gameObject.SetActive(!flag);
            }
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            this.RefreData();
        }

        /// <summary>
        /// No checks are repeated here; it relies on RefreData having disabled the button when the
        /// cost or the level cap rules it out.
        /// </summary>
        private void LevelUp(int Level)
        {
            // The cost is read before Cur_SyviTec.LevelUp changes the level, so it is priced from
            // the level the player saw.
            OverAllData_Controller.GameRecorder.ChangeAssset(AssetType.YuLi, this.Cur_SyviTec.GetLevelUpExp(Level), false);
            this.Cur_SyviTec.LevelUp(Level);
            this.RefreData();
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_SyviTec>().RefreshThisPanel();
        }

        /// <summary>
        /// Reads the cap cost before AddMaxLevel, passes it to ChangeProp, then redraws this block
        /// only.
        /// </summary>
        private void LevelUpMax()
        {
            PropRecorder maxLevelRemand = this.Cur_SyviTec.GetMaxLevelRemand();
            OverAllData_Controller.GameRecorder.ChangeProp(maxLevelRemand, false, true);
            this.Cur_SyviTec.AddMaxLevel();
            this.RefreData();
        }
    }
}
