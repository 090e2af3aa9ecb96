/*
 * Lists character 1's SyviTec entries as selectable heads, filtered by a type tab and sorted. It
 * also shows the selected entry's equipment, skill and property blocks plus its level and star
 * labels. A tab click (ClickEvent) leads to RerefreshSyviTecHead, which rebuilds the head grid and
 * may pick an entry. The picked entry goes to SetCurSyviTec, which stores the config index and the
 * matching instance ID, then enters every sub-block. Clicking an owned head selects it, while an
 * unowned head opens UIBlock_HeCheng_NewSyviTec. InterFaceForNew reloads the list with a given
 * index selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyviTec.CharacterSystem;
using UI;
using UI.FrameWork;
using UnityEngine;
using FrameWorkHelper;

namespace SyviTec.UI
{
    public class UIPanel_SyviTec : UIWindows
    {

        /// <summary>
        /// Head pool, filled from the grid's existing children in Initial. Heads beyond the current
        /// list size are hidden, not removed.
        /// </summary>
        List<UIFrame_SyviTecHead> uIFrame_SyviTecHeadsList;
        [SerializeField]
        private UIGrid SyviTec_Gird;
        [SerializeField]
        private UIScrollBar bar_SyviTec;
        [SerializeField]
        List<UIFrame_SyviTecTypeChoose> uIFrame_SyviTecTypeChoosesList;

        /// <summary>
        /// Active type filter, set from the clicked UIFrame_SyviTecTypeChoose. The value All turns
        /// filtering off.
        /// </summary>
        public SyviTecTypeEnum Cur_SyviTecTypeEnum;

        /// <summary>
        /// Config index of the selected entry: the key used for YuLingIndex_Dic and for head Index.
        /// It stays 0 until something is selected.
        /// </summary>
        private int CurChooseIndex;
        /// <summary>
        /// Key into OverAllData_Controller.SyviTec_Dic for the selected entry, derived from
        /// CurChooseIndex.
        /// </summary>
        private int ChaID;

        [Header("子模块")]
        [SerializeField]
        private UIBlock_SyviTec_Equip UIBlock_SyviTec_Equip;
        [SerializeField]
        private UIBlock_SyviTec_Skill UIBlock_SyviTec_Skill;
        [SerializeField]
        private UIBlock_SyviTec_Property UIBlock_SyviTec_Property;
        [Header("升级升星神通")]
        [SerializeField]
        private UILabel Label;
        [SerializeField]
        private UILabel Star;
        [SerializeField]
        private UILabel ShenTong;
        [SerializeField]
        private UIButton LevelUP_BT;
        [SerializeField]
        private UIButton LevelStar_BT;
        [SerializeField]
        private UIButton ShenTong_BT;
        public override void Initial()
        {
            base.Initial();
            uIFrame_SyviTecHeadsList = new List<UIFrame_SyviTecHead>();
            ToolClass.AddChildToList(uIFrame_SyviTecHeadsList, SyviTec_Gird.transform);
            foreach (var item in uIFrame_SyviTecHeadsList)
            {
                // SetChoose is also passed to the grid loader in RerefreshSyviTecHead.
                UIEventListener.Get(item.gameObject).onClick = SetChoose;
            }
            // Both upgrade buttons pass the config index, not ChaID, so they act on whatever was
            // last selected; before any selection that index is 0.
            UIEventListener.Get(LevelUP_BT.gameObject).onClick = (GameObject a) =>
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_SyviTec_LevelUp>().EnterThisPanel(CurChooseIndex);
                return;
            };
            UIEventListener.Get(LevelStar_BT.gameObject).onClick = (GameObject a) =>
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_SyviTec_LevelUpStar>().EnterThisPanel(CurChooseIndex);
                return;
            };
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            // Opening always starts on the first type tab, which resets the scroll bar and re-runs
            // the default selection.
            ClickEvent(uIFrame_SyviTecTypeChoosesList[0].gameObject);
        }

        public void ClickEvent(UnityEngine.GameObject gameObject)
        {
            Cur_SyviTecTypeEnum = gameObject.GetComponent<UIFrame_SyviTecTypeChoose>().Cur_Type;
            RerefreshSyviTecHead(true);
            foreach (var item in uIFrame_SyviTecTypeChoosesList)
            {
                // Only the clicked tab is highlighted; every other tab gets SetState(false).
                item.SetState(item.gameObject == gameObject);
            }
        }

        /// <summary>
        /// ChooseIndex 0 means no explicit choice. In that case the first sorted entry is selected
        /// only if character 1 owns it; otherwise the previous selection and sub-blocks stay as
        /// they were.
        /// </summary>
        public void RerefreshSyviTecHead(bool BarToZero, int ChooseIndex = 0)
        {
            // GetAllSyviTec(false) yields config indices, and the filter and both sorts look each
            // one up in YuLingIndex_Dic.
            List<int> List = OverAllData_Controller.Cha_Dic[1].GetAllSyviTec(false);
            if (Cur_SyviTecTypeEnum != SyviTecTypeEnum.All)
            {
                List = List.FindAll(a => ConfigDataControllerCenter.Instance.YuLingIndex_Dic[a].SyviTecType == Cur_SyviTecTypeEnum);
            }
            //编写排序规则
            ArrayHelper.OrderByMax(List, a => (int)ConfigDataControllerCenter.Instance.YuLingIndex_Dic[a].SyviTecType);
            //再按是否解锁排序
            ArrayHelper.OrderByMin(List, a => OverAllData_Controller.Cha_Dic[1].ContainSyviTec(a)?1:0);
            
            // Before this, the list is ordered by SyviTecType through OrderByMax, then by
            // OrderByMin on a key that is 1 for owned and 0 for unowned indices, so ownership is
            // the last ordering applied. The grid is then sized to the sorted count.
            ToolClass.LoadGrid_ToList_Count_GO(uIFrame_SyviTecHeadsList, List.Count, "UIFrame_SyviTecHead", SyviTec_Gird, SetChoose, 150, 150, bar_SyviTec, BarToZero);

            for (int i = 0; i < uIFrame_SyviTecHeadsList.Count; i++)
            {
                if (i < List.Count)
                {
                    uIFrame_SyviTecHeadsList[i].SetThisFrame(List[i]);
                }
                else
                {
                    uIFrame_SyviTecHeadsList[i].gameObject.SetActive(false);
                }
            }

            // An explicit index is selected even when the current filter has removed it from the
            // list. For example, InterFaceForNew(7) under a type tab that excludes 7 still selects
            // 7, with no head highlighted.
            if (ChooseIndex != 0)
            {
                SetCurSyviTec(ChooseIndex);
                return;
            }
            if (OverAllData_Controller.Cha_Dic[1].ContainSyviTec(List[0]))
            {
                SetCurSyviTec(List[0]);
            }
        }

        public void SetChoose(GameObject gameObject)
        {
            // Index is the config index the head was filled with in RerefreshSyviTecHead.
            int a = gameObject.GetComponent<UIFrame_SyviTecHead>().Index;
            if (OverAllData_Controller.Cha_Dic[1].ContainSyviTec(a))
            {
                SetCurSyviTec(a);
            }
            else
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_HeCheng_NewSyviTec>().EnterThisPanel(a);
            }
        }

        private void SetCurSyviTec(int Index)
        {
            CurChooseIndex = Index;
            // ChaID must be set before EnterBlock because RefreInfo reads SyviTec_Dic by it.
            ChaID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(CurChooseIndex);

            foreach (var item in uIFrame_SyviTecHeadsList)
            {
                item.SetChoose(item.Index == CurChooseIndex);
            }
            EnterBlock();
        }

        /// <summary>
        /// Entry point for other panels: reloads the heads without resetting the scroll bar, then
        /// selects the given index.
        /// </summary>
        public void InterFaceForNew(int Index)
        {
            RerefreshSyviTecHead(false, Index);
        }

        /// <summary>
        /// All three sub-blocks receive the config index and each resolves its own instance ID.
        /// RefreInfo then uses the ChaID set in SetCurSyviTec.
        /// </summary>
        private void EnterBlock()
        {
            UIBlock_SyviTec_Equip.EnterThisPanel(CurChooseIndex);
            UIBlock_SyviTec_Skill.EnterThisPanel(CurChooseIndex);
            UIBlock_SyviTec_Property.EnterThisPanel(CurChooseIndex);
            RefreInfo();
        }

        /// <summary>
        /// Redraws each sub-block for the entry it last entered, without re-reading the head list
        /// or changing the selection.
        /// </summary>
        public override void RefreshThisPanel()
        {
            UIBlock_SyviTec_Equip.RefreshThisPanel();
            UIBlock_SyviTec_Skill.RefreshThisPanel();
            UIBlock_SyviTec_Property.RefreshThisPanel();
            RefreInfo();
        }

        /// <summary>
        /// Level and star are read from SyviTec_Dic by ChaID; the third label is always given the
        /// same fixed text.
        /// </summary>
        private void RefreInfo()
        {
            Label.text = string.Format("lv{0}", OverAllData_Controller.SyviTec_Dic[ChaID].Cur_Level);
            Star.text = string.Format("{0}阶", OverAllData_Controller.SyviTec_Dic[ChaID].Star);
            ShenTong.text = string.Format("lv0");
        }
    }
}
