/*
 * Drives the map settings window: a grid of map frames picks the current map, a row of type
 * buttons picks which of four blocks is shown, and each change re-enters the chosen block with
 * Cur_MapIndex. Map and type clicks both end in Refresh, which routes by Cur_PanelType, so the
 * type must be set before a map click for the right block to load. EnterThisPanelForSaoDang reuses
 * the normal entry and then switches type and map, and Update keeps the red point in step with the
 * current map.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_MapSetting : UIWindows
    {

        [Header("地图选择")]
        [SerializeField] private UIGrid MapGrid;
        private List<UIFrame_MapFrame> uIFrame_MapFramesList;
        private int Cur_MapIndex;

        private MapSetting_PanelType Cur_PanelType;
        [Header("模块")]
        [SerializeField] private UIblock_Search UIblock_Search;
        [SerializeField] private UIblockDrop UIblockDrop;
        [SerializeField] private UIBlock_SaoDang UIBlock_SaoDang;
        [SerializeField] private UIBlock_ShengShou UIBlock_ShengShou;
        private List<UITypeChoose_MapSetting_PanelType> uITypeChoose_MapSetting_PanelTypes;
        [SerializeField] private Transform Map_Type_MTF;

        [SerializeField] public GameObject RedPoint;

        public override void Initial()
        {
            base.Initial();
            uIFrame_MapFramesList = new List<UIFrame_MapFrame>();
            // Frames are taken from MapGrid's children once; RefreMapChoose later binds them to
            // map indexes.
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_MapFramesList, MapGrid.transform);

            foreach (var frame in uIFrame_MapFramesList)
            {
                UIEventListener.Get(frame.gameObject).onClick = this.MapFrameClickEvent;
            }

            uITypeChoose_MapSetting_PanelTypes = new List<UITypeChoose_MapSetting_PanelType>();
            FrameWorkHelper.ToolClass.AddChildToList(uITypeChoose_MapSetting_PanelTypes, Map_Type_MTF);
            foreach (var Type in uITypeChoose_MapSetting_PanelTypes)
            {
                UIEventListener.Get(Type.gameObject).onClick = this.TypeClickEvent;
            }
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            RefreMapChoose();
            // Set before the map click below, because that click's Refresh routes on it and would
            // otherwise enter whichever block was last chosen.
            Cur_PanelType = MapSetting_PanelType.TanSuo;

            MapFrameClickEvent(uIFrame_MapFramesList[0].gameObject);
            TypeClickEvent(uITypeChoose_MapSetting_PanelTypes[0].gameObject);
        }
        public void EnterThisPanelForSaoDang()
        {
            EnterThisPanel();
            Cur_PanelType = MapSetting_PanelType.TanSuo;
            // After the default entry the third type button is chosen and the first map whose
            // recorder returns true from CanAddTimer is selected; if none does, map frame 0 from
            // EnterThisPanel stays selected.
            TypeClickEvent(uITypeChoose_MapSetting_PanelTypes[2].gameObject);
            for(int i=0;i< uIFrame_MapFramesList.Count; i++)
            {
                if (OverAllData_Controller.GetMapRecorder(uIFrame_MapFramesList[i].MapIndex).CanAddTimer())
                {
                    MapFrameClickEvent(uIFrame_MapFramesList[i].gameObject);
                    break;
                }
            }
        }


        private void RefreMapChoose()
        {
            // Frames take map keys in the dictionary's enumeration order; frames beyond the map
            // count are hidden, and maps beyond the frame count get no frame.
            var MapList = new List<int>(ConfigDataControllerCenter.Instance.MapDic.Keys);
            for (int i = 0; i < uIFrame_MapFramesList.Count; i++)
            {
                if (i < MapList.Count)
                {
                    uIFrame_MapFramesList[i].SetTshiFrame(MapList[i]);
                }
                else
                {
                    uIFrame_MapFramesList[i].gameObject.SetActive(false);
                }
            } 
        }


        private void MapFrameClickEvent(GameObject gameObject)
        {
            SetMap(gameObject.GetComponent<UIFrame_MapFrame>().MapIndex);
            // Only the clicked frame is marked selected; every other frame gets SetState(false).
            foreach (var Fram in uIFrame_MapFramesList) { Fram.SetState(Fram.gameObject == gameObject); }
        }


        public void SetMap(int MapIndex)
        {
            Cur_MapIndex = MapIndex;
            Refresh();
        }

        private void TypeClickEvent(GameObject gameObject)
        {
            SetType(gameObject.GetComponent<UITypeChoose_MapSetting_PanelType>().mapSetting_PanelType);
            foreach (var Fram in uITypeChoose_MapSetting_PanelTypes)
            {
                Fram.SetState(Fram.mapSetting_PanelType == Cur_PanelType);
            }
        }

        private void SetType(MapSetting_PanelType mapSetting_PanelType)
        {
            Cur_PanelType = mapSetting_PanelType;
            // Each case deactivates the other three blocks but does not activate the chosen one;
            // Refresh then calls the chosen block's EnterThisPanel, and the ShengShou block, for
            // example, calls SetVisible(true) there.
            switch (Cur_PanelType)
            {
                case MapSetting_PanelType.TanSuo:
                    UIblockDrop.gameObject.SetActive(false);
                    UIBlock_SaoDang.gameObject.SetActive(false);
                    UIBlock_ShengShou.gameObject.SetActive(false);
                    break;
                case MapSetting_PanelType.DiaoLuo:
                    UIblock_Search.gameObject.SetActive(false);
                    UIBlock_ShengShou.gameObject.SetActive(false);
                    UIBlock_SaoDang.gameObject.SetActive(false);
                    break;
                case MapSetting_PanelType.SouGua:
                    UIblock_Search.gameObject.SetActive(false);
                    UIblockDrop.gameObject.SetActive(false);
                    UIBlock_ShengShou.gameObject.SetActive(false);
                    break;
                case MapSetting_PanelType.ShengShou:
                    UIblock_Search.gameObject.SetActive(false);
                    UIblockDrop.gameObject.SetActive(false);
                    UIBlock_SaoDang.gameObject.SetActive(false);
                    break;
            }
            Refresh();
        }

        public void Refresh()
        {
            // A type value with no case enters no block.
            switch (Cur_PanelType)
            {
                case MapSetting_PanelType.TanSuo: UIblock_Search.EnterThisPanel(Cur_MapIndex); break;
                case MapSetting_PanelType.DiaoLuo: UIblockDrop.EnterThisPanel(Cur_MapIndex); break;
                case MapSetting_PanelType.SouGua: UIBlock_SaoDang.EnterThisPanel(Cur_MapIndex); break;
                case MapSetting_PanelType.ShengShou: UIBlock_ShengShou.EnterThisPanel(Cur_MapIndex); break;
            }
        }

        private void Update()
        {
            if(RedPoint != null)
            {
                // Polled every frame, so the red point follows Cur_MapIndex without any event.
                RedPoint.SetActive(Tips_Check_Function.CanMapClick(Cur_MapIndex));
            }
        }
    }
}
