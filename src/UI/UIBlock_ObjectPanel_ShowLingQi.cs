/*
 * Extends the equipment block with a special-effect label: after the base class fills the effect
 * rows, TeXiao shows the use text of the item's GetTeXiao effect.
 */
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_ObjectPanel_ShowLingQi : UIBlock_ObjectPanel_ShowLingPai_BaoShi
    {
        [SerializeField]
        private UILabel TeXiao;

        protected override void SetYuLingEquip(Prop_YuLing_Equip temp)
        {
            base.SetYuLingEquip(temp);
            EffectRecoder e = temp.GetTeXiao();
            TeXiao.text = e.GetReflectionClass().GetUseEffect(e);
        }
    }
}
