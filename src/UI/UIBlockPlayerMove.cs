/*
 * Places moving player markers over a set of location frames. Initial gathers the location frames
 * under MTF into a dictionary keyed by Location_Index, gathers the marker frames under this
 * object, and caches the manager. Refresh redraws each location, then pairs markers with player
 * records by list position. It passes itself along so that markers can look up their locations
 * through GetLocation.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    public class UIBlockPlayerMove : UIWindows
    {
        private ZhenYingZhenDou_Manager ZhenYingZhenDou_Manager;
        private List<UIFrame_Location> uIFrame_Locations;
        [SerializeField] private Transform MTF;
        /// <summary>
        /// Lookup from Location_Index to its frame, built once in Initial.
        /// </summary>
        private Dictionary<int, UIFrame_Location> LocationDic;
        private List<UIFrame_PlayerMoving> uIFrame_PlayerMovings;
        public override void Initial()
        {
            base.Initial();
            uIFrame_Locations = new List<UIFrame_Location>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_Locations, MTF);
            LocationDic = new Dictionary<int, UIFrame_Location>();
            foreach (var item in uIFrame_Locations)
            {
                // Dictionary.Add throws ArgumentException if two location frames share the same
                // Location_Index.
                LocationDic.Add(item.Location_Index, item);

            }

            uIFrame_PlayerMovings = new List<UIFrame_PlayerMoving>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_PlayerMovings, transform);
            // The manager is fetched once, so later Refresh calls read the record list from this
            // same object.
            ZhenYingZhenDou_Manager = OverAllData_Controller.GameRecorder.GetZhengDouData();
        }

        public void HideAll()
        {
            foreach (var item in uIFrame_PlayerMovings)
            {
                item.gameObject.SetActive(false);
            }

            foreach (var item in uIFrame_Locations)
            {
                item.SetAsHide();
            }
        }
        public void Refresh()
        {
            foreach (var item in uIFrame_Locations)
            {
                item.SetThisFrame();
            }
            List<PlayerZhengDouRecord> playerZhengDouRecords = ZhenYingZhenDou_Manager.playerZhengDouRecords;
            for (int i = 0; i < uIFrame_PlayerMovings.Count; i++)
            {
                // Markers beyond the record count are left in their previous state. For example,
                // with 5 markers and 3 records, markers 3 and 4 are not touched.
                if (i < playerZhengDouRecords.Count)
                {
                    uIFrame_PlayerMovings[i].SetThisFrame(playerZhengDouRecords[i], this);
                }

            }
        }

        public UIFrame_Location GetLocation(int Index)
        {
            // The indexer throws KeyNotFoundException for an index that no location frame carries.
            return LocationDic[Index];
        }

    }
}
