/*
 * Drives the automatic equipment-smelting dialog, where the player picks a quality threshold from
 * a popup and a level threshold from a text input, and turns each auto-smelt rule on or off with a
 * checkbox. All settings are read from and written to OverAllData_Controller.PlayerSetting_OnGame;
 * the widgets are only a view of it. Initial wires the controls once, and EnterThisPanel shows the
 * window and pulls the stored values back into the widgets. Confirming saves the typed level, asks
 * the game recorder for candidate items, and smelts them or shows a tip when there are none.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
public class UIBlock_AutoRongLian : UIWindows
{
    [SerializeField] UI_CheckBox AutoRongLianPinZhi;
    [SerializeField] UIPopupList ChoosePinZhi;
    [SerializeField] UIInput RongLian_Level;
    [SerializeField] UI_CheckBox AutoRongLianLevel;
    [SerializeField] UIButton Exit;
    [SerializeField] UIButton Sure;
    [SerializeField] GameObject RongLianPoint;
    public override void Initial()
    {
        base.Initial();
        InitailChoosePinZhi();
        // Each checkbox click flips the stored flag and then redraws both checkboxes from the
        // settings, so the widget never holds its own state.
        UIEventListener.Get(AutoRongLianPinZhi.gameObject).onClick = (GameObject a) => { OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerPinZhi = !OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerPinZhi;

            ReFreshCheckBox();
        };
        UIEventListener.Get(AutoRongLianLevel.gameObject).onClick = (GameObject a) => { OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerLevel = !OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerLevel;
            ReFreshCheckBox();
        };
        UIEventListener.Get(Exit.gameObject).onClick = (GameObject a) => { SetVisible(false); };
        UIEventListener.Get(Sure.gameObject).onClick = (GameObject a) => { ClickSureEvent(); };
    }
    public void EnterThisPanel()
    {
        SetVisible(true);

        Refresh();
        
    }

    void InitailChoosePinZhi()
    {

        List<int> Int = new List<int>();
        // The popup gets one entry per quality level from 1 to 15, so item index i stands for
        // quality level i + 1.
        for (int i = 1; i <= 15; i++)
        {
            Int.Add(i);
        }

        List<string> ChooseShuXing = new List<string>();
        foreach (int i in Int)
        {
            ChooseShuXing.Add(ToolClass.GetPinZhiFromLevel(i, true));
        }

        ChoosePinZhi.items = ChooseShuXing;

    }

    public void OnPopListChange()
    {
        // Maps the chosen text back to a level. For example, the third entry gives index 2, which
        // stores level 3. If the value is not in the list, IndexOf returns -1 and level 0 is
        // stored.
        int Index = ChoosePinZhi.items.IndexOf(ChoosePinZhi.value);

        OverAllData_Controller.PlayerSetting_OnGame.Auto_RongLian_Lower_PinZhi = Index+1;

    }
    void Refresh()
    {
        RefreshPinZhi();
        ReFreshCheckBox();
        RefreshLevel();
    }
    

    void RefreshPinZhi()
    {
        // This is the reverse of OnPopListChange. A stored level of 3 selects items[2]. The stored
        // value must be between 1 and 15, or the index falls outside the list.
        ChoosePinZhi.value = ChoosePinZhi.items[OverAllData_Controller.PlayerSetting_OnGame.Auto_RongLian_Lower_PinZhi-1];
    }

    void ReFreshCheckBox()
    {
        AutoRongLianPinZhi.SetState(OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerPinZhi);

        AutoRongLianLevel.SetState(OverAllData_Controller.PlayerSetting_OnGame.OpenAutoRongLian_LowerLevel);

    }

    void RefreshLevel()
    {
        RongLian_Level.value = OverAllData_Controller.PlayerSetting_OnGame.LowerLevel.ToString();

    }

    void ClickSureEvent()
    {

        // The typed level is saved before the candidate check, so it is kept even when the method
        // returns early with no candidates.
        OverAllData_Controller.PlayerSetting_OnGame.LowerLevel = ToolClass.ConvertStringToInt(RongLian_Level.value, 1);


        List<int> RongLianCandidate = OverAllData_Controller.GameRecorder.GetPropAutoRongLian();

        // With no candidates, only a tip is shown and the dialog stays open.
        if (RongLianCandidate.Count < 1)
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_5", null);
            return;
        }


        PropRecorder PropRecorder =  PropHelper.RongLianEuip(RongLianCandidate);

        // The smelting panel is refreshed before the result popup opens, so it already reflects
        // the consumed items.
        MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_RongLian>().RefreshThisPanel();
       
        MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(new List<PropRecorder> { PropRecorder },0);
        SetVisible(false);

    }

    void Update()
    {
        // The red-point hint is re-evaluated every frame rather than on events.
        RongLianPoint.gameObject.SetActive(Tips_Check_Function.CanRongLian_Equip());
    }

}
}
