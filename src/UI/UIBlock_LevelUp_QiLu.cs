/*
 * Drives the level-up block for the character stored at key 1 in Cha_Dic. Refresh syncs the two
 * auto checkboxes with the in-game settings, rebuilds the percent frames from the current and next
 * level tables, and switches between the cost view and the in-progress timer. The level-up button
 * either opens the buy flow or starts the level-up and refreshes. Each checkbox handler flips a
 * setting and refreshes. Update keeps the red point on the level-up button in step with
 * Tips_Check_Function.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_LevelUp_QiLu : UIWindows
    {
        Character_NPC Player;

        private List<UIFrame_MakeEquipPercent> uIFrame_MakeEquipPercentsList;

        [SerializeField]
        private UIGrid grid;

        [SerializeField]
        private UIScrollBar Bar;

        [SerializeField]
        private UILabel Level_Cur;

        [SerializeField]
        private UILabel Level_Next;

        [Header("升级面板")]
        [SerializeField]
        private GameObject CanLevelUp;

        [SerializeField]
        private UIFrame_Object_MatCost UIFrame_Object_MatCost;

        [SerializeField]
        private UIButton LevelUp;

        [Header("正在升级显示")]
        [SerializeField]
        private GameObject LevelUp_ing_GO;

        [SerializeField]
        private UILabel ShengYuTime;


        [SerializeField]
        private UI_CheckBox AutoLV;

        [SerializeField]
        private UI_CheckBox AutoSanWei;

        [SerializeField]
        private GameObject MakeRedPoint;
        public override void Initial()
        {
            base.Initial();

            // The frame list is taken from the grid's existing children only while it is empty, so
            // repeat calls keep the same frames.
            if (uIFrame_MakeEquipPercentsList == null || uIFrame_MakeEquipPercentsList.Count == 0)
            {
                uIFrame_MakeEquipPercentsList = new List<UIFrame_MakeEquipPercent>();

                uIFrame_MakeEquipPercentsList.AddChildToList(grid.transform);
            }
            // Assigned like the other handlers, so each extra call to Initial replaces the
            // level-up handler.
            UIEventListener.Get(LevelUp.gameObject).onClick = (GameObject a) =>
            {
                LevelUpClick();
            };

            UIEventListener.Get(AutoLV.gameObject).onClick = (GameObject a) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.AutoLV_Qd = !OverAllData_Controller.PlayerSetting_OnGame.AutoLV_Qd;
                Refresh();
            };

            UIEventListener.Get(AutoSanWei.gameObject).onClick = (GameObject a) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.AutoSanWeiZhenHuo = !OverAllData_Controller.PlayerSetting_OnGame.AutoSanWeiZhenHuo;
                Refresh();
            };

        }

        private void Awake()
        {
            // Refresh looks the character up again on every call, so this cached value is replaced
            // each time the block refreshes.
            Player = OverAllData_Controller.Cha_Dic[1];
            Initial();
        }
        private void OnEnable()
        {
            // Passing true forwards BarToZero with the scroll bar to LoadGrid_ToList_Count, while
            // the checkbox handlers and LevelUpClick use the default false.
            Refresh(true);
        }
        public void Refresh(bool BarToZero = false)
        {
            AutoLV.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoLV_Qd);
            AutoSanWei.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoSanWeiZhenHuo);

            Player = OverAllData_Controller.Cha_Dic[1];
            RefreshPercent(BarToZero);
            RefreLevelUpBlock();

        }

        private void RefreshPercent(bool BarToZero)
        {
            Level_Cur.text = "Lv".GetTureText() + string.Format("{0}", Player.EquipManager.QiLu_Level);
            Level_Next.text = "Lv".GetTureText() + string.Format("{0}", (Player.EquipManager.QiLu_Level + 1));

            var EquipLevel_PercentTable_Cur = PropHelper.GetEquipLevel_PercentTable(Player.EquipManager.QiLu_Level);
            // The next level's table is fetched as well, so each frame receives both tables
            // together with its entry index.
            var EquipLevel_PercentTable_Next = PropHelper.GetEquipLevel_PercentTable(Player.EquipManager.QiLu_Level + 1);

            // This repeats the lazy fill in Initial, so the list exists even if this method is
            // reached before Initial has built it.
            if (uIFrame_MakeEquipPercentsList == null || uIFrame_MakeEquipPercentsList.Count == 0)
            {
                uIFrame_MakeEquipPercentsList = new List<UIFrame_MakeEquipPercent>();

                uIFrame_MakeEquipPercentsList.AddChildToList(grid.transform);
            }

            // The number of frames follows the length of the current level's Percent array.
            uIFrame_MakeEquipPercentsList.LoadGrid_ToList_Count(EquipLevel_PercentTable_Cur.Percent.Length, "UIFrame_MakeEquiPercent", grid, null, 0, -150, Bar, BarToZero);

            for (int i = 0; i < uIFrame_MakeEquipPercentsList.Count; i++)
            {
                // Frames past that length are hidden, so a shorter table leaves no stale entries
                // showing.
                if (i < EquipLevel_PercentTable_Cur.Percent.Length)
                {
                    uIFrame_MakeEquipPercentsList[i].SetThisFrame(i, EquipLevel_PercentTable_Cur, EquipLevel_PercentTable_Next);
                }
                else
                {
                    uIFrame_MakeEquipPercentsList[i].gameObject.SetActive(false);
                }
            }
        }

        private void RefreLevelUpBlock()
        {
            if (Player.EquipManager.LevelUp)
            {
                CanLevelUp.gameObject.SetActive(false);
                LevelUp_ing_GO.gameObject.SetActive(true);

                // LevelUpRemandTime is scaled by 60, Time_Cost is subtracted and the result is
                // truncated to int seconds; for example 2 and 30 give 120 - 30 = 90, which goes to
                // ConvertSecondsToHMS.
                ShengYuTime.text = ToolClass.ConvertSecondsToHMS((int)(Player.EquipManager.LevelUpRemandTime * 60 - Player.EquipManager.Time_Cost));
            }
            else
            {
                CanLevelUp.gameObject.SetActive(true);
                LevelUp_ing_GO.gameObject.SetActive(false);

                var temp = Player.EquipManager.GetLevelUpRemandProp();
                UIFrame_Object_MatCost.SetThisFrame(temp);
            }
        }

        private void LevelUpClick()
        {
            // Enough comes from the cost set in the last RefreLevelUpBlock call, so it is only as
            // current as the last Refresh.
            if (!UIFrame_Object_MatCost.Enough)
            {
                PropHelper.CheckPropAndBuy(2);
            }
            else
            {
                Player.EquipManager.OpenLevelUpQiLu();

                // Refreshing right away lets RefreLevelUpBlock pick up the new state from
                // EquipManager.
                Refresh();
            }
        }

        private void Update()
        {
            // The red point is recomputed only while the button is active in the hierarchy;
            // otherwise it keeps its last state.
            if (LevelUp.gameObject.activeInHierarchy)
            {
                MakeRedPoint.gameObject.SetActive(Tips_Check_Function.CanLevel_QiDing());
            }
        }
    }
}
