/*
 * Runs the formation screen. A filterable grid of character heads sits beside the formation slots
 * and the active bond list. Clicking a head either opens synthesis for an unowned character, shows
 * a tip when the formation is full, or adds the character. Removing one goes through DownSyviTec.
 * Every change goes through Refre, which rebuilds the head grid first and then the formation and
 * bond views, all read from Cha_Dic[1]'s ZhenRongManager.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
public class UIPanel_BuZhen: UIWindows
{
    List<UIFrame_SyviTecHead> uIFrame_SyviTecHeadsList;

    [SerializeField] UIGrid SyviTec_Gird;
    [SerializeField] UIScrollBar bar_SyviTec;
    [SerializeField] UIPopupList ChooseJiBan;

    SyviTecTypeEnum Cur_SyviTecTypeEnum;

    [SerializeField] GameObject SaveZhenRongBt;
    int CurChooseIndex;
    int ChaID;
    int ChooseJiBanIndex;
    public override void Initial()
    {
        base.Initial();
        uIFrame_SyviTecHeadsList = new List<UIFrame_SyviTecHead>();
        // The heads already placed under the grid are collected once; LoadGrid_ToList_Count_GO
        // grows this same list later as needed.
        FrameWorkHelper.ToolClass.AddChildToList<UIFrame_SyviTecHead>(uIFrame_SyviTecHeadsList, SyviTec_Gird.transform);
        foreach (UIFrame_SyviTecHead uIFrame_SyviTecHead in uIFrame_SyviTecHeadsList)
        {
            UIEventListener.Get(uIFrame_SyviTecHead.gameObject).onClick = SetChoose;
        }
        UIEventListener.Get(SaveZhenRongBt.gameObject).onClick = (obj) => { MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_MangerZhenRong>().EnterThisPanel(); };


        uIFrame_JiBanShowsList = new List<UIFrame_JiBanShow>();
        FrameWorkHelper.ToolClass.AddChildToList<UIFrame_JiBanShow>(uIFrame_JiBanShowsList, JiBanGrid.transform);

        InitailChooseJiBan();
        // The handler is bound by its method name as a string, so renaming OnPopListChange breaks
        // this link without a compile error.
        ChooseJiBan.onChange.Add(new EventDelegate(this, "OnPopListChange"));
    }
    public void EnterThisPanel()
    {
        SetVisible(true);
         Refre(true);

        // Resets the bond filter to the first entry, "全部", each time the panel opens.
        RefreshJiBanChoose();
    }

    public void RerefreshSyviTecHead(bool BarToZero)
    {
        List<int> AllSyvitec = OverAllData_Controller.Cha_Dic[1].GetAllSyviTec(false);
        // Index 0 is the "全部" entry, which applies no filter. Any other index is used directly as
        // a JiBanData key, and only characters whose config lists that bond's type are kept.
        if (ChooseJiBanIndex != 0)
        {
            AllSyvitec = AllSyvitec.FindAll(a => ConfigDataControllerCenter.Instance.YuLingIndex_Dic[a].ZhenRongJiBanTypeEnum.Contains(CharacterHelper.JiBanData[ChooseJiBanIndex].ZhenRongJiBanTypeEnum));
        }


        // Sizes the head list to the filtered count, lays the heads out at 150 by 150, and resets
        // the scroll bar when BarToZero is true.
        ToolClass.LoadGrid_ToList_Count_GO<UIFrame_SyviTecHead>(uIFrame_SyviTecHeadsList, AllSyvitec.Count, "UIFrame_SyviTecHead", SyviTec_Gird, SetChoose, 150,150,bar_SyviTec, BarToZero);

        for (int i = 0; i < uIFrame_SyviTecHeadsList.Count; i++)
        {
            // Frames left over from a longer earlier list are hidden rather than destroyed.
            if (i < AllSyvitec.Count)
            {
                uIFrame_SyviTecHeadsList[i].SetThisFrame(AllSyvitec[i]);
            }
            else
            {
                uIFrame_SyviTecHeadsList[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetChoose(GameObject gameObject)
    {
        int index = gameObject.GetComponent<UIFrame_SyviTecHead>().Index;
        // Three outcomes, checked in order: an unowned character opens synthesis, a full formation
        // shows tip Tips_10, and otherwise the character is added and the views are refreshed
        // without resetting the scroll.
        if (!OverAllData_Controller.Cha_Dic[1].ContainSyviTec(index))
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_HeCheng_NewSyviTec>().EnterThisPanel(index);
        }

        else
        if (!OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.CanAdd())
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_10", null);
        }
        else
        {
            OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.AddSyviTec(index);

            Refre(false);
        }
    }

    

    void InitailChooseJiBan()
    {

        List<int> Int = new List<int>(CharacterHelper.JiBanData.Keys);
        // "全部" comes first, then the bond names in the dictionary's key order, so a popup index is
        // one more than that key's position.
        List<string> ChooseShuXing = new List<string>() { "全部" };
        foreach (int i in Int)
        {
            ChooseShuXing.Add(CharacterHelper.JiBanData[i].GetName);
        }

        ChooseJiBan.items = ChooseShuXing;

    }

    void RefreshJiBanChoose()
    {
        ChooseJiBan.value = ChooseJiBan.items[0];
    }

    public void OnPopListChange()
    {
        // The selected index is kept and the grid is rebuilt with the scroll reset to the top.
        ChooseJiBanIndex = ChooseJiBan.items.IndexOf(ChooseJiBan.value);
        RerefreshSyviTecHead(true);
    }

    public void RefreshZhenRong()
    {
        LoadTeamShow();
        LoadJiBan();
    }

    [Header("阵容")]
    [SerializeField] List<UIFrame_SyviTec_BuZhenFrame> uIFrame_SyviTec_BuZhenFramesList;
    void LoadTeamShow()
    {
        // Slot i of the formation array goes to frame i, so the serialized frame list needs at
        // least as many entries as the array.
        int[] array = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.ZhenRong;
        for (int i = 0; i < array.Length; i++)
        {
            uIFrame_SyviTec_BuZhenFramesList[i].SetThisFrame(i, array[i]);
            // Each frame is moved straight to its place, with no tween.
            uIFrame_SyviTec_BuZhenFramesList[i].SetPositionInmediate();
        }
    }

    internal void DownSyviTec(int Index)
    {
        // Removes by slot index and redraws without resetting the scroll.
        OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.RemoveSyviTec(Index);
        Refre(false);
    }

    private void Refre(bool BarToZero = false)
    {
        RerefreshSyviTecHead(BarToZero);
        RefreshZhenRong();
    }

    [Header("羁绊")]
    List<UIFrame_JiBanShow> uIFrame_JiBanShowsList;
    [SerializeField] UIGrid JiBanGrid;

    /// <summary>
    /// Lists the formation's active bonds in a vertical column, 150 units apart, with no click
    /// handler and no scroll bar.
    /// </summary>
    void LoadJiBan()
    {
        List<int> AllJiBan = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.JiBan();

        ToolClass.LoadGrid_ToList_Count_GO<UIFrame_JiBanShow>(uIFrame_JiBanShowsList, AllJiBan.Count, "UIFrame_JiBanShow", JiBanGrid, null, 0, -150, null, false);

        for (int i = 0; i < uIFrame_JiBanShowsList.Count; i++)
        {
            if (i < AllJiBan.Count)
            {
                uIFrame_JiBanShowsList[i].SetThisFrame(AllJiBan[i]);
            }
            else
            {
                uIFrame_JiBanShowsList[i].gameObject.SetActive(false);
            }
        }

    }




}
}
