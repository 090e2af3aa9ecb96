/*
 * Mail panel. Initial collects the row objects under the grid and hooks their clicks. LoadYouJian
 * fetches the mail and toggles the empty and non-empty groups, then sorts the mail and loads the
 * grid rows. With BarToZero it also selects the first row, which pushes that record into the
 * detail block. The claim-all and delete-all handlers change the saved mail and then refresh.
 * Update recomputes the claim-all red dot every frame.
 */
using FrameWorkHelper;
using System.Collections.Generic;

using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;
using SyviTec.YouJianSystem;
namespace SyviTec.UI
{
    /// <summary>
    /// Mail list panel: rows are sorted with claimed mail first, and a click shows the chosen
    /// mail in UIBlock_YouJianShow.
    /// </summary>
    public class UIPanel_YouJian : UIWindows
    {
        /// <summary>
        /// Holds the last clicked record; it drives the row highlight and what the detail block
        /// shows.
        /// </summary>
        private YouJianData_Record CurYouJian;
        [SerializeField]
        private GameObject HaveYouJian_GO;
        [SerializeField]
        private GameObject Not_YouJian_GO;
        private List<UIFrame_YouJian> uIFrame_YouJiansList;
        [SerializeField]
        private UIGrid YouJianGrid;
        [SerializeField]
        private UIScrollBar bar;
        [SerializeField]
        private GameObject GetAll;
        [SerializeField]
        private GameObject DelectAllGet;
        [SerializeField]
        private UIBlock_YouJianShow UIBlock_YouJianShow;

        [SerializeField]
        private GameObject RedPoint_AllGet;

        public override void Initial()
        {
            base.Initial();
            uIFrame_YouJiansList = new List<UIFrame_YouJian>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_YouJiansList, YouJianGrid.transform);

            foreach (var item in uIFrame_YouJiansList)
            {
                // Only rows present at Initial are hooked here; the grid loader below also
                // receives YouJianClick.
                UIEventListener.Get(item.gameObject).onClick = YouJianClick;
            }

            UIEventListener.Get(GetAll.gameObject).onClick = (x) => { AllGet(); };
            UIEventListener.Get(DelectAllGet.gameObject).onClick = (x) => { AllDelect(); };
        }
        private void YouJianClick(GameObject gameObject)
        {
            CurYouJian = gameObject.GetComponent<UIFrame_YouJian>().Cur_YouJian;
            foreach (var item in uIFrame_YouJiansList)
            {
                // Rows are matched to the selection by record reference.
                item.Setstate(CurYouJian == item.Cur_YouJian);
            }
            UIBlock_YouJianShow.EnterThisPanel(CurYouJian);
        }
        public void EnterThisPanel()
        {
            SetVisible(true);
            Refre(true);
        }
        private void LoadYouJian(bool BarToZero)
        {
            List<YouJianData_Record> youJianData_Records = OverAllData_Controller.GameRecorder.YouJianManager.GetYouJian();
            // With no mail, the method returns before touching the rows or the detail block.
            if (youJianData_Records.Count < 1)
            {
                HaveYouJian_GO.gameObject.SetActive(false);
                Not_YouJian_GO.gameObject.SetActive(true);
                return;
            }
            else
            {
                HaveYouJian_GO.gameObject.SetActive(true);
                Not_YouJian_GO.gameObject.SetActive(false);
            }
            ArrayHelper.OrderByMax(youJianData_Records, (YouJianData_Record A) =>
            {
                // Unclaimed mail gets key 1 and claimed mail 0; OrderByMax puts the larger key last,
                // so claimed mail comes first.
                return A.HadGet ? 0 : 1;
            });
            // After this call, the loop below fills the first Count rows and hides any extra ones.
            FrameWorkHelper.ToolClass.LoadGrid_ToList_Count_GO(uIFrame_YouJiansList, youJianData_Records.Count, "YouJianFrame", YouJianGrid, YouJianClick, 0, -150, bar, BarToZero);
            for (int i = 0; i < uIFrame_YouJiansList.Count; i++)
            {
                if (i < youJianData_Records.Count)
                {
                    // SetThisFrame clears each row's highlight, so after Refre(false) no row is
                    // highlighted, even though the detail block still shows its mail.
                    uIFrame_YouJiansList[i].SetThisFrame(youJianData_Records[i]);
                }
                else
                {
                    uIFrame_YouJiansList[i].gameObject.SetActive(false);
                }
            }
            // Count is always above zero at this point, so only BarToZero decides whether the
            // first row is auto-selected.
            if (BarToZero && youJianData_Records.Count > 0)
            {
                YouJianClick(uIFrame_YouJiansList[0].gameObject);
            }
        }
        public void Refre(bool BarToZeo)
        {
            LoadYouJian(BarToZeo);
        }
        /// <summary>
        /// Collects the items of every unclaimed mail before calling that mail's GetProp. For
        /// example, two unclaimed mails with 2 and 3 items give the gain panel 5 entries, with no
        /// merging.
        /// </summary>
        private void AllGet()
        {
            List<PropRecorder> propRecorders = new List<PropRecorder>();
            foreach (var item in OverAllData_Controller.GameRecorder.YouJianManager.YouJianList)
            {
                if (item.HadGet == false)
                {
                    propRecorders.AddRange(item.Prop);
                    item.GetProp();
                }
            }
            // The gain panel and the list refresh happen only if something was claimed; the
            // refresh keeps the scroll position.
            if (propRecorders.Count > 0)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(propRecorders);
                Refre(false);
            }
            // The detail block is redrawn even when nothing was claimed, so its claimed mask and
            // buttons reflect the new state.
            UIBlock_YouJianShow.RefreData();

        }
        private void AllDelect()
        {
            // Refre(true) resets the scroll and selects the first remaining mail.
            OverAllData_Controller.GameRecorder.YouJianManager.RemoveAllGet();
            Refre(true);
        }
        private void Update()
        {
            // Recomputed every frame, so the dot follows claims made anywhere without an explicit
            // refresh.
            RedPoint_AllGet.gameObject.gameObject.SetActive(Tips_Check_Function.YouJianRedPoint());
        }
    }
}
