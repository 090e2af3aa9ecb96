/*
 * Edits a map's SaoDang team: the top slot frames show the current team and remove a member on
 * click, and the grid below lists unassigned characters ordered by ZhanLi and adds one on click.
 * Each change goes through the map recorder's ChangeZhenRong, and Refre then rebuilds both lists
 * and the team ZhanLi label from that recorder.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
namespace SyviTec.UI
{
    public class UIPanelSaoDangSetting : UIWindows
    {
        private int CurMapIndex;
        private MapRecorder Cur_MapRecorder;

        private List<UIFrame_SyviTec_SaoDang> uIFrame_SyviTec_SaoDangsList;
        [SerializeField] Transform SaoDangFrame_MTF;
        private List<UIFrame_SyviTecHead> uIFrame_SyviTecHeadsList;
        [SerializeField] UIGrid SyviTec_Gird;
        [SerializeField] UILabel ZhanLi;
        public override void Initial()
        {
            uIFrame_SyviTec_SaoDangsList = new List<UIFrame_SyviTec_SaoDang>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_SyviTec_SaoDangsList, SaoDangFrame_MTF);
            foreach (var Add in uIFrame_SyviTec_SaoDangsList)
            {
                // Handlers go on the head inside each slot, since ReduceSaoDangMan reads the
                // clicked object's UIFrame_SyviTecHead Index.
                UIEventListener.Get(Add.UIFrame_SyviTecHead.gameObject).onClick = ReduceSaoDangMan;
            }

            uIFrame_SyviTecHeadsList = new List<UIFrame_SyviTecHead>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_SyviTecHeadsList, SyviTec_Gird.transform);
            foreach (var syvitec in uIFrame_SyviTecHeadsList) UIEventListener.Get(syvitec.gameObject).onClick = SetChoose;
        }


        public void EnterThisPanel(int MapIndex)
        {
            CurMapIndex = MapIndex;
            Cur_MapRecorder = OverAllData_Controller.GetMapRecorder(CurMapIndex);

            SetVisible(true);
            Refre();
        }

        private void ReduceSaoDangMan(GameObject gameObject)
        {
            // ChangeZhenRong is given false here to remove; SetChoose calls it without that
            // argument.
            int Index = gameObject.GetComponent<UIFrame_SyviTecHead>().Index;
            Cur_MapRecorder.ChangeZhenRong(Index, false);
            Refre();
        }

        private void Refre()
        {
            //重置上方扫荡队伍
            var HaveSyviTec = Cur_MapRecorder.SaoDangZhenRong;
            // Slots past the team size get 0, which UIFrame_SyviTec_SaoDang shows as empty; e.g.
            // team [7, 12] with five slots fills slots 0 and 1 and empties slots 2 to 4.
            for (int i = 0; i < uIFrame_SyviTec_SaoDangsList.Count; i++)
            {
                if (i < HaveSyviTec.Count) uIFrame_SyviTec_SaoDangsList[i].SetThisFrame(HaveSyviTec[i]);
                else uIFrame_SyviTec_SaoDangsList[i].SetThisFrame(0);
            }

            //重置武将栏目
            var AllSyviTec = OverAllData_Controller.Cha_Dic[1].GetAllSaoDangUnLoad();
            // Sorted with OrderByMin keyed on each index's ZhanLi, then the grid is sized to the
            // list count with SetChoose as click handler; head frames past the count are hidden.
            FrameWorkHelper.ArrayHelper.OrderByMin(AllSyviTec, (a) => GetZhanLi(a));
            FrameWorkHelper.ToolClass.LoadGrid_ToList_Count_GO<UIFrame_SyviTecHead>(uIFrame_SyviTecHeadsList, AllSyviTec.Count
                , "UIFrame_SyviTecHead", SyviTec_Gird,SetChoose);
            for (int i = 0; i < uIFrame_SyviTecHeadsList.Count; i++)
            {
                if (i < AllSyviTec.Count) uIFrame_SyviTecHeadsList[i].SetThisFrame(AllSyviTec[i]);
                else uIFrame_SyviTecHeadsList[i].gameObject.SetActive(false);
            }

            ZhanLi.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(Cur_MapRecorder.GetSaoDangZhenRong_ZhanLi());
        }

        private BigInteger GetZhanLi(int Index)
        {
            var y = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(Index);
            // An index with no character gets ZhanLi 0 so the sort still has a key.
            if (y == null)
            {
                Debug.Log("0");
                return new BigInteger(0);
            }
            return y.GetZhanLi();
        }

        public void SetChoose(GameObject gameObject)
        {
            // The team is capped at five: a sixth pick shows the Tips_16 tip and leaves the team
            // unchanged.
            if (Cur_MapRecorder.SaoDangZhenRong.Count >= 5)
            {
                var Tips = FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>();
                Tips.EnterThisPanel(null, "Tips_16");
                return;
            }

            int Index = gameObject.GetComponent<UIFrame_SyviTecHead>().Index;
            Cur_MapRecorder.ChangeZhenRong(Index);
            Refre();
        }
    }
}
