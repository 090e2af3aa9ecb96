/*
 * Sub-blocks and item views used by the SyviTec panel. UIBlock_SyviTec_Skill turns a config index
 * into an instance ID and fills one UIFrame_Skill per configured skill, marking which ones the
 * instance has. UIFrame_SyviTecEquip shows one equipment slot, named by its inspector-set
 * Prop_Type and Index; it shows prop info on hover and unloads the item on right click.
 * UIFrame_SyviTecEquip_Choose draws one picker entry, using sentinel prop IDs for blank and unload
 * entries. UIFrame_SyviTecTypeChoose carries the type filter that UIPanel_SyviTec reads, and tints
 * itself when selected.
 */
using System;
using System.Collections.Generic;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
using SyviTec.SkillSystem;
using UI;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIBlock_SyviTec_Skill : MonoBehaviour
    {
        /// <summary>
        /// Key into SyviTec_Dic, resolved from the config index through character 1's
        /// FindSyviTecByIndex, the same lookup UIPanel_SyviTec uses for its ChaID.
        /// </summary>
        private int SyviTecID;

        private List<UIFrame_Skill> SkillFrameList;
        [SerializeField]
        private UIGrid SkillGrid;

        /// <summary>
        /// Frames are collected once from the grid's existing children; this block never creates or
        /// removes frames.
        /// </summary>
        private void Awake()
        {
            SkillFrameList = new List<UIFrame_Skill>();
            ToolClass.AddChildToList(SkillFrameList, SkillGrid.transform);
        }

        public void EnterThisPanel(int _SyviTecIndex)
        {
            SyviTecID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(_SyviTecIndex);
            Refre();
        }

        private void Refre()
        {
            Character_SyviTec Cur_Character_SyviTec = OverAllData_Controller.SyviTec_Dic[SyviTecID];
            List<int> Skill = Cur_Character_SyviTec.GetSetttingData.SkillID;
            // The frame count drives the loop and frame i reads Skill[i], so the configured
            // SkillID list needs at least as many entries as the grid has frames.
            for (int i = 0; i < SkillFrameList.Count; i++)
            {
                SkillFrameList[i].SetThisFrame(Cur_Character_SyviTec, Skill[i]);
            }
        }

        /// <summary>
        /// Redraws with the stored SyviTecID, so EnterThisPanel must have run first to resolve it.
        /// </summary>
        internal void RefreshThisPanel()
        {
            Refre();
        }

    }

    public class UIFrame_Skill : MonoBehaviour
    {
        int Skill_ID;

        Character_SyviTec CurSyviTec;
        [SerializeField]
        private GameObject JiHuo;
        [SerializeField]
        private GameObject UnJiHuo;
        [SerializeField]
        private UILabel Skill_Effect;

        public void SetThisFrame(Character_SyviTec character_SyviTec, int SkillID)
        {
            CurSyviTec = character_SyviTec;
            // The active and inactive markers are mutually exclusive, both driven by whether the
            // instance's Skills contains this ID. The effect text is shown either way.
            JiHuo.gameObject.SetActive(character_SyviTec.Skills.Contains(SkillID));
            UnJiHuo.gameObject.SetActive(!character_SyviTec.Skills.Contains(SkillID));
            Skill_Effect.text = SkillHelper.Skill_Dic[SkillID].GetUseEffect();
        }
    }
    public class UIFrame_SyviTecEquip : MonoBehaviour
    {
        [HideInInspector]
        public Character_SyviTec CurSyviTec;
        /// <summary>
        /// Prop ID in this slot as returned by GetEquip. A value of 0 means the slot is empty, and
        /// both the click and hover actions then return early.
        /// </summary>
        public int CurPropID;

        /// <summary>
        /// Prop_Type and Index together name the slot in yuLingEquipManager and are set per frame
        /// in the inspector.
        /// </summary>
        [Header("配置数据")]
        [SerializeField]
        public Prop_Type Prop_Type;

        [SerializeField]
        public int Index;
        public void SetThisFrame(Character_SyviTec character_SyviTec)
        {
            CurSyviTec = character_SyviTec;
            CurPropID = character_SyviTec.yuLingEquipManager.GetEquip(Prop_Type, Index);
            // For an empty slot only the Empty object is shown; the icon, level label and level
            // background keep their previous values.
            if (CurPropID == 0)
            {
                Empty.gameObject.SetActive(true);
                Exist.gameObject.SetActive(false);
                return;
            }
            Empty.gameObject.SetActive(false);
            Exist.gameObject.SetActive(true);
            Icon.spriteName = OverAllData_Controller.GetProp(CurPropID).IconName;

            Lv.text = string.Format("Lv.{0}", OverAllData_Controller.GetProp(CurPropID).PropLevel);
            // The background sprite name is built from the prop level; for example, level 3 gives
            // "lv3", with label text "Lv.3".
            Level_Back.spriteName = string.Format("lv{0}", OverAllData_Controller.GetProp(CurPropID).PropLevel);
        }

        [Header("组件")]
        [SerializeField]
        private GameObject Empty;
        [SerializeField]
        private GameObject Exist;
        [SerializeField]
        private UIEventTrigger Trriger;
        [SerializeField]
        private UISprite Icon;
        [SerializeField]
        private UISprite Level_Back;
        [SerializeField]
        private UILabel Lv;

        private void ClickEvent()
        {
            if (CurPropID == 0)
            {
                return;
            }
            // Unloading passes the prop's own Prop_Type from GetProp together with this slot's
            // Index. SetThisFrame then re-reads the slot so the frame shows its new contents.
            CurSyviTec.yuLingEquipManager.UnloadEqui(OverAllData_Controller.GetProp(CurPropID).Prop_Type, Index, CurSyviTec);
            if (CurPropID != 0)
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("点击");
            }
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("卸载");
            SetThisFrame(CurSyviTec);
        }



        /// <summary>
        /// Hover handlers are bound by method name through NGUI EventDelegate, so renaming ShowInfo
        /// or HIdeInfo breaks the hover binding. Trriger may be left unassigned.
        /// </summary>
        private void Awake()
        {
            if (Trriger != null)
            {
                Trriger.onHoverOver.Add(new EventDelegate(this, "ShowInfo"));
                Trriger.onHoverOut.Add(new EventDelegate(this, "HIdeInfo"));
            }
            UIEventListener.Get(this.gameObject).onClick = (GameObject a) =>
            {
                // UICamera.currentTouchID -2 is NGUI's right mouse button, so only a right click
                // unloads; left clicks do nothing here.
                if (UICamera.currentTouchID == -2)
                {
                    ClickEvent();
                }
                return;
            };
        }

        /// <summary>
        /// Opens UIShowInfoPanel for the equipped prop; empty slots open nothing.
        /// </summary>
        protected virtual void ShowInfo()
        {
            if (CurPropID == 0)
            {
                return;
            }
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel(CurPropID, false); 
        }

        private void HIdeInfo()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().HideAllFrame();
        }
    }
    public class UIFrame_SyviTecEquip_Choose : UIFrame_Object
    {
        [SerializeField]
        private GameObject Unload;
        [SerializeField]
        private GameObject Have;
        [SerializeField]
        private UIButton Back;
        [SerializeField]
        private UILabel Lv;
        /// <summary>
        /// Turns off the inherited ShowInfoPanel flag for picker entries.
        /// </summary>
        private void Awake()
        {
            ShowInfoPanel = false;
        }

        /// <summary>
        /// PropID encodes the entry kind: above 0 is a real prop with icon, level and count; -1 is
        /// the unload entry; 0 is a blank entry with its Back button disabled.
        /// </summary>
        protected override void SetData()
        {
            Icon.gameObject.SetActive(CurProp.PropID > 0);
            Back.isEnabled = CurProp.PropID != 0;
            Unload.gameObject.SetActive(CurProp.PropID == -1);
            if (CurProp.PropID > 0)
            {
                Icon.spriteName = OverAllData_Controller.GetProp(CurProp.PropID).IconName;
                Lv.gameObject.SetActive(OverAllData_Controller.GetProp(CurProp.PropID).ShowLv);
                Lv.text = string.Format("Lv{0}", OverAllData_Controller.GetProp(CurProp.PropID).PropLevel);
                // The count label only appears for stacks above 1, so a stack of 1 hides it. Lv
                // visibility follows the prop's ShowLv flag.
                Nums.gameObject.SetActive(CurProp.Nums > 1);
                Nums.text = string.Format("{0}", CurProp.Nums);
            }
        }

        /// <summary>
        /// Shows selection through Back.defaultColor. Blank entries, whose Back is disabled by
        /// SetData, ignore it, so SetData must run before SetState.
        /// </summary>
        public void SetState(bool State)
        {
            if (!Back.isEnabled)
            {
                return;
            }
            if (State == true)
            {
                Back.defaultColor = Color.white;
            }
            else
            {
                Back.defaultColor = Color.clear;
            }
        }
    }

    public class UIFrame_SyviTecTypeChoose : MonoBehaviour
    {
        /// <summary>
        /// Read by UIPanel_SyviTec.ClickEvent to set its type filter.
        /// </summary>
        [SerializeField]
        public SyviTecTypeEnum Cur_Type;
        [SerializeField]
        private UISprite BS;
        /// <summary>
        /// One fixed tint marks the selected tab and another marks the rest. UIPanel_SyviTec calls
        /// this for every tab on each tab click.
        /// </summary>
        public void SetState(bool State)
        {
            if (State == true)
            {
                BS.color = new Color(1f, 0.45882353f, 0.45882353f, 1f);
            }
            else
            {
                BS.color = new Color(0.6117647f, 0.6117647f, 0.6117647f, 1f);
            }
        }
    }
}
