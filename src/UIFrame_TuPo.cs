/*
 * Fills one UI entry from a TuPoData: a localised name prefix with the effect name, the effect
 * text, a quality frame and colour, and an icon chosen by the effect's property type. Trriger
 * forwards to the stored data, so SetThisFrame must run first.
 */
using UnityEngine;
using SyviTec.JingJiSystem;
using SyviTec.CharacterSystem;
using System.Collections.Generic;
using SyviTec.UI;
using UI.FrameWork;
using FrameWorkHelper;

namespace SyviTec
{
public class UIFrame_TuPo : MonoBehaviour
{
    TuPoData TuPoData;
    [SerializeField]
    UILabel Name;
    [SerializeField]
    UILabel Effect;
    [SerializeField]
    UISprite Icon;
    [SerializeField]
    UISprite Frame;

    [SerializeField]
    List<Color> Textcolors;
    public void SetThisFrame(TuPoData Data)
    {
        gameObject.SetActive(true);
        TuPoData = Data;
        Name.text = TextHelper.GetTureText("UI_1") + Data.EffectRecoder.GetReflectionClass().GetName(Data.EffectRecoder);
        Effect.text = Data.EffectRecoder.GetReflectionClass().GetUseEffect_1(Data.EffectRecoder);
        Frame.spriteName = string.Format("选项框_{0}",Data.PinZhi);
        // PinZhi is 1-based: 3 selects sprite "选项框_3" and Textcolors[2], so it must lie between 1
        // and Textcolors.Count.
        Name.color = Textcolors[Data.PinZhi - 1];
        // Params_1 is read as a PropertyTypeEnum; any value not listed keeps the icon sprite from
        // this entry's previous data.
        switch ((PropertyTypeEnum)Data.EffectRecoder.Params_1)
        {
            case PropertyTypeEnum.ATK:
                Icon.spriteName = "Icon_Equip_Weapon";
                break;
            case PropertyTypeEnum.DEF:
                Icon.spriteName = "Icon_Equip_Cape";
                break;
            case PropertyTypeEnum.HP:
                Icon.spriteName = "Icon_Equip_XiangLian";
                break;
            case PropertyTypeEnum.Igonore_DEF:
                Icon.spriteName = "Icon_Equip_HuWan";
                break;
            case PropertyTypeEnum.Speed:
                Icon.spriteName = "Icon_Equip_XieZi";
                break;
            case PropertyTypeEnum.Lucky:
                Icon.spriteName = "Icon_Equip_GuaZhui";

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Throws NullReferenceException if called before SetThisFrame has stored data.
    /// </summary>
    public void Trriger()
    {
        TuPoData.Trriger();
    }

}
}
