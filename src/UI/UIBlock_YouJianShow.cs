/*
 * Shows one mail record's name, text and attached items, and lets the player claim or delete it.
 * Initial collects the item slots under the PropGet grid once, and EnterThisPanel stores the
 * record and redraws through RefreData. Claiming calls the record's GetProp, opens the item-gain
 * panel with the attached items, then redraws this block and the mail list. Deleting removes the
 * record from the saved mail list and reloads the list with its scroll reset. Initial must run
 * before RefreData, which iterates the slot list it creates.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using System.Collections.Generic;
using SyviTec.YouJianSystem;

namespace SyviTec.UI
{
    public class UIBlock_YouJianShow : UIWindows
    {
        /// <summary>
        /// Null until EnterThisPanel runs, and both click handlers read it.
        /// </summary>
        private YouJianData_Record Cur_YouJian;
        [SerializeField]
        private UILabel YouJian_Name;
        [SerializeField]
        private UILabel YouJian_Text;
        /// <summary>
        /// The slot count is fixed by the children of PropGet, so a mail with more items than slots
        /// shows only the first ones.
        /// </summary>
        private List<UIFrame_Object_CanMask> uIFrame_Object_CanMasksList;
        [SerializeField]
        private UIGrid PropGet;
        [SerializeField]
        private GameObject HadGet;
        [SerializeField]
        private GameObject GetButton;
        [SerializeField]
        private GameObject DelectButton;
        public override void Initial()
        {
            base.Initial();
            uIFrame_Object_CanMasksList = new List<UIFrame_Object_CanMask>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_Object_CanMasksList, PropGet.transform);

            UIEventListener.Get(GetButton.gameObject).onClick = (x) => { GetPropClick(); };
            UIEventListener.Get(DelectButton.gameObject).onClick = (x) => { DelectClick(); };
        }

        public void EnterThisPanel(YouJianData_Record YouJian)
        {
            Cur_YouJian = YouJian;
            RefreData();
        }
        public void RefreData()
        {
            YouJian_Name.text = Cur_YouJian.GetName();
            YouJian_Text.text = Cur_YouJian.GetDes();
            for (int i = 0; i < uIFrame_Object_CanMasksList.Count; i++)
            {
                // With 5 slots and 3 items, slots 0–2 are filled and slots 3–4 are hidden.
                if (i < Cur_YouJian.Prop.Count)
                {
                    uIFrame_Object_CanMasksList[i].SetThisFrame(Cur_YouJian.Prop[i]);
                }
                else
                {
                    uIFrame_Object_CanMasksList[i].gameObject.SetActive(false);
                }
            }
            // Every slot gets the claimed mask, including hidden ones, so a slot shown again later
            // already has the right mask.
            foreach (var item in uIFrame_Object_CanMasksList)
            {
                item.SetMask(Cur_YouJian.HadGet);
            }
            // Exactly one of the get and delete buttons is shown, and delete appears only after
            // the mail is claimed.
            HadGet.gameObject.SetActive(Cur_YouJian.HadGet);
            GetButton.gameObject.SetActive(!Cur_YouJian.HadGet);
            DelectButton.gameObject.SetActive(Cur_YouJian.HadGet);

        }
        private void GetPropClick()
        {
            Cur_YouJian.GetProp();
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(Cur_YouJian.Prop);
            RefreData();
            // Passing false keeps the list's scroll and does not reselect the first row.
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_YouJian>().Refre(false);
        }
        private void DelectClick()
        {
            OverAllData_Controller.GameRecorder.YouJianManager.YouJianList.Remove(Cur_YouJian);
            // Passing true resets the scroll and selects the first remaining mail, which loads it
            // into this block; with no mail left the list returns early and this block is left
            // unchanged.
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_YouJian>().Refre(true);
        }
    }
    public class UIFrame_Object_CanMask : UIFrame_Object
    {
        [SerializeField]
        private GameObject Mask;
        /// <summary>
        /// Reactivates the slot before the base fills it, undoing a hide made by RefreData.
        /// </summary>
        protected override void SetData()
        {
            gameObject.SetActive(true);
            base.SetData();
        }
        public void SetMask(bool State)
        {
            Mask.gameObject.SetActive(State);
        }
    }
}
