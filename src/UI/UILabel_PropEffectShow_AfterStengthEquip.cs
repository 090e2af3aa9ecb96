/*
 * Fills one effect row for an equipment slot: the name and value come from the effect's reflection
 * class. A '+' bonus label shows only when the slot's strengthening adds to HP, ATK or DEF.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// Like UILabel_PropEffectShow, plus the bonus that strengthening the equipment's slot adds
    /// to the same stat (Equip_Using.Strength raises HP, ATK and DEF).
    /// </summary>
    public class UILabel_PropEffectShow_AfterStengthEquip : MonoBehaviour
    {
        //用于显示特效的名字、数值和强化加成
        [SerializeField]
        private UILabel EffectName;
        [SerializeField]
        private UILabel Effect_UseEffect;
        [SerializeField]
        private UILabel Strength_Addition;

        public void SetThisFrame(EffectRecoder effectRecoder, EquipType equipType)
        {
            gameObject.SetActive(true);
            // A null name or value from the reflection class is shown as empty text.
            EffectName.text = effectRecoder.GetReflectionClass().GetName(effectRecoder) ?? "";
            Effect_UseEffect.text = effectRecoder.GetReflectionClass().GetUseEffect(effectRecoder) ?? "";

            PropertyTypeEnum property = (PropertyTypeEnum)(int)effectRecoder.Params_1;
            // The bonus is the slot's AdditionCur for character 1, the same amount whichever of
            // the three stats the effect changes.
            long addition = OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquipUse(equipType).AdditionCur;
            bool strengthened = effectRecoder.EffectNameEnum == EffectNameEnum.ChangeBattleProperty && addition > 0
                && (property == PropertyTypeEnum.HP || property == PropertyTypeEnum.ATK || property == PropertyTypeEnum.DEF);
            Strength_Addition.gameObject.SetActive(strengthened);
            // For example, AdditionCur 0 hides the label and clears its text, even on a matching
            // HP effect.
            Strength_Addition.text = strengthened ? "+" + FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(addition) : "";
        }
    }
}
