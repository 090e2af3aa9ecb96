/*
 * Shows the state of an XunBaoManager and can open its locations automatically. EnterThisPanel
 * binds the manager from the game recorder, redraws the location cells and info, and cancels any
 * running auto loop. From then on, Update refreshes the prop cells, labels, button swap and
 * checkbox every frame. OpenAutoSearch starts a coroutine that scans the location cells over and
 * over and opens those the manager allows, waiting 0.3 seconds of real time after each. On the
 * DaJiang location it either calls EnterNext and keeps going or stops. StopAuto, OnDisable and
 * EnterThisPanel all clear Auting.
 */
using System.Collections;
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_XunBao : global::UI.FrameWork.UIWindows
    {
        /// <summary>
        /// Reassigned from the game recorder on each EnterThisPanel.
        /// </summary>
        [SerializeField]
        KeJinSystem.XunBaoManager XunBaoManager;

        [SerializeField]
        UILabel CengShu;

        [SerializeField]
        UILabel DaJiang;

        [SerializeField]
        UILabel TiLi;

        [SerializeField]
        UILabel DaoJiShi;

        [SerializeField]
        UIFrame_Sprite_Fill TiLi_Slider;


       List<Object_Frame_Choose> object_Frame_ChoosesList;

        [SerializeField]
        Transform ObjectFrame_MTF;

       List<UIFrame_XunBaoLocation> uIFrame_XunBaoLocationsList;

        [SerializeField]
        Transform XunBaoLoCation_MTF;

        [SerializeField]
        GameObject AllGetButton;

        [SerializeField]
        GameObject AutoSearch;

        [SerializeField]
        GameObject StopAutoSearch;

        [SerializeField]
        UI_CheckBox UI_CheckBox;

        /// <summary>
        /// True while the auto loop is meant to run; Update uses it each frame to swap the
        /// AutoSearch and StopAutoSearch buttons.
        /// </summary>
        [HideInInspector]
        public bool Auting;
        

        public override void Initial()
        {
            base.Initial();
            object_Frame_ChoosesList = new List<Object_Frame_Choose>();
            ToolClass.AddChildToList(object_Frame_ChoosesList, ObjectFrame_MTF);
            uIFrame_XunBaoLocationsList = new List<UIFrame_XunBaoLocation>();
            ToolClass.AddChildToList(uIFrame_XunBaoLocationsList, XunBaoLoCation_MTF);

            UIEventListener.Get(AllGetButton.gameObject).onClick = (cc) =>
            {
                AllGetEvent();
            };

            UIEventListener.Get(UI_CheckBox.gameObject).onClick = (cc) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.AutoNext_XunBao= !OverAllData_Controller.PlayerSetting_OnGame.AutoNext_XunBao;
            };

            UIEventListener.Get(AutoSearch.gameObject).onClick = (cc) =>
            {
                OpenAutoSearch();
            };

            UIEventListener.Get(StopAutoSearch.gameObject).onClick = (cc) =>
            {
                StopAuto();
            };
        }

        void AllGetEvent()
        {
            // Nothing happens when the prop list is empty. Otherwise UIPanel_ShowGetProp receives
            // the list before AllGet runs on the manager.
            if (XunBaoManager.GetProp.Count<1)
            {
                return;
            }
            MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(XunBaoManager.GetProp, 0);
            XunBaoManager.AllGet();
            RefreshAllInfo();
        }

        public void EnterThisPanel()
        {
            XunBaoManager=OverAllData_Controller.GameRecorder.GetXunBaoManager();
            this.SetVisible(true);
            RefreBlock();
            RefreshAllInfo();
            // Stops any auto coroutine left from a previous visit and clears Auting, so reopening
            // the panel never resumes an auto search.
            StopAllCoroutines();
            Auting = false;
        }

        private void Update()
        {
            RefreshAllInfo();
            AutoSearch.SetActive(!Auting);
            StopAutoSearch.SetActive(Auting);
            UI_CheckBox.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoNext_XunBao);
        }

        void RefreshAllInfo()
        {
            RefreshProp();
            RefreshInfo();
        }

        void RefreshProp()
        {
            for (int i = 0; i < object_Frame_ChoosesList.Count; i++)
            {
                // Prop cells beyond the manager's prop count are set empty; with 8 cells and 3
                // props, cells 0 to 2 are filled and 3 to 7 are emptied.
                if (i < XunBaoManager.GetProp.Count)
                {
                    object_Frame_ChoosesList[i].SetThisFrame(XunBaoManager.GetProp[i]);
                }
                else
                {
                    object_Frame_ChoosesList[i].SetAsEmpty();
                }
            }
        }

        void RefreshInfo()
        {
            CengShu.text= string.Format(TextHelper.GetTureText("UI_368"), XunBaoManager.Cur_CengShu_Index.NumberToChinese());
            DaJiang.text = "×" + XunBaoManager.GetDaJiang.Nums;
            TiLi_Slider.SetFillAmount(XunBaoManager.Cur_TuLi*1f/KeJinSystem.XunBaoManager.MaxTiLi);
            TiLi.text = $"{XunBaoManager.Cur_TuLi}/{KeJinSystem.XunBaoManager.MaxTiLi}";
            // The countdown in seconds is RefreTime_min * 60 minus the truncated CulGameTime. For
            // example, 30 minutes with 1000.7 elapsed gives 1800 - 1000 = 800 seconds.
            DaoJiShi.text = ToolClass.ConvertSecondsToHMS(KeJinSystem.XunBaoManager.RefreTime_min*60-(int)XunBaoManager.CulGameTime);
        }


        /// <summary>
        /// 刷掉区块的显示
        /// </summary>
        public void RefreBlock(UIFrame_XunBaoLocation uIFrame_XunBaoLocation=null)
        {
            for (int i = 0; i < uIFrame_XunBaoLocationsList.Count; i++)
            {
                // With no argument every cell refreshes; when a cell is passed, only that one is
                // skipped.
                if (uIFrame_XunBaoLocation == null || (uIFrame_XunBaoLocationsList[i] != uIFrame_XunBaoLocation))
                {
                    uIFrame_XunBaoLocationsList[i].RefreThisframe();
                }
            }
        }

        void OpenAutoSearch()
        {
            Auting = true;
            AutoIE = StartCoroutine(AutoSeach_IE());
        }

        /// <summary>
        /// Each pass of the while loop sets Open to false, and only a successful open sets it back.
        /// The loop therefore ends after a full pass that opened nothing.
        /// </summary>
        IEnumerator AutoSeach_IE()
        {
            bool Open = true;

            while (Open)
            {
                if (!Auting)
                {
                    StopAuto();
                }
                Open = false;
                for (int i = 0; i < uIFrame_XunBaoLocationsList.Count; i++)
                {
                    if (!Auting)
                    {
                        StopAuto();
                    }
                    var temp = uIFrame_XunBaoLocationsList[i];

                    // A location is a candidate when it is not yet open and CheckCanOpen allows
                    // it. If CheckCanOpen_Tips then fails, the whole run ends.
                    if (!XunBaoManager.CheckOpen(temp.Location_Index)&&XunBaoManager.CheckCanOpen(temp.Location_Index))
                    {
                        if (!XunBaoManager.CheckCanOpen_Tips())
                        {
                            StopAuto();
                            yield break;
                        }
                        temp.ClickOpen();
                        Open = true;

                        // A real-time wait, so the pace does not depend on Time.timeScale.
                        yield return new WaitForSecondsRealtime(0.3f);

                        // On the DaJiang location with AutoNext_XunBao on, EnterNext is called
                        // only while Cur_CengShu_Index is below 10, and the scan continues. With
                        // the setting off, OpenDaJiang runs and the auto search stops.
                        if (temp.Location_Index== XunBaoManager.DaJiang_Seat)
                        {
                            if (OverAllData_Controller.PlayerSetting_OnGame.AutoNext_XunBao)
                            {
                                if (XunBaoManager.Cur_CengShu_Index < 10)
                                {
                                    XunBaoManager.EnterNext(temp.Location_Index);
                                }
                            }
                            else
                            {
                                temp.OpenDaJiang();
                                StopAuto();
                                yield break;                               
                            }
                        }
                    }
                }
            }
            StopAuto();
        }


        /// <summary>
        /// Handle of the running auto coroutine, kept so StopAuto can stop that one coroutine.
        /// </summary>
        Coroutine AutoIE;

        void StopAuto()
        {
            Auting = false;
            if (AutoIE!=null)
            {
                StopCoroutine(AutoIE);
            }
        }

        private void OnDisable()
        {
            StopAuto();
            StopAllCoroutines();
        }
    }
}
