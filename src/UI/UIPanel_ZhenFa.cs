/*
 * Formation panel that lists formations in child frames under Frame_MTF beside an info block for
 * the selected one. Initial collects the frames and routes their clicks to SetChoose.
 * EnterThisPanel binds formation IDs to frames and preselects the highest-level one.
 * CurChooseIndex holds a formation ID, and every refresh restyles all frames and reloads the info
 * block from it.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.UI
{
    public class UIPanel_ZhenFa : UIWindows
    {
        private List<UIFrame_ZhenFaFrame> uIFrame_ZhenFaFramesList;
        [SerializeField] private Transform Frame_MTF;
        [SerializeField] private UIBlock_ZhenFaInfo UIBlock_ZhenFaInfo;
        private int CurChooseIndex;
        public override void Initial()
        {
            base.Initial();
            uIFrame_ZhenFaFramesList = new List<UIFrame_ZhenFaFrame>();
            ToolClass.AddChildToList<UIFrame_ZhenFaFrame>(uIFrame_ZhenFaFramesList, Frame_MTF);
            foreach (UIFrame_ZhenFaFrame item in uIFrame_ZhenFaFramesList)
            {
                UIEventListener.Get(item.gameObject).onClick = SetChoose;
            }
        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            LoadZhenFa();
        }
        private void LoadZhenFa()
        {
            // IDs follow the dictionary's key order and are matched to frames by position, so
            // there must be at least as many keys as frames.
            List<int> zhenFaIDs = new List<int>(CharacterHelper.ZhenFaDic.Keys);
            for (int i = 0; i < uIFrame_ZhenFaFramesList.Count; i++)
            {
                uIFrame_ZhenFaFramesList[i].SetThisFrame(zhenFaIDs[i]);
            }
            int chooseIndex = 0;
            int maxLevel = OverAllData_Controller.Cha_Dic[1].GetZhenFa(1).Level;
            // Strict greater-than keeps the lowest ID among ties; levels 3 at ID 1 and 5 at IDs 4
            // and 7 select ID 4, index 3. The ID minus 1 index assumes frame i shows ID i + 1.
            for (int zhenFaID = 2; zhenFaID < 10; zhenFaID++)
            {
                if (OverAllData_Controller.Cha_Dic[1].GetZhenFa(zhenFaID).Level > maxLevel)
                {
                    chooseIndex = zhenFaID - 1;
                    maxLevel = OverAllData_Controller.Cha_Dic[1].GetZhenFa(zhenFaID).Level;
                }
            }
            SetChoose(uIFrame_ZhenFaFramesList[chooseIndex].gameObject);
        }
        private void SetChoose(GameObject gameObject)
        {
            // Stores the formation's ID, not the frame's position in the list.
            CurChooseIndex = gameObject.GetComponent<UIFrame_ZhenFaFrame>().Cur_ZhenFa.ZhenFaID;
            RefreshThisPanel();
        }
        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            foreach (UIFrame_ZhenFaFrame item in uIFrame_ZhenFaFramesList)
            {
                item.SetState(CurChooseIndex == item.Cur_ZhenFa.ZhenFaID);
                item.ReSetData();
            }
            this.UIBlock_ZhenFaInfo.SetThisFrame(CurChooseIndex);
        }
    }
}
