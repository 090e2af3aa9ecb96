/*
 * Displays one Prop_YuLing_Equip: its icon frame, name, quality text, level and one row for each
 * effect. Initial collects the existing UILabel_PropEffectShow children of YuLing_PropertyGrid
 * once. SetThisPanel stores the ID, and SetData fills the labels, or clears them all when the ID
 * is 0. SetYuLingEquip is virtual, so a subclass can add to what the effect rows show.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_ObjectPanel_ShowLingPai_BaoShi : UIWindows
    {
        private int CurPropID;
        [SerializeField]
        private UIFrame_Object UIFrame_Object;
        [SerializeField]
        private UILabel Equip_Name;
        [SerializeField]
        private UILabel Equip_PinZhi;
        [SerializeField]
        private UILabel Equip_LV;

        [SerializeField]
        private Transform YuLing_PropertyGrid;
        /// <summary>
        /// A fixed pool of rows found under the grid in Initial. No rows are created later, so
        /// effects beyond the pool's size are not shown.
        /// </summary>
        private List<UILabel_PropEffectShow> uILabel_PropEffectShowsList;

        public override void Initial()
        {
            base.Initial();
            this.uILabel_PropEffectShowsList = new List<UILabel_PropEffectShow>();
            ToolClass.AddChildToList<UILabel_PropEffectShow>(this.uILabel_PropEffectShowsList, this.YuLing_PropertyGrid);
        }

        public void SetThisPanel(int Prop)
        {
            CurPropID = Prop;
            SetData();
        }

        private void SetData()
        {
            this.UIFrame_Object.SetThisFrame(CurPropID);
            // PropID 0 (an empty page) leaves the block empty; any other ID names a Prop_YuLing_Equip.
            if (CurPropID == 0)
            {
                Equip_Name.text = Equip_PinZhi.text = Equip_LV.text = string.Empty;
                foreach (var label in this.uILabel_PropEffectShowsList)
                {
                    label.gameObject.SetActive(false);
                }
                return;
            }
            Prop_YuLing_Equip Temp = OverAllData_Controller.GetProp<Prop_YuLing_Equip>(CurPropID);
            Equip_Name.text = Temp.PropName;
            Equip_PinZhi.text = ToolClass.GetPinZhiFromLevel(Temp.PinZhi_Level, true);
            // Example: PropLevel 3 shows "Lv3".
            Equip_LV.text = string.Format("Lv{0}", Temp.PropLevel);
            SetYuLingEquip(Temp);
        }

        protected virtual void SetYuLingEquip(Prop_YuLing_Equip temp)
        {
            List<EffectRecoder> effectRecoders = temp.GetAllProperty();
            // Rows that have an effect are filled but are not set active here. With three effects
            // and a pool of five, the fourth and fifth rows are hidden.
            for (int i = 0; i < this.uILabel_PropEffectShowsList.Count; i++)
            {
                if (i < effectRecoders.Count)
                {
                    this.uILabel_PropEffectShowsList[i].SetThisFrame(effectRecoders[i]);
                }
                else
                {
                    this.uILabel_PropEffectShowsList[i].gameObject.SetActive(false);
                }
            }
        }


    }
}
