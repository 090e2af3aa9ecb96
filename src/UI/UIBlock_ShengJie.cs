/*
 * Shows the cost and stat effects of raising one character's star level, and carries out the
 * upgrade. EnterThisPanel stores the character, shows the window and calls RefreshInfo.
 * RefreshInfo fills the material cost frame and the effect labels, and enables the confirm button
 * only when that frame reports enough materials. LevelUp can be reached from the button click or
 * from Enter in Update. It deducts the cost through the game recorder, raises the star, refreshes
 * the head area of the character total panel and hides this window.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.SkillSystem;
namespace SyviTec.UI
{
    public class UIBlock_ShengJie : UIWindows
    {
        Character_SyviTec Cur_Syvitec;

        List<UILabel_PropEffectShow> uILabel_PropertyShows_MaxLevel;
        #region 属性组
        [SerializeField] UIGrid PropertyGrid_MaxLevel;
        #endregion

        [SerializeField] UIButton SureButton;
        #region 升级材料
        [SerializeField] UIFrame_Object_MatCost UIFrame_Object_MatCost;
        #endregion
        public override void Initial()
        {
            base.Initial();
            // The list is filled once from the children already under the grid; RefreshInfo then
            // passes it to LoadGrid_ToList_Count together with the current effect count.
            uILabel_PropertyShows_MaxLevel = new List<UILabel_PropEffectShow>();
            ToolClass.AddChildToList<UILabel_PropEffectShow>(uILabel_PropertyShows_MaxLevel,
                PropertyGrid_MaxLevel.transform);

            UIEventListener.Get(SureButton.gameObject).onClick = (go) =>
             {
                 LevelUp();
             };
        }
        #region 功能区
        public void EnterThisPanel(Character_SyviTec character_SyviTec)
        {
            Cur_Syvitec = character_SyviTec;
            SetVisible(true);

            RefreshInfo();
        }
        void RefreshInfo()
        {
            #region 灵力
            PropRecorder Star_Remand = Cur_Syvitec.GetStarRemand();
            UIFrame_Object_MatCost.SetThisFrame(Star_Remand);
            #endregion
            #region 属性
            List<EffectRecoder> LevelUpEffect = Cur_Syvitec.GetLevelUpStarEffect();
            ToolClass.LoadGrid_ToList_Count(uILabel_PropertyShows_MaxLevel, LevelUpEffect.Count, "PropEffectShow", PropertyGrid_MaxLevel,
                null, 150, -150);
            // Labels beyond the effect count are deactivated rather than removed, so with 3
            // effects and 5 labels, indices 3 and 4 are hidden.
            for (int i = 0; i < uILabel_PropertyShows_MaxLevel.Count; i++)
            {
                if (i < LevelUpEffect.Count)
                {
                    uILabel_PropertyShows_MaxLevel[i].SetThisFrame_1(LevelUpEffect[i]);
                }
                else
                {
                    uILabel_PropertyShows_MaxLevel[i].gameObject.SetActive(false);
                }
            }
            #endregion
            // The button's enabled state is the only gate on the click path.
            SureButton.isEnabled = UIFrame_Object_MatCost.Enough;
        }
        void LevelUp()
        {
            // The cost is read before LevelUpStar runs, so the amount deducted is the cost for the
            // current star.
            PropRecorder Star_Remand = Cur_Syvitec.GetStarRemand();
            OverAllData_Controller.GameRecorder.ChangeProp(Star_Remand, false, true);
            Cur_Syvitec.LevelUpStar();
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().
                UIPanelRefreshHead();

            SetVisible(false);
        }
        #endregion

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Return) ||
                Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // The keyboard path never goes through the disabled button, so it repeats the
                // Enough check here.
                if (UIFrame_Object_MatCost.Enough)
                {
                    LevelUp();
                }
            }
        }
    }
}
