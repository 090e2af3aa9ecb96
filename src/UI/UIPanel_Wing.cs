/*
 * Lets the player browse wings, then act on the chosen one through a JieSuo panel or a Strength
 * panel, and set it as PeiDai. SetChooseWing stores the index, fetches the WingRecord from the
 * game recorder, updates WingShow and calls RefreshThisPanel. That refresh redraws every selection
 * cell, then shows the Strength panel or the JieSuo panel depending on JieSuo. The JieSuo,
 * Strength and PeiDai handlers change the record or the wing data and then refresh again.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_Wing : global::UI.FrameWork.UIWindows
    {
        [Header("翅膀选择")]
        int CurChoose;

        KeJinSystem.WingRecord CurWingData;

       /// <summary>
       /// Cells are built from the children of WingChoose_MTF. Cell i shows record i + 1, and
       /// clicking a cell selects that record's Index.
       /// </summary>
       List<UIFrame_WingChoose> uIFrame_WingChoosesList;

        [SerializeField]
        Transform WingChoose_MTF;
        [SerializeField]
        WingShow WingShow;


        [Header("解锁面板")]
        [SerializeField]
        GameObject JieSuoPanel_GO;
        [SerializeField]
        UILabel JieSuoTiaoJian_Label;
        [SerializeField]
        GameObject OK;
        [SerializeField]
        GameObject Not_OK;
        [SerializeField]
        UILabel Effect_Simple_Text;
        [SerializeField]
        UIFrame_Object_MatCost JieSuoRemand;
        
        [SerializeField]
        GameObject JieSuo_BT;


        [Header("强化面板")]
        [SerializeField]
        GameObject StrengthPanel_GO;

        [SerializeField]
        UILabel CurEffect_Label;

        [SerializeField]
        UILabel Next_Effect_Label;

        [SerializeField]
        UIFrame_Object_MatCost StrengthJieSuoRemand;

        [SerializeField]
        GameObject Strength_BT;

        [SerializeField]
        GameObject PeiDai_BT;

        [SerializeField]
        GameObject OverPeiDai;





        public override void Initial()
        {
            base.Initial();
            uIFrame_WingChoosesList = new List<UIFrame_WingChoose>();
            ToolClass.AddChildToList(uIFrame_WingChoosesList, WingChoose_MTF);
            foreach (var item in uIFrame_WingChoosesList)
            {
                UIEventListener.Get(item.gameObject).onClick = ClickWingChooseEvent;
            }
            UIEventListener.Get(JieSuo_BT.gameObject).onClick = (cc) =>
            {
                JieSuoButtonClickEvent();
            };

            UIEventListener.Get(PeiDai_BT.gameObject).onClick = (cc) =>
            {
                PeiDaiClickEvent();
            };

            UIEventListener.Get(Strength_BT.gameObject).onClick = (cc) =>
            {
                StrengthClickButton();
            };
        }

        public void EnterThisPanel()
        {
            this.SetVisible(true);
            // The first entry chooses index 1, and later entries reopen the last choice. Either
            // way SetChooseWing fetches the record again.
            if (CurChoose == 0)
            {
                SetChooseWing(1);
            }
            else
            {
                SetChooseWing(CurChoose);
            }
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            RefreshWingChoose();
            if (CurWingData.JieSuo)
            {
                StrengthPanelLoad();
            }
            else
            {
                JieLoadJieSuo();
            }

        }

        /// <summary>
        /// 选择翅膀
        /// </summary>
        /// <param name="Index"></param>
        void SetChooseWing(int Index)
        {
            CurChoose = Index;
            // RefreshThisPanel reads CurWingData.JieSuo, so this assignment has to come before it.
            CurWingData = OverAllData_Controller.GameRecorder.GetWingData().GetWingREcorder(CurChoose);
            WingShow.SetThisFrame(CurChoose);
            RefreshThisPanel();
        }

        /// <summary>
        /// 当点击翅膀
        /// </summary>
        /// <param name="gameObject"></param>
        void ClickWingChooseEvent(GameObject gameObject)
        {
            // Relies on the clicked object carrying a UIFrame_WingChoose whose CurData was set by
            // RefreshWingChoose.
            SetChooseWing(gameObject.GetComponent<UIFrame_WingChoose>().CurData.Index);
        }


        void RefreshWingChoose()
        {
            for (int i = 0; i < uIFrame_WingChoosesList.Count; i++)
            {
                uIFrame_WingChoosesList[i].SetThisFrame(OverAllData_Controller.GameRecorder.GetWingData().GetWingREcorder(i + 1), CurChoose);
            }
        }

        /// <summary>
        /// 加载解锁
        /// </summary>
        void JieLoadJieSuo()
        {
            StrengthPanel_GO.gameObject.SetActive(false);
            JieSuoPanel_GO.gameObject.SetActive(true);
            JieSuoTiaoJian_Label.text = CurWingData.GetData.UnloadRemandDes;
            // The single CheckEnoughToJieSuo result drives OK and Not_OK, so exactly one of them
            // is shown.
            bool canJieSuo= CurWingData.GetData.CheckEnoughToJieSuo();
            OK.SetActive(canJieSuo);
            Not_OK.SetActive(!canJieSuo);
            Effect_Simple_Text.text = CurWingData.GetData.Effect_Simple_Des;
            JieSuoRemand.SetThisFrame(new PropSystem.PropRecorder(CurWingData.GetData.LevelUpRemandPropid));
         
        }



        /// <summary>
        /// 解锁按钮
        /// </summary>
        void JieSuoButtonClickEvent()
        {
            // Besides CheckEnoughToJieSuo, which alone drives the OK marker, the click needs a
            // count above 0 of the LevelUpRemandPropid prop. Failing either check shows the same
            // tip.
            bool enoughRemand = CurWingData.GetData.CheckEnoughToJieSuo();
            bool overHaveProp = OverAllData_Controller.GameRecorder.GetPropNums(CurWingData.GetData.LevelUpRemandPropid)>0;
            if (!enoughRemand || !overHaveProp)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "UI_488");
                return;
            }
            CurWingData.LevelUp();
            // After LevelUp, the refresh reads JieSuo again to pick which panel to show.
            RefreshThisPanel();
        }

        /// <summary>
        /// 加载强化面板
        /// </summary>
        void StrengthPanelLoad()
        {
            StrengthPanel_GO.gameObject.SetActive(true);
            JieSuoPanel_GO.gameObject.SetActive(false);
            // Both effect texts come from GetEffectString, called with Level and Level + 1; at
            // level 3, for example, the texts are for 3 and 4.
            CurEffect_Label.text = CurWingData.GetData.GetEffectString(CurWingData.Level);
            Next_Effect_Label.text= CurWingData.GetData.GetEffectString(CurWingData.Level+1);
            StrengthJieSuoRemand.SetThisFrame(new PropSystem.PropRecorder(CurWingData.GetData.LevelUpRemandPropid));
            // PeiDai_BT and OverPeiDai are exact opposites: the button shows only when CurPeiDai
            // names a different wing.
            PeiDai_BT.gameObject.SetActive(!(OverAllData_Controller.GameRecorder.GetWingData().CurPeiDai==CurWingData.Index));
            OverPeiDai.gameObject.SetActive(OverAllData_Controller.GameRecorder.GetWingData().CurPeiDai == CurWingData.Index);
        }

        void PeiDaiClickEvent()
        {
            OverAllData_Controller.GameRecorder.GetWingData().SetPeiDai(CurWingData.Index);
            RefreshThisPanel();
            // The UIPanel_EquipAndObject window redraws its wing display right after the PeiDai
            // changes.
            MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_EquipAndObject>().RefreWingShow();
        }

        /// <summary>
        /// 翅膀强化
        /// </summary>
        void StrengthClickButton()
        {
            // Only a prop count of at least 1 is checked here. Holding LeftControl calls
            // LevelUpToMax instead of a single LevelUp.
            if (OverAllData_Controller.GameRecorder.GetPropNums(CurWingData.GetData.LevelUpRemandPropid)<=0)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_489");
                return;
            }

            //强化时按住左Ctrl升到最高
            if (Input.GetKey(KeyCode.LeftControl))
            {
                CurWingData.LevelUpToMax();
            }
            else
            {
                CurWingData.LevelUp();
            }
            RefreshThisPanel();
        }

    }
}
