/*
 * Character detail window that fills an info block and a property block from the character index.
 * Every equipment slot frame is then given the same character object.
 */
using FrameWorkHelper;
using UI.FrameWork;
using System;
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
public class UIPanel_SyviTec_EquipAndProperty : UIWindows
{
    [SerializeField] UIBlock_SyviTec_Info UIBlock_SyviTec_Info;
    List<UIFrame_SyviTecEquip> uIFrame_SyviTecEquipsList;
    [SerializeField] Transform Equip_MTF;
    [SerializeField] UIBlock_SyviTec_Property UIBlock_SyviTec_Property;
    public override void Initial()
    {
        base.Initial();
        uIFrame_SyviTecEquipsList = new List<UIFrame_SyviTecEquip>();
        // The slot frames under Equip_MTF are collected once here and reused on every entry.
        FrameWorkHelper.ToolClass.AddChildToList<UIFrame_SyviTecEquip>(uIFrame_SyviTecEquipsList, Equip_MTF);
    }

    public void EnterThisPanel(int Index,Character_SyviTec character_SyviTec)
    {
        SetVisible(true);
        UIBlock_SyviTec_Info.SetThisFrame(Index);
        UIBlock_SyviTec_Property.EnterThisPanel(Index);
        // Every slot frame receives the same character.
        foreach (UIFrame_SyviTecEquip uIFrame_SyviTecEquip in uIFrame_SyviTecEquipsList)
        {
            uIFrame_SyviTecEquip.SetThisFrame(character_SyviTec);
        }
    }

}
}
