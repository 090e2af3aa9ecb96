/*
 * Inventory slot frame for the item panel: SetData shows icon, level and count for an item, or a
 * blank disabled slot for PropID 0. SetState highlights only enabled slots.
 */
namespace SyviTec.UI
{
    using UnityEngine;
    using SyviTec.PropSystem;

    public class UIFrame_Object_PropPanel : UIFrame_Object
    {
        [SerializeField]
        private UIButton Back;
        [SerializeField]
        private UILabel Lv;

        /// <summary>
        /// Turning off ShowInfoPanel in Awake lets UIPanel_ObjectPanel show item details in its own
        /// side block.
        /// </summary>
        private void Awake()
        {
            this.ShowInfoPanel = false;
        }

        protected override void SetData()
        {
            // PropID 0 marks an empty slot: the icon is hidden and the background button is
            // disabled.
            this.Icon.gameObject.SetActive(this.CurProp.PropID != 0);
            this.Back.isEnabled = this.CurProp.PropID != 0;
            if (this.CurProp.PropID != 0)
            {
                this.Icon.spriteName = OverAllData_Controller.GetProp(this.CurProp.PropID).IconName;
                this.Lv.gameObject.SetActive(OverAllData_Controller.GetProp(this.CurProp.PropID).ShowLv);
                this.Lv.text = string.Format("Lv{0}", OverAllData_Controller.GetProp(this.CurProp.PropID).PropLevel);
                // A count is shown only above 1; a single item shows no number.
                this.Nums.gameObject.SetActive(this.CurProp.Nums > 1L);
                this.Nums.text = string.Format("{0}", this.CurProp.Nums);
            }
            else
            {
                this.Lv.gameObject.SetActive(false);
                this.Nums.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// White marks the selected slot and clear the others; disabled (empty) slots keep their
        /// color, so they never look selected.
        /// </summary>
        public void SetState(bool State)
        {
            if (this.Back.isEnabled)
            {
                if (State)
                {
                    this.Back.defaultColor = Color.white;
                }
                else
                {
                    this.Back.defaultColor = Color.clear;
                }
            }
        }
    }
}
