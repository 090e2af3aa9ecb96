/*
 * Popup offered for a newly obtained equipment item. It lets the player equip it, smelt it at
 * once, or ignore it. EnterThisPanel stores the target item and notes whether the same equipment
 * slot is already occupied, which controls the current-equipment display. Each button action ends
 * by hiding the window through SetVisible.
 */
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
public class UIPanel_ChangeEqui : UIWindows
{
    int TargetEqui;
    int CurEquipID;
    
    [SerializeField] GameObject cur_GO;
    [SerializeField] IUI_DongXiao uI_DongXiao;

    [SerializeField] UIButton EquipButton;
    [SerializeField] UIButton RongLianButton;
    [SerializeField] UIButton HuLueButton;
    public override void Initial()
    {
        base.Initial();
        UIEventListener.Get(EquipButton.gameObject).onClick = (GameObject a) => { Equip(); };
        UIEventListener.Get(RongLianButton.gameObject).onClick = (GameObject a) => { EquipRongLian(); };
        UIEventListener.Get(HuLueButton.gameObject).onClick = (GameObject a) => { HuLue(); };
    }
    public void EnterThisPanel(int TarGetProp)
    {
        // A second call while the popup is open is ignored, so the first target item is kept.
        if (gameObject.activeInHierarchy)
        {
            return;
        }

        SetVisible(true);
        TargetEqui = TarGetProp;
        // Looks up what the player character wears in the target item's equipment slot; 0 means
        // the slot is empty, and cur_GO is then hidden.
        CurEquipID = OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquip(OverAllData_Controller.GetProp<Prop_Equipment>(TargetEqui).EquipType);

        cur_GO.SetActive(CurEquipID != 0);
    }

    public override void SetVisible(bool state)
    {
        base.SetVisible(state);
        if (state)
        {
            // The entry animation plays on every show, not on hide.
            uI_DongXiao.DoAnim();
        }
    }

    public void HidePanel_Strength()
    {
        // This hides the panel without going through SetVisible, and it also clears the game
        // recorder's ToCompareEquiList.
        gameObject.SetActive(false);
        OverAllData_Controller.GameRecorder.ToCompareEquiList.Clear();

    }

    void Equip()
    {
        //装备把
        OverAllData_Controller.Cha_Dic[1].EquipManager.LoadEqui(TargetEqui, OverAllData_Controller.Cha_Dic[1]);
        SetVisible(false);
    }

    void EquipRongLian()
    {
        // Smelts only this item and shows the single resulting record in the get-prop popup.
        PropRecorder prop = PropHelper.RongLianEuip(new List<int>() { TargetEqui });
        FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(new List<PropRecorder>() { prop }, 0);
        SetVisible(false);
    }

    void HuLue()
    {
        // Ignoring only closes the popup; the item stays as it is.
        SetVisible(false);

    }

}
}
