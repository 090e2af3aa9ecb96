/*
 * A popup that lists received props in a grid of UIFrame_Object cells, with a grow and shrink
 * iTween on TweenGO. Both EnterThisPanel overloads end by copying up to 130 records into Cur_Prop,
 * showing the panel and filling the grid. The first mouse press afterwards closes it. On closing,
 * a non-zero talk index opens UIPanel_Talk with that index, so the popup can lead into a dialogue.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanel_ShowGetProp : UIWindows
    {
        [Header("开关动效")]
        [SerializeField]
        private Vector3 TarGetPosition = new Vector3(0.01f, 0.01f, 0.01f);
        [SerializeField]
        private Vector3 OriginalPosition = new Vector3(1f, 1f, 1f);
        [SerializeField]
        private GameObject TweenGO;


        /// <summary>
        /// A list of its own, replaced on every entry, so later changes to the caller's list do not
        /// change what is shown.
        /// </summary>
        private List<PropRecorder> Cur_Prop;

        [SerializeField]
        private UIGrid TarGetGrid;

        [SerializeField]
        private UIScrollBar UIScrollBar;

        private List<UIFrame_Object> uIFrame_ObjectsList;
        public override void Initial()
        {
            base.Initial();
            this.uIFrame_ObjectsList = new List<UIFrame_Object>();
            ToolClass.AddChildToList<UIFrame_Object>(this.uIFrame_ObjectsList, this.TarGetGrid.transform);
        }
        /// <summary>
        /// The dialogue index passed to UIPanel_Talk when the popup closes; 0 means no dialogue.
        /// </summary>
        private int TalkIndex;
        public void EnterThisPanel(PropRecorder ShowProp, int talk = 0)
        {
            List<PropRecorder> TempList = new List<PropRecorder>();
            TempList.Add(ShowProp);
            EnterThisPanel(TempList, talk);
        }
        public void EnterThisPanel(List<PropRecorder> ShowProp, int talk = 0)
        {
            TalkIndex = talk;
            // A null list shows an empty grid. More than 130 records keeps the first 130, so 200
            // records show 130 cells.
            if (ShowProp == null)
            {
                Cur_Prop = new List<PropRecorder>();
            }
            else if (ShowProp.Count > 130)
            {
                Cur_Prop = ShowProp.Take(130).ToList();
            }
            else
            {
                Cur_Prop = new List<PropRecorder>(ShowProp);
            }
            SetVisible(true);

            LoadGrid();
        }
        private void LoadGrid()
        {
            // LoadGrid_ToList_Count receives the needed count, and the loop below shows one cell
            // per record and hides any extra cells.
            ToolClass.LoadGrid_ToList_Count<UIFrame_Object>(this.uIFrame_ObjectsList, Cur_Prop.Count, "Object_Frame", this.TarGetGrid);
            for (int i = 0; i < this.uIFrame_ObjectsList.Count; i++)
            {
                if (i < Cur_Prop.Count)
                {
                    this.uIFrame_ObjectsList[i].gameObject.SetActive(true);
                    this.uIFrame_ObjectsList[i].SetThisFrame(Cur_Prop[i]);
                }
                else
                {
                    this.uIFrame_ObjectsList[i].gameObject.SetActive(false);
                }
            }
            if (Cur_Prop.Count <= 12)
            {
                TarGetGrid.Reposition();
            }
            else
            {
                TarGetGrid.Reposition();
            }
            UIScrollBar.value = 0.5f;
        }

        public void Open()
        {
            CloseOK = false;
            TweenGO.transform.localScale = TarGetPosition;
            iTween.ScaleTo(TweenGO, iTween.Hash(
                "scale", OriginalPosition, "Time", 0.25f, "IsLocal", true, "ignoretimescale", true));
        }
        public void Close()
        {
            iTween.ScaleTo(TweenGO, iTween.Hash(
                "scale", TarGetPosition, "Time", 0.15f, "IsLocal", true, "ignoretimescale", true));
            // This runs at the start of the close, next to the shrink tween, so the talk panel
            // opens before the base hide below.
            if (TalkIndex != 0)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Talk>().EnterThisPanel(TalkIndex);
            }
        }

        public override void SetVisible(bool state)
        {
            // Hide requests on an inactive panel are dropped, so Close, and with it the talk
            // panel, only run for a popup that is shown.
            if (!gameObject.activeInHierarchy && !state) return;
            StopAllCoroutines();
            if (state)
            {
                base.SetVisible(true);
                Open();
            }
            else
            {
                // CloseOK is also set here, so a hide called from code stops Update from starting
                // a second close.
                CloseOK = true;
                Close();
                base.SetVisible(false, 0.16f);
            }
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        /// <summary>
        /// False from Open until the first close request.
        /// </summary>
        bool CloseOK;
        void Update()
        {
            //滴答滴答
            if (Input.GetMouseButton(0) && !CloseOK)
            {
                CloseOK = true;
                SetVisible(false);
            }
        }

    }
}
