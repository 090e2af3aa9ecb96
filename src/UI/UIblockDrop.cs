/*
 * Shows drop chances for the enemies of one map. EnterThisPanel stores the map and selects the
 * first enemy head. Each head click passes its OrderIndex to SetDropInfo, which reads the drop
 * list from the map's config and the player's drop addition from its MapRecorder. Refresh repeats
 * that for the enemy already chosen.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec.UI
{
    public class UIblockDrop : UIWindows, IRefreInterface
    {
        int Cur_MapIndex;

        /// <summary>
        /// OrderIndex of the chosen head; set in SetDropInfo and reused by Refresh.
        /// </summary>
        int Cur_Enemy_Index;
        /// <summary>
        /// The heads are assigned in the Inspector, while the drop frames are gathered from
        /// Drop_Grid in Initial.
        /// </summary>
        [SerializeField]
        List<UIFrame_EnemyHead> UIFrame_EnemyHead;
        List<UIFrame_DropPercent> uIFrame_DropPercentslist;
        [SerializeField]
        UIGrid Drop_Grid;
        public override void Initial()
        {
            base.Initial();
            uIFrame_DropPercentslist = new List<UIFrame_DropPercent>();
            uIFrame_DropPercentslist.AddChildToList(Drop_Grid.transform);
            foreach (var item in UIFrame_EnemyHead)
            {
                UIEventListener.Get(item.gameObject).onClick = ChooseClickEvent;
            }
        }

        public void EnterThisPanel(int CurMaxIndex)
        {
            Cur_MapIndex = CurMaxIndex;
            SetVisible(true);
            ChooseClickEvent(UIFrame_EnemyHead[0].gameObject);

        }

        void ChooseClickEvent(GameObject gameObject)
        {
            // SetDropInfo runs first, so Cur_Enemy_Index is already updated when the loop below
            // highlights the matching head.
            SetDropInfo(gameObject.GetComponent<UIFrame_EnemyHead>().OrderIndex);
            foreach (var item in UIFrame_EnemyHead)
            {

                item.SetState(item.OrderIndex == Cur_Enemy_Index);
            }
        }


        void SetDropInfo(int Index)
        {
            Cur_Enemy_Index = Index;
            List<Drop_Recorder> drops = ConfigDataControllerCenter.Instance.MapDic[Cur_MapIndex].
                GetDrop(Index);
            int Drop_Addition = OverAllData_Controller.GetMapRecorder(Cur_MapIndex).GetDrop_Addition(Index, true);
            uIFrame_DropPercentslist.LoadGrid_ToList_Count(drops.Count, "UIFrame_DropPercent", Drop_Grid, null, 0, -150, null, false);
            for (int i = 0; i < uIFrame_DropPercentslist.Count; i++)
            {
                if (i < drops.Count)
                {
                    // Each frame gets the drop with an addition of 0 and the drop with the
                    // player's addition, side by side.
                    uIFrame_DropPercentslist[i].SetThisFrame(
                        drops[i].GetDrop(0), drops[i].GetTrueDrop(Drop_Addition));
                }
                else
                {
                    // Frames past the drop count are hidden, so leftovers from an enemy with more
                    // drops do not show.
                    uIFrame_DropPercentslist[i].gameObject.SetActive(false);
                }
            }

        }

        public void Refresh()
        {
            SetDropInfo(Cur_Enemy_Index);
        }
    }
}
