/*
 * Floating tooltip that shows one of several frames, for items, equipment comparison, strengthened
 * equipment, tokens and gems, artifacts, abilities, resources, formation bonds or entries, and
 * then moves itself next to the mouse. Every EnterThisPanel variant calls SetCurFrame first, which
 * registers the frame, hides the others and shows it. It then fills that frame and starts
 * MoveToSuitablePosition, which waits two frames before placing the panel. Any mouse click or
 * Escape hides every registered frame.
 */
using FrameWorkHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
/// <summary>
/// 只有一个的东西就是Frame，如装备资源等，上面多个的就是Block，如属性
/// </summary>
public class UIShowInfoPanel : UIWindows
{
    /// <summary>
    /// The frame last shown; MoveSuitable reads its width to keep the tooltip on screen.
    /// </summary>
    UISprite CurrentFrame;

    /// <summary>
    /// Created lazily and filled only by SetCurFrame, so HideAllFrame hides only frames that have
    /// been shown at least once. On the first Initial it is still empty.
    /// </summary>
    List<UISprite> AllFrame;

    #region 道具框
    [Header("普通道具框")]
    [SerializeField] UISprite Common_Frame;
    [SerializeField] UIFrame_Object Common_ObjectFrame;
    [SerializeField] UILabel Common_Name;
    [SerializeField] UILabel Common_PinZhi;
    [SerializeField] UILabel Common_Nums;
    [SerializeField] UILabel Common_Des;

    [Header("装备")]
    [SerializeField] UISprite Equip_Prop_Frame;
    [SerializeField] UIBlock_ShowEquip Equip_CurEquip;
    [SerializeField] UIBlock_ShowEquip Equip_CompareEquip;

    [Header("强化后装备")]
    [SerializeField] UISprite AfterStrength_Equip_Prop_Frame;
    [SerializeField] UIBlock_Object_ShowAfterStrengthEquip AfterStrength_Equip_CurEquip;

    [Header("令牌和宝石")]
    [SerializeField] UISprite LingPaiAndBaoShi_Prop_Frame;
    [SerializeField] UIBlock_ObjectPanel_ShowLingPai_BaoShi UIBlock_ObjectPanel_ShowLingPai_BaoShi;

    [Header("灵器")]
    [SerializeField] UISprite LingQi_Prop_Frame;
    [SerializeField] UIBlock_ObjectPanel_ShowLingQi  uIBlock_ObjectPanel_ShowLingQi;

    [Header("神通")]
    [SerializeField] UISprite ShenTongFrame;
    [SerializeField] UIBlock_ShenTongShowInfo uIBlock_ShenTongShowInfo;



    [Header("资源")]
    [SerializeField] UISprite ZiYuan_Frame;
    [SerializeField] UIFrame_Object ZiYuan_ObjectFrame;
    [SerializeField] UILabel ZiYuan_Name;
    [SerializeField] UILabel ZiYuan_Nums;
    [SerializeField] UILabel ZiYuan_Des;

    [Header("羁绊")]//阵容羁绊信息板
    [SerializeField] UISprite JiBan_Frame;
    [SerializeField] UILabel Jiban_Name;
    [SerializeField] List<UIFrame_JiBanInfoFrame> uIFrame_JiBanInfoFramesList;


    [Header("羁绊")]//词条板
    [SerializeField] UISprite Entry_Frame;
    [SerializeField] UISprite Entry_Icon;
    [SerializeField] UILabel Entry_Name;
    [SerializeField] UILabel Entry_Level;
    [SerializeField] UILabel Entry_Effect;

    #endregion
    #region 基础
    public void HideAllFrame()
    {
        if (AllFrame == null)
        {
            AllFrame = new List<UISprite>();
        }

        foreach (UISprite uISprite in AllFrame)
        {
            uISprite.gameObject.SetActive(false);
        }
    }

    public override void Initial()
    {
        base.Initial();
        HideAllFrame();
    }

