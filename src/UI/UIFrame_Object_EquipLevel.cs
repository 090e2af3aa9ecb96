/*
 * Adds the equipment level, as "Lv" followed by the level, after base.SetData fills the shared
 * parts. The label is set only for a nonzero PropID that resolves to a Prop_Equipment; otherwise
 * it keeps its previous text.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_Object_EquipLevel : UIFrame_Object
    {

        [SerializeField]
        UILabel EquipLevel;

        protected override void SetData()
        {
            base.SetData();

            if (CurProp.PropID != 0)
            {
                Prop_Equipment prop = OverAllData_Controller.GetProp<Prop_Equipment>(CurProp.PropID);
                if (prop != null)
                {
                    EquipLevel.text = string.Format("Lv{0}", prop.Level);
                }
            }
        }

    }
}
