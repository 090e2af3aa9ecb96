/*
 * Shows one strengthened equipment item: its icon frame, name, quality text, level and a row of
 * special-property labels. Initial must run first, since it collects the property labels under
 * YuLing_PropertyGrid. SetThisPanel then stores the item ID, and SetData reads the Prop_Equipment
 * from OverAllData_Controller to fill every part.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_Object_ShowAfterStrengthEquip : UIWindows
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
        /// Filled once in Initial from the children of YuLing_PropertyGrid; its length caps how
        /// many special properties can be shown.
        /// </summary>
        private List<UILabel_PropEffectShow_AfterStengthEquip> uILabel_PropEffectShowsList;


        public override void Initial()
        {
            base.Initial();
            uILabel_PropEffectShowsList =new List<UILabel_PropEffectShow_AfterStengthEquip>();
            FrameWorkHelper.ToolClass.AddChildToList(uILabel_PropEffectShowsList, YuLing_PropertyGrid.transform);
        }
        public void SetThisPanel(int Prop)
        {
            CurPropID = Prop;
            SetData();
        }
        private void SetData()
        {
            var Has = OverAllData_Controller.GetProp<Prop_Equipment>(CurPropID);
            UIFrame_Object.SetThisFrame(CurPropID);
            Equip_Name.text = Has.PropName ?? "";
            Equip_PinZhi.text = FrameWorkHelper.ToolClass.GetPinZhiFromLevel(Has.PinZhi_Level, true);
            Equip_LV.text = $"Lv{Has.PropLevel}";
            SetYuLingEquip(Has);
        }
        /// <summary>
        /// Pairs labels with SpecialProperty entries by index. For example, five labels and three
        /// properties fill labels 0–2 and hide labels 3–4, and any properties past the label count
        /// are not shown. Subclasses may override this layout.
        /// </summary>
        protected virtual void SetYuLingEquip(Prop_Equipment temp)
        {
            var List = temp.SpecialProperty;
            for (int i = 0; i < uILabel_PropEffectShowsList.Count; i++)
            {
                if (i < List.Count)
                {
                    uILabel_PropEffectShowsList[i].SetThisFrame(List[i], temp.EquipType);
                }
                else
                {
                    uILabel_PropEffectShowsList[i].gameObject.SetActive(false);
                }
            }
        }

    }
}
