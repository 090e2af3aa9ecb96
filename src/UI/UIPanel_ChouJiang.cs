/*
 * Runs the draw panel. It shows the current JiangChi entries and the level bar, a refresh
 * countdown and the count of prop 10, and draws either 1 or a tier-sized batch from
 * CharacterHelper.ChouJiangDIc. Draw_Open builds the Show list. When the skip setting is on, it
 * grants and displays the list at once; otherwise it sets Drawing, starts the rotation animation,
 * and Update grants Show once the animation stops. Update throttles its refresh work to roughly
 * every 0.1 seconds of unscaled time. While Drawing is set, the panel refuses to hide and JiangChi
 * index changes are not applied.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.ChouJiangSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanel_ChouJiang : UIWindows
    {
        /// <summary>
        /// Accumulates unscaled seconds, so the throttle keeps running even when Time.timeScale is
        /// zero. It is reset once it passes 0.1.
        /// </summary>
        float TimerCul =0;
        #region 抽奖等级
        [Header("抽奖等级")]
        List<UIFrame_ChouJiangLevel> uIFrame_ChouJiangLevelsList;
        [SerializeField]
        Transform ChouJiangLevel;
        [SerializeField]
        UIFrame_Sprite_Fill Slider;

        #endregion


        #region 奖池
        [Header("奖池")]
        int CurJiangChi = 0;
        List<UIFrame_ChouJiangFrame> uIFrame_ChouJiangFramesList;
        [SerializeField]
        Transform ChouJiangFrame_Prop_MTF;
        #endregion

        #region 其他
        [Header("其他")]
        [SerializeField]
        UILabel DaoJiShi;
        [SerializeField]
        UILabel ChouJiangJuan_Count;
        [SerializeField]
        GameObject SeePercent_Button;

        [SerializeField]
        UI_CheckBox TiaoGuoDongHua;

        #endregion

        #region 抽奖

        [Header("抽奖")]
        [SerializeField]
        UIBlockZhuanPanlAnim UIBlockZhuanPanlAnim;
        /// <summary>
        /// Results of the latest Draw_Open, reused between draws. It is cleared at the start of
        /// each draw and granted either there or in Update.
        /// </summary>
        List< PropRecorder> Show;
        /// <summary>
        /// True from the start of an animated draw until Update grants Show. While it is set, new
        /// draws and hiding the panel are blocked.
        /// </summary>
        bool  Drawing = false;
        [SerializeField]
        UIButton One_Draw;
        [SerializeField]
        UIButton Ten_Draw;
        [SerializeField]
        UILabel ShiLianChouLabel;


        [SerializeField]
        GameObject YunCaiButton;

        /// <summary>
        /// Batch size used by the 10 button. RefreByTime sets it to the largest tier, from 10 up to
        /// 10000000, that the prop 10 count reaches.
        /// </summary>
        int TenDraw_Count;
        #endregion

        public GameObject RedPoint;



        public override void Initial()
        {
            base.Initial();


           
            uIFrame_ChouJiangLevelsList =new List<UIFrame_ChouJiangLevel>();
            ToolClass.AddChildToList<UIFrame_ChouJiangLevel>(uIFrame_ChouJiangLevelsList, ChouJiangLevel);

            uIFrame_ChouJiangFramesList =new List<UIFrame_ChouJiangFrame>();
            ToolClass.AddChildToList<UIFrame_ChouJiangFrame>(uIFrame_ChouJiangFramesList, ChouJiangFrame_Prop_MTF);
            UIEventListener.Get(SeePercent_Button.gameObject).onClick = delegate (GameObject a)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_ShowPropPercent>().EnterThisPanel();


            };

            Show =new List<PropRecorder>();
          

            UIEventListener.Get(One_Draw.gameObject).onClick = delegate (GameObject a)
            {

                Draw_Open(1);
            };

            // This button passes 10, which Draw_Open replaces with TenDraw_Count after the
            // affordability check.
            UIEventListener.Get(Ten_Draw.gameObject).onClick = delegate (GameObject a)
            {

                Draw_Open(10);
            };
            UIEventListener.Get(this.TiaoGuoDongHua.gameObject).onClick = delegate (GameObject a)
            {
                // Flips the stored skip setting, then syncs the checkbox to it, so the checkbox
                // shows the saved value.
                OverAllData_Controller.PlayerSetting_OnGame.TiaoGuoChouJiangAnim = !OverAllData_Controller.PlayerSetting_OnGame.TiaoGuoChouJiangAnim;
                Refre_TiaoGuoDongHua();

            };

            UIEventListener.Get(this.YunCaiButton).onClick = delegate (GameObject a)
            {
                // Uses one of prop 157, then zeroes the elapsed time that RefreByTime counts down
                // from and calls RefreshChouJiang.
                OverAllData_Controller.GameRecorder.ChangeProp(157, 1, false);

                OverAllData_Controller.GameRecorder.TimerCul_RefreshChouJiang = 0;

                OverAllData_Controller.GameRecorder.RefreshChouJiang();
            };

        }







        public void EnterThisPanel()
        {
            SetVisible(true);
            // Reads the saved JiangChi index before redrawing, so the frames match it rather than
            // the last index shown.
            CurJiangChi = OverAllData_Controller.GameRecorder.Cur_JiangChiIndex;

            Refre_ChouJiangDengJi();
            RefreByTime();
            Refre_TiaoGuoDongHua();

        }

        public override void SetVisible(bool state)
        {
            // Ignores a hide request while an animated draw is pending, so the panel stays up
            // until Update grants Show.
            if(Drawing && state == false)
            {
                return;
            }
            base.SetVisible(state);
        }





   

        private void Update()
        {
            if(RedPoint != null)
            {
                // Checked every frame: the red point shows whenever the prop 10 count is at least
                // 10.
                RedPoint.gameObject.SetActive(OverAllData_Controller.GameRecorder.GetPropNums(10) >= 10);
            }

                TimerCul += Time.unscaledDeltaTime;
            if (TimerCul> 0.1f)
            {
                TimerCul = 0;
                RefreByTime();

                if (!Drawing)
                {
                    if (OverAllData_Controller.GameRecorder.Cur_JiangChiIndex != CurJiangChi)
                    {
                        CurJiangChi = OverAllData_Controller.GameRecorder.Cur_JiangChiIndex;
                        Refre_ChouJiangDengJi();
                    }
                }
                else
                {
                    // Once the animation reports that it is no longer rotating, the pending
                    // results are granted and displayed. Drawing is then cleared so that new draws
                    // are allowed.
                    if (!UIBlockZhuanPanlAnim.Rotation)
                    {
                        OverAllData_Controller.GameRecorder.ChangeProp(Show, true);
                        MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(Show,0);
                        Refre_ChouJiangDengJi();
                        Drawing = false;
                    }

                }
               


            }
            // Runs every frame, outside the 0.1 second throttle, and shows the button only while
            // prop 157 is held.
            YunCaiButton.gameObject.SetActive(OverAllData_Controller.GameRecorder.GetPropNums(157)>0);
        }

        private void Refre_ChouJiangDengJi()
        {
            Refre_Level();
            for (int a = 0; a < uIFrame_ChouJiangFramesList.Count; a++)
            {
                // Frame a gets entry a of the current JiangChi list, so that list needs at least
                // as many entries as there are frames.
                uIFrame_ChouJiangFramesList[a].SetThisFrame(a, CharacterHelper.ChouJiangDIc[CurJiangChi].JiangChi[a]);
            }
        }

        private void Refre_Level()
        {
            Slider.SetFillAmount(OverAllData_Controller.GameRecorder.GetSliderValue());

            int Cur_Chou = OverAllData_Controller.GameRecorder.GetChouJiangLevel();
            foreach (var a in uIFrame_ChouJiangLevelsList)
            {
                a.SetThisFrame(Cur_Chou);
            }
        }

        void RefreByTime()
        {
            // The countdown is Remand_Refre_Time minutes in seconds minus the truncated elapsed
            // seconds. For example, 30 minutes with 125.7 seconds elapsed shows 1800 - 125 = 1675
            // seconds.
            DaoJiShi.text = ToolClass.ConvertSecondsToHMS(GameRecorder.Remand_Refre_Time * 60 - (int)OverAllData_Controller.GameRecorder.TimerCul_RefreshChouJiang);
            ChouJiangJuan_Count.text = string.Format("{0}", OverAllData_Controller.GameRecorder.GetPropNums(10));

            // Tiers are checked from highest down, and the first threshold the count reaches wins.
            // For example, 2500 of prop 10 picks the 1000 tier with label UI_283, and any count
            // under 100 falls back to 10.
            if (OverAllData_Controller.GameRecorder.GetPropNums(10) >= 10000000)
            {
                ShiLianChouLabel.text = TextHelper.GetTureText("UI_405");
                TenDraw_Count = 10000000;

            }
            else if (OverAllData_Controller.GameRecorder.GetPropNums(10) >= 1000000)
            {
                ShiLianChouLabel.text = TextHelper.GetTureText("UI_404");
                TenDraw_Count = 1000000;
            }
            else if (OverAllData_Controller.GameRecorder.GetPropNums(10) >= 100000)
            {
                ShiLianChouLabel.text = TextHelper.GetTureText("UI_285");
                TenDraw_Count = 100000;
            }
            else if (OverAllData_Controller.GameRecorder.GetPropNums(10) >= 10000)
            {
                ShiLianChouLabel.text = TextHelper.GetTureText("UI_284");
                TenDraw_Count = 10000;
            }
            else if (OverAllData_Controller.GameRecorder.GetPropNums(10) >= 1000)
            {
                ShiLianChouLabel.text = TextHelper.GetTureText("UI_283");
                TenDraw_Count = 1000;
            }
            else if (OverAllData_Controller.GameRecorder.GetPropNums(10) >= 100)
            {
                ShiLianChouLabel.text = TextHelper.GetTureText("UI_252");
                TenDraw_Count = 100;
            }
            else
            {
                ShiLianChouLabel.text = TextHelper.GetTureText("UI_131");
                TenDraw_Count = 10;
            }
           

        }
        private void Refre_TiaoGuoDongHua()
        {
            TiaoGuoDongHua.SetState(OverAllData_Controller.PlayerSetting_OnGame.TiaoGuoChouJiangAnim);
        }
        private void OnDisable()
        {
            // Closing this panel also hides the UIBlock_ShowPropPercent window that the SeePercent
            // button opens.
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlock_ShowPropPercent>().gameObject.SetActive(false); ;
        }

        void Draw_Open(int Count)
        {
            if (Drawing)
            {
                return;
            }
            // Affordability is checked against the requested Count, before the 10 button's tier
            // replaces it. TenDraw_Count comes from the last RefreByTime call.
            if (OverAllData_Controller.GameRecorder.GetPropNums(10) < Count)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_21", null);
                return;
            }
            if(Count == 10)
            {
                Count = TenDraw_Count;
            }
            int Index = 1;

            Show.Clear();
            ChouJiangData chouJiang = CharacterHelper.ChouJiangDIc[CurJiangChi];
            // ChangeProp and ChouJiangCount both use Count before the bonus below is added, so
            // bonus draws go into Show without being counted here.
            OverAllData_Controller.GameRecorder.ChangeProp(10, Count, false);
            OverAllData_Controller.GameRecorder.ChouJiangCount += Count;
            if(Count >= 10)
            {
                int Count_Jiliang = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(SyviTec.PropSystem.Mark_Enum.ShiLianChou_AddCount);


                // The bonus is given per full 10 draws. With Count at 100 and a
                // ShiLianChou_AddCount mark count of 2, Count becomes 100 + 2 * 10 = 120. Single
                // draws get no bonus.
                Count += Count_Jiliang * (Count / 10);

            }
           


            // Below 10000, each draw is rolled separately, and the first rolled index is passed to
            // OpenRotation. Larger batches use GetDropByCount and pass 1 instead.
            if (Count < 10000)
            {
                for (int a = 0; a < Count; a++)
                {
                    int Cur = chouJiang.GetDropIndex();
                    if (a == 0)
                    {
                        Index = Cur;
                    }
                    Show.Add(chouJiang.JiangChi[Cur].GetDrop(0));
                }



            }
            else
            {
                Index = 1;
                Show.AddRange(chouJiang.GetDropByCount(Count));

            }

            // With the skip setting on, the results are granted at once. Otherwise Update grants
            // them after the animation.
            if (OverAllData_Controller.PlayerSetting_OnGame.TiaoGuoChouJiangAnim)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(Show, true);
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(Show, 0);
                Refre_ChouJiangDengJi();

            }
            else
            {
                Drawing = true;
                UIBlockZhuanPanlAnim.OpenRotation(Index);
            }

          

            // Updates the prop 10 count, tier and level bar right away instead of waiting for
            // Update's next 0.1 second tick.
            RefreByTime();
            Refre_Level();







        }


    }
}
