/*
 * Opens a chest item: the player picks a count in UIBlock_ChooseNums and, for a chest with
 * selectable contents, one reward from a grid. The rewards are then granted and listed in
 * UIPanel_ShowGetProp. Initial collects the grid frames and wires the click handlers.
 * EnterThisPanel loads the chest from OverAllData_Controller, resets the choice and builds the
 * grid. Both confirm paths call GetOpen with the count and CurProp, pass the chest ID and the
 * reward list to GameRecorder.ChangeProp, show the rewards and hide this window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_UseBaoXiang : UIWindows
    {
        private int TargetPropID;
        private Prop_Chest BaoXiang;
        [SerializeField]
        private UIBlock_ChooseNums UIBlock_ChooseNums;
        [SerializeField]
        private UIFrame_Object UIFrame_Object;
        [SerializeField]
        private UIButton SureButton;
        [SerializeField]
        private UIButton XuanDingQuanKai;
        /// <summary>
        /// Prop ID of the chosen reward; 0 means none is chosen, and RefreshCurrent then highlights
        /// no frame.
        /// </summary>
        private int CurProp;
        [SerializeField]
        private GameObject ZiXuan_GO;
        private List<Object_Frame_Choose> object_Frame_ChoosesList;
        [SerializeField]
        private UIGrid Grid;
        [SerializeField]
        private UIScrollBar Bar;

        public override void Initial()
        {
            base.Initial();
            object_Frame_ChoosesList = new List<Object_Frame_Choose>();
            FrameWorkHelper.ToolClass.AddChildToList(object_Frame_ChoosesList, Grid.transform);
            foreach (var item in object_Frame_ChoosesList)
            {
                UIEventListener.Get(item.gameObject).onClick = ObjectClickEvent;
            }
            UIEventListener.Get(SureButton.gameObject).onClick = a => { SureButtonClick(); };
            UIEventListener.Get(XuanDingQuanKai.gameObject).onClick = a => { AllOpenClick(); };
        }
        /// <summary>
        /// 进入这个页面就设置当前的道具
        /// </summary>
        /// <param name="PropID"></param>
        public void EnterThisPanel(int PropID)
        {
            SetVisible(true);
            TargetPropID = PropID;
            BaoXiang = OverAllData_Controller.GetProp<Prop_Chest>(PropID);
            CurProp = 0;
            UIBlock_ChooseNums.SetThis(TargetPropID);
            UIFrame_Object.SetThisFrame(TargetPropID);
            LoadObject();
            // The open-all button only appears when at least 10,000,000 of this chest are held.
            XuanDingQuanKai.gameObject.SetActive(OverAllData_Controller.GameRecorder.GetPropNums(TargetPropID) >= 10000000);
        }
        public void LoadObject()
        {
            // Chests whose ZiXuan flag is off hide the choice area and skip the grid, leaving
            // CurProp at 0.
            if (!BaoXiang.ZiXuan)
            {
                ZiXuan_GO.gameObject.SetActive(false);
                return;
            }
            ZiXuan_GO.gameObject.SetActive(true);
            var List = BaoXiang.GetCanGetProp();
            FrameWorkHelper.ToolClass.LoadGrid_ToList_Count_GO(object_Frame_ChoosesList, List.Count,
                 "Object_Frame_Choose", Grid, ObjectClickEvent,  150,150, Bar, true);
            for (int i = 0; i < object_Frame_ChoosesList.Count; i++)
            {
                if (i < List.Count)
                {
                    object_Frame_ChoosesList[i].gameObject.SetActive(true);
                    object_Frame_ChoosesList[i].SetThisFrame(List[i]);
                }
                else
                {
                    object_Frame_ChoosesList[i].gameObject.SetActive(false);
                }
            }
            // Because EnterThisPanel resets CurProp to 0 first, each entry selects the first
            // frame; a later LoadObject call keeps an existing choice.
            if(CurProp == 0)
            {
                ObjectClickEvent(object_Frame_ChoosesList[0].gameObject);
            }
        }
        private void ObjectClickEvent(GameObject obj)
        {
            var TruePropID = obj.GetComponent<Object_Frame_Choose>().CurProp.PropID;
            // Frames carrying prop ID 0 are ignored, so clicking one keeps the current choice.
            if(TruePropID == 0)
            {
                return;
            }
            SetCurProp(TruePropID);
        }
        private void SetCurProp(int Prop)
        {
            CurProp = Prop;
            RefreshCurrent();
        }
        private void RefreshCurrent()
        {
            foreach (var item in object_Frame_ChoosesList)
            {
                // A frame is highlighted only when its prop ID equals a nonzero CurProp.
                item.SetState( CurProp != 0 && (CurProp == item.CurProp.PropID));
            }
        }
        private void SureButtonClick()
        {
            var CurNum = this.UIBlock_ChooseNums.CurValue;
            var GetList = BaoXiang.GetOpen(CurNum,CurProp);
            OverAllData_Controller.GameRecorder.ChangeProp(TargetPropID, CurNum,false,true);
            OverAllData_Controller.GameRecorder.ChangeProp(GetList, true);
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(GetList, 0);
            SetVisible(false);
        }
        //一键开启
        private void AllOpenClick()
        {
            // The held count is capped before the int cast. For example, 3,500,000,000 becomes
            // 2,000,000,000, which fits below int's maximum of 2,147,483,647, and that same count
            // is then passed to ChangeProp as a long.
            BigInteger GetNums = OverAllData_Controller.GameRecorder.GetPropNums(TargetPropID);
            if (GetNums > 2000000000)
            {
                GetNums = 2000000000L;
            }
            var GetList = BaoXiang.GetOpen((int)GetNums, CurProp);
            OverAllData_Controller.GameRecorder.ChangeProp(TargetPropID, (long)GetNums, false, true);
            OverAllData_Controller.GameRecorder.ChangeProp(GetList, true);
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(GetList, 0);
            SetVisible(false);
        }
    }
}
