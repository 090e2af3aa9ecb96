/*
 * Shows one equipment item with its property lines and, when a second item ID is given, compares
 * the two items. SetThisBlock stores the IDs and calls SetData. SetData reads both Prop_Equipment
 * entries from OverAllData_Controller, lets each property recorder of the shown item compare
 * itself with the other item's recorders, and switches the power up/down markers. Awake must have
 * filled the label list from PropertyGrid before the first call.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_ShowEquip : MonoBehaviour
    {
        private int CurEquipID;
        private int CompareEquipID;
        [SerializeField]
        private UIFrame_Object UIFrame_Object;
        [SerializeField]
        private UILabel Equip_Name;
        [SerializeField]
        private UILabel Equip_PinZhi;
        [SerializeField]
        private UILabel Equip_LV;
        private List<UILabel_PropertyShow> uILabel_PropertyShows;
        [SerializeField]
        private Transform PropertyGrid;
        [SerializeField]
        private GameObject ZhanLiUP;
        [SerializeField]
        private GameObject ZhanLiDown;
        private void Awake()
        {
            uILabel_PropertyShows = new List<UILabel_PropertyShow>();
            FrameWorkHelper.ToolClass.AddChildToList(uILabel_PropertyShows, PropertyGrid.transform);
        }
        /// <summary>
        /// Compare defaults to 0, which means no comparison. A Target of 0 still activates the
        /// block but returns before any field or label changes, so whatever was shown before stays.
        /// </summary>
        public void SetThisBlock(int Target, int Compare = 0)
        {
            gameObject.SetActive(true);
            if(Target == 0)
            {
                return;
            }
            CurEquipID = Target;
            CompareEquipID = Compare;
            SetData();
        }
        private void SetData()
        {
            var Has = OverAllData_Controller.GetProp<Prop_Equipment>(CurEquipID);
            var Recorders = Has.GetEquiPropertyRecorderList();
            if (CompareEquipID != 0)
            {
                var Has2 = OverAllData_Controller.GetProp<Prop_Equipment>(CompareEquipID);
                var Recorders2 = Has2.GetEquiPropertyRecorderList();
                // Every recorder of the shown item is compared with every recorder of the other
                // item, so 4 and 5 recorders give 20 Compare calls. These calls all run before
                // SetThisLabel fills the labels below.
                for (int i = 0; i < Recorders.Length; i++)
                {
                    for (int j = 0; j < Recorders2.Length; j++)
                    {
                        Recorders[i].Compare(Recorders2[j]);
                    }
                }
                // ZhanLiDown follows ConPareEqui and ZhanLiUP follows its negation, so when both
                // markers are assigned exactly one is shown. Either marker may be left unassigned.
                if (ZhanLiDown != null)
                {
                    ZhanLiDown.gameObject.SetActive(Has.ConPareEqui(Has2));
                }
                if (ZhanLiUP != null)
                {
                    ZhanLiUP.gameObject.SetActive(!Has.ConPareEqui(Has2));
                }
            }
            else
            {
                if (ZhanLiDown != null)
                {
                    ZhanLiDown.gameObject.SetActive(false);
                }
                if (ZhanLiUP != null)
                {
                    ZhanLiUP.gameObject.SetActive(false);
                }
            }
            for (int i = 0; i < uILabel_PropertyShows.Count; i++)
            {
                if (i < Recorders.Length)
                {
                    uILabel_PropertyShows[i].SetThisLabel(Recorders[i]);
                }
                else
                {
                    uILabel_PropertyShows[i].gameObject.SetActive(false);
                }
            }
            Equip_Name.text = Has.PropName ?? "";
            Equip_PinZhi.text = FrameWorkHelper.ToolClass.GetPinZhiFromLevel(Has.PinZhi_Level, true);
            Equip_LV.text = $"Lv{Has.PropLevel}";
            UIFrame_Object.SetThisFrame(CurEquipID);
        }

    }
}
