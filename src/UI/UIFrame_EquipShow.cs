/*
 * Equipment slot frame for a character: it looks up the equipment ID in the character's
 * EquipManager for CurrentFrameType and shows it through the UIFrame_Object display. When the slot
 * has no equipment, it shows an empty placeholder instead. The level label is then overwritten
 * with the item's PropLevel, and hovering opens the post-strengthening info view.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIFrame_EquipShow : UIFrame_Object, IUIFrame
    {
        private Character_NPC Cur_Cha;
        private int CurrentEquipID;
        [SerializeField]
        public EquipType CurrentFrameType;
        [SerializeField]
        private GameObject HightlightFrame;
        [SerializeField]
        private GameObject EmptyShow;

        public void SetThisFrame_0(object target)
        {
            // Any target that is not a Character_NPC becomes null and so shows the empty slot.
            SetThisFrame(target as Character_NPC);
        }
        public void SetThisFrame(Character_NPC character)
        {
            Cur_Cha = character;
            CurrentEquipID = character == null ? 0 : Cur_Cha.EquipManager.GetEquip(CurrentFrameType);
            SetData();
        }
        protected override void SetData()
        {
            if (CurrentEquipID == 0)
            {
                SetEmptyAsLv1();
                return;
            }
            HightlightFrame.gameObject.SetActive(true);
            EmptyShow.gameObject.SetActive(false);
            // base.SetData writes its own label text, which the last line then replaces with
            // PropLevel.
            CurProp = new PropRecorder(CurrentEquipID, 0);
            base.SetData();
            Nums.text = $"lv{OverAllData_Controller.GetProp(CurrentEquipID).PropLevel}";
        }
        public virtual void SetEmptyAsLv1()
        {
            CurProp = new PropRecorder(0, 0);
            IconFrame.gameObject.SetActive(false);
            IconFrame.spriteName = "lv1";
            Icon.gameObject.SetActive(false);
            Nums.gameObject.SetActive(false);
            HightlightFrame.gameObject.SetActive(false);
            EmptyShow.gameObject.SetActive(true);
        }
        public override void ShowInfo()
        {
            if (CurProp.PropID == 0 || !ShowInfoPanel)
            {
                return;
            }
            FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIShowInfoPanel>().EnterThisPanel_AfterStrength(CurProp.PropID, ShowInfoPanel_FixPosition);
        }


    }
}
