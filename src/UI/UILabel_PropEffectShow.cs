/*
 * Shows one effect's name and effect text, both obtained from the recorder's reflection class.
 * SetThisFrame falls back to an empty string. SetThisFrame_1 adds a leading plus, so a null effect
 * text there leaves just "+".
 */
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UILabel_PropEffectShow : MonoBehaviour
    {
        //用于显示特效的名字和数值
        [SerializeField]
        private UILabel EffectName;
        [SerializeField]
        private UILabel Effect_UseEffect;

        public void SetThisFrame(EffectRecoder effectRecoder)
        {
            gameObject.SetActive(true);
            EffectName.text = effectRecoder.GetReflectionClass().GetName(effectRecoder) ?? "";
            Effect_UseEffect.text = effectRecoder.GetReflectionClass().GetUseEffect(effectRecoder) ?? "";
        }
        public void SetThisFrame_1(EffectRecoder effectRecoder)
        {
            gameObject.SetActive(true);
            EffectName.text = effectRecoder.GetReflectionClass().GetName(effectRecoder) ?? "";
            Effect_UseEffect.text = "+" + effectRecoder.GetReflectionClass().GetUseEffect(effectRecoder);
        }
    }
}