    void SetCurFrame(UISprite Frame)
    {
        if (AllFrame == null)
        {
            AllFrame = new List<UISprite>();
        }

        if (!AllFrame.Contains(Frame))
        { 
            AllFrame.Add(Frame);
        }

        // Registering comes before hiding all frames, and showing comes after it. If those steps
        // ran in a different order, the new frame could be hidden again.
        CurrentFrame = Frame;
        CurrentFrame.transform.localPosition = Vector3.zero;

        HideAllFrame();
        CurrentFrame.gameObject.SetActive(true);

    }

    /// <param name="Fix">固定位置，即不以还没调整之前的位置为标准继续调整</param>
    public IEnumerator MoveSuitable(bool Fix)
    {
        // Waits two frames before reading the mouse position and the current frame's width.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        transform.position = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);

        if (Fix)
        {
            // With Fix set, y is clamped to zero or above and x is pinned to -493.
            float a = transform.localPosition.y;
            if (a < 0){  a = 0;}
            transform.localPosition = new Vector3(-493,a,transform.localPosition.z);
        }
        //只能向左移动
        if (((transform.localPosition.x + CurrentFrame.width) >( Screen.width / 2)))
        {
            transform.localPosition = new Vector3(transform.localPosition.x- CurrentFrame.width, transform.localPosition.y, transform.position.z) ;
        }
    }

    void Update()
    {
        // Only the frames are hidden; the window itself stays visible.
        if ( (Input.GetMouseButtonDown(1)) || (Input.GetMouseButtonDown(0) )|| ( Input.GetKeyDown(KeyCode.Escape)))
        {
            HideAllFrame();
        }
    }


    public void MoveToSuitablePosition(bool Fix = false)
    {
        // Runs as a coroutine, so the panel's GameObject must be active when this is called.
        StartCoroutine(MoveSuitable(Fix));
    }
    #endregion
    #region 进入
    public void EnterThisPanel(int PropID,bool FixPosition = false)
    {
        // Any prop type not listed here shows nothing.
        switch (OverAllData_Controller.GetProp(PropID).Prop_Type)
        {
            case Prop_Type.Equi:
            EnterThisPanel_Equip(PropID, FixPosition);
            break;

            case Prop_Type.LingQi:
            EnterThisPanel_LingQi(PropID, FixPosition);
            break;

            case Prop_Type.Mat:
            case Prop_Type.SuiPian:
            case Prop_Type.BaoXiang:
            case Prop_Type.Special:
            EnterThisPanel_mat(PropID,FixPosition);
            break;

            case Prop_Type.LingPai:
            case Prop_Type.BaoShi:
            EnterThisPanel_LingPai_BaoShi(PropID, FixPosition);
            break;

            case Prop_Type.Asset:
            EnterThisPanel_Asset(PropID, FixPosition);
            break;

        }
    }
    public void EnterThisPanel_mat(int PropID, bool FixPosition = false)
    {
        SetCurFrame(Common_Frame);
        Common_ObjectFrame.SetThisFrame(PropID);
        Common_Name.text = OverAllData_Controller.GetProp(PropID).PropName;
        Common_PinZhi.text = ToolClass.GetPinZhiFromLevel(OverAllData_Controller.GetProp(PropID).PinZhi_Level, true);
        Common_Nums.text = OverAllData_Controller.GameRecorder.GetPropNums(PropID).ToString();
        Common_Des.text = OverAllData_Controller.GetProp(PropID).Description;
        MoveToSuitablePosition(FixPosition);
    }

    public void EnterThisPanel_Equip(int EuipID, bool FixPosition = false)
    {
        SetCurFrame(Equip_Prop_Frame);

        // Finds the item worn in the same slot. If that item is the one being viewed, it is
        // treated as 0, so an item is never compared with itself.
        int GuanBiEquip = OverAllData_Controller.Cha_Dic[1].EquipManager.GetEquip(OverAllData_Controller.GetProp<Prop_Equipment>(EuipID).EquipType);

        if (GuanBiEquip == EuipID)
        {
            GuanBiEquip = 0;
        }

        // The two blocks get their ids in swapped order, each showing its own item against the
        // other.
        Equip_CurEquip.SetThisBlock(EuipID,  GuanBiEquip);

        if (GuanBiEquip == 0)
        {
            Equip_CompareEquip.gameObject.SetActive(false);
        }
        else
        {
            Equip_CompareEquip.gameObject.SetActive(true);
            Equip_CompareEquip.SetThisBlock(GuanBiEquip,  EuipID);

        }
        MoveToSuitablePosition(FixPosition);
        
    }

