/*
 * Store screen with a row of type tabs, a row of discount frames with a countdown, and a grid of
 * props for the chosen type. Clicking a tab sets Cur_Type and runs RefreshThisPanel, which redraws
 * everything. Refresh only redraws the countdown and the discount frames and leaves the tabs and
 * prop grid as they are. EnterThisPanel always starts on the first tab.
 */
using FrameWorkHelper;
using OverAllData_Controller;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;
namespace SyviTec.UI
{
    public class UIPanel_Store : UIWindows, IRefreInterface
    {
        /// <summary>
        /// The type chosen by the last tab click; RefreshThisPanel and Refresh_Prop key off it.
        /// </summary>
        Prop_Type Cur_Type;
        [Header("类型选择")]
        List<UIFrame_PropTypeChoose> uIFrame_PropTypeChooses;
        [SerializeField]
        Transform PropTypeChooses_MTF;

        [Header("限时特惠")]
        List<UIFrame_BuyProp_ZheKou> uIFrame_BuyProp_ZheKousList;
        [SerializeField]
        Transform ZheKou_MTF;
        [SerializeField]
        UILabel DaoJiShi;

        [Header("道具展示")]
        List<UIFrame_Object_BuyProp> uIFrame_Object_BuyPropsList;
        [SerializeField]
        UIGrid BuyProp_MTF;
        [SerializeField]
        UIScrollBar Bar;

        public override void Initial()
        {
            base.Initial();
            uIFrame_PropTypeChooses = new List<UIFrame_PropTypeChoose>();
            uIFrame_PropTypeChooses.AddChildToList(PropTypeChooses_MTF);

            uIFrame_BuyProp_ZheKousList = new List<UIFrame_BuyProp_ZheKou>();
            uIFrame_BuyProp_ZheKousList.AddChildToList(ZheKou_MTF);

            uIFrame_Object_BuyPropsList = new List<UIFrame_Object_BuyProp>();
            uIFrame_Object_BuyPropsList.AddChildToList(BuyProp_MTF.transform);


            foreach (var item in uIFrame_PropTypeChooses)
            {
                // Each tab click goes through TypeFrameClick to SetCurrentType.
                UIEventListener.Get(item.gameObject).onClick = TypeFrameClick;
            }
        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            // Selects the first tab gathered in Initial, which also runs the full refresh.
            TypeFrameClick(uIFrame_PropTypeChooses[0].gameObject);
        }

        void TypeFrameClick(GameObject gameObject)
        {
            SetCurrentType(gameObject.GetComponent<UIFrame_PropTypeChoose>().Cur_Type);
        }

        void SetCurrentType(Prop_Type prop_Type)
        {
            Cur_Type = prop_Type;
            RefreshThisPanel();
        }
        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            // The value is passed as seconds: Remand_Refre_Store times 60 minus the truncated
            // timer, so 30 and 125.7 give 1800 − 125 = 1675.
            DaoJiShi.text = ToolClass.ConvertSecondsToHMS(GameRecorder.Remand_Refre_Store * 60 -
                (int)OverAllData_Controller.GameRecorder.TimerCul_Store);
            foreach (var item in uIFrame_PropTypeChooses)
            {
                item.SetState(item.Cur_Type == Cur_Type);
            }
            // The discount list is indexed by frame position, so it must hold at least as many
            // records as there are discount frames.
            for (int i = 0; i < uIFrame_BuyProp_ZheKousList.Count; i++)
            {
                uIFrame_BuyProp_ZheKousList[i].SetZheKou(
                    OverAllData_Controller.GameRecorder.store_ZheKou_RecordsList[i]);
            }
            Refresh_Prop();
        }

        void Refresh_Prop()
        {
            // Prop IDs for the chosen type come from PropHelper.StoreProp, so Cur_Type must be a
            // key there.
            var Prop = PropHelper.StoreProp[Cur_Type].PropId;
            uIFrame_Object_BuyPropsList.LoadGrid_ToList_Count(Prop.Count, "UIFrame_BuyProp", BuyProp_MTF, null, 150, -150, Bar, true);
            for (int i = 0; i < uIFrame_Object_BuyPropsList.Count; i++)
            {
                // Frames past the prop count are hidden; with 4 IDs and 6 frames, frames 4 and 5
                // are turned off.
                if (i < Prop.Count)
                {
                    uIFrame_Object_BuyPropsList[i].SetThisFrame(Prop[i]);
                }
                else
                {
                    uIFrame_Object_BuyPropsList[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The same countdown and discount updates as RefreshThisPanel, without touching the tabs
        /// or the prop grid.
        /// </summary>
        public void Refresh()
        {
            DaoJiShi.text = ToolClass.ConvertSecondsToHMS(GameRecorder.Remand_Refre_Store * 60 -
                 (int)OverAllData_Controller.GameRecorder.TimerCul_Store);
            for (int i = 0; i < uIFrame_BuyProp_ZheKousList.Count; i++)
            {
                uIFrame_BuyProp_ZheKousList[i].SetZheKou(
                    OverAllData_Controller.GameRecorder.store_ZheKou_RecordsList[i]);
            }
        }
    }
}