    public void EnterThisPanel_AfterStrength(int EuipID, bool FixPosition = false)
    {
        SetCurFrame(AfterStrength_Equip_Prop_Frame);
        AfterStrength_Equip_CurEquip.SetThisPanel(EuipID);
        MoveToSuitablePosition(FixPosition);
    }

    public void EnterThisPanel_LingPai_BaoShi(int EuipID, bool FixPosition = false)
    {
        SetCurFrame(LingPaiAndBaoShi_Prop_Frame);
        UIBlock_ObjectPanel_ShowLingPai_BaoShi.SetThisPanel(EuipID);
        MoveToSuitablePosition(FixPosition);
    }

    public void EnterThisPanel_LingQi(int EuipID, bool FixPosition = false)
    {
        SetCurFrame(LingQi_Prop_Frame);
        uIBlock_ObjectPanel_ShowLingQi.SetThisPanel(EuipID);
        MoveToSuitablePosition(FixPosition);
    }

    /// <summary>
    /// Overloads without a FixPosition parameter always position with Fix set to false.
    /// </summary>
    public void EnterThisPanel(int ShenTongIndex, Character_SyviTec character_SyviTec)
    {
        SetCurFrame(ShenTongFrame);
        uIBlock_ShenTongShowInfo.SetThisFrame(ShenTongIndex, character_SyviTec);
        MoveToSuitablePosition();
    }
    
    public void EnterThisPanel_Asset(int PropID, bool FixPosition = false)
    {
        SetCurFrame(ZiYuan_Frame);
        ZiYuan_ObjectFrame.SetThisFrame(PropID);
        ZiYuan_Name.text = OverAllData_Controller.GetProp(PropID).PropName;
        // The owned amount of the asset type is shown in abbreviated form.
        ZiYuan_Nums.text = ToolClass.TranslateNumsToSuoXie(OverAllData_Controller.GameRecorder.GetAssetValue(OverAllData_Controller.GetProp<Prop_YuLi>(PropID).AssetType));
        ZiYuan_Des.text = OverAllData_Controller.GetProp(PropID).Description;
        MoveToSuitablePosition(FixPosition);
    }

    public void EnterThisPanel(ZhenRong_JiBan zhenRong_JiBan)
    {
        SetCurFrame(JiBan_Frame);
        Jiban_Name.text = zhenRong_JiBan.GetName;
        // The count of bond members in the current formation is computed once and passed to every
        // tier row.
        int a = zhenRong_JiBan.GetCount( OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong);
        for (int i = 0; i < uIFrame_JiBanInfoFramesList.Count; i++)
        {
            // Tiers beyond the number of serialized rows are not shown, and rows beyond the number
            // of tiers are hidden.
            if (i < zhenRong_JiBan.jiBanDatas.Count)
            {
                uIFrame_JiBanInfoFramesList[i].SetThisFrame( a , zhenRong_JiBan.jiBanDatas[i]);
            }
            else
            {
                uIFrame_JiBanInfoFramesList[i].gameObject.SetActive(false);
            }
        }
        MoveToSuitablePosition();
    }
    #endregion
    #region 词条
    public void EnterThisPanel(EntryRecord Entry)
    {
        SetCurFrame(Entry_Frame);
        // Icon, name and description all come from the entry's reflection object; only the level
        // is read from the record itself.
        Entry_Icon.spriteName = Entry.GetReflection().IconName;
        Entry_Name.text = Entry.GetReflection().EntryName_CHS;
        Entry_Level.text = Entry.Level.ToString();
        Entry_Effect.text = Entry.GetReflection().ReturnEntryDescription(Entry);
        MoveToSuitablePosition();
    }
    #endregion
}
}
