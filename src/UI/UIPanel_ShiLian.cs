/*
 * Drives a panel for a ShiLian_Manger taken from the game recorder. EnterThisPanel binds the
 * manager and resets CengShu_Cur, and Update then calls RefreshThisPanel every frame. Portraits,
 * Cur_PiLao, bonus percentages, ZhanBaiCount and checkbox states are rewritten on every refresh.
 * The summed ZhanLi, CengShu label, reward and JinDu display are recomputed only when the
 * manager's Cur_CengShu differs from the cached CengShu_Cur. Button handlers change the manager or
 * the player settings directly, and the next frame's refresh shows the result.
 */
using System.Collections.Generic;
using System.Numerics;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;


namespace SyviTec.UI
{
    public class UIPanel_ShiLian :global::UI.FrameWork.UIWindows
    {
        /// <summary>
        /// Unset until EnterThisPanel runs. Update and every handler dereference it without a
        /// check, so EnterThisPanel has to run first.
        /// </summary>
        KeJinSystem.ShiLian_Manger Cur_ShiLian;

        /// <summary>
        /// Filled from the children of ShiLian_MTF in Initial. RefreshThisPanel indexes the
        /// manager's list by these positions, so that list needs at least as many entries as there
        /// are frames.
        /// </summary>
        [Header("立绘框")]
        List<KeJinSystem.UIFrame_ShiLian_LiHui> uIFrame_ShiLian_LiHuis;

        [SerializeField]
        Transform ShiLian_MTF;



        [Header("组件")]
        [SerializeField]
        UILabel CengShu_Label;

        [SerializeField]
        UILabel YuGuZhanLi;

        [SerializeField]
        UILabel Reward;

        [SerializeField]
        UILabel PiLao_Label;

        [SerializeField]
        UIFrame_Sprite_Fill PiLao_Slider;

        [SerializeField]
        UILabel BasePro_Label;

        [SerializeField]
        UILabel Special_Label;

        [SerializeField]
        UILabel Rare_Label;

        [SerializeField]
        UILabel ShiBaiCount;


        [SerializeField]
        GameObject AddPiLao;

        [SerializeField]
        GameObject EnterBattle;

        /// <summary>
        /// Cur_CengShu as of the last full recompute. Resetting it to 0 (as EnterThisPanel and
        /// OpenMiBao do) makes that block run again on the next refresh, unless the manager's value
        /// is also 0.
        /// </summary>
        int CengShu_Cur;

        [SerializeField]
        GameObject MiBaoButton;

        [SerializeField]
        UILabel MiBaoJinDu;

        [SerializeField]
        GameObject ClickGet;

        [SerializeField]
        UIFrame_Sprite_Fill JinDu_Slider;

        [Header("选项")]
        [SerializeField]
        UI_CheckBox AutoBattle;

        [SerializeField]
        UI_CheckBox AutoBuChong;

        [SerializeField]
        UI_CheckBox StopWhenDefend;

        [SerializeField]
        UI_CheckBox HideYuanBaoGet;


        public override void Initial()
        {
            base.Initial();
            uIFrame_ShiLian_LiHuis = new List<KeJinSystem.UIFrame_ShiLian_LiHui>();
            ToolClass.AddChildToList( uIFrame_ShiLian_LiHuis, ShiLian_MTF);

            // Each checkbox click only flips the stored setting; the checkbox visuals catch up
            // when RefreshThisPanel calls SetState.
            UIEventListener.Get(AutoBattle.gameObject).onClick = (cc) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.AutoShiLianBattle = !OverAllData_Controller.PlayerSetting_OnGame.AutoShiLianBattle;
            };

            UIEventListener.Get(AutoBuChong.gameObject).onClick = (cc) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.AutoBuChongPiLao =  !OverAllData_Controller.PlayerSetting_OnGame.AutoBuChongPiLao;
            };

            UIEventListener.Get(StopWhenDefend.gameObject).onClick = (cc) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.StopWhenShiLianDefend = !OverAllData_Controller.PlayerSetting_OnGame.StopWhenShiLianDefend;
            };

            UIEventListener.Get(HideYuanBaoGet.gameObject).onClick = (cc) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.HideYuanBaoGet = !OverAllData_Controller.PlayerSetting_OnGame.HideYuanBaoGet;
            };

            UIEventListener.Get(AddPiLao.gameObject).onClick = (cc) =>
            {
                AddPiLaoEvent();
            };

            UIEventListener.Get(EnterBattle.gameObject).onClick = (cc) =>
            {
                EnterBattleEV();
            };

            UIEventListener.Get(MiBaoButton.gameObject).onClick = (cc) =>
            {
                OpenMiBao();
            };


        }


        public void EnterThisPanel()
        {
            Cur_ShiLian = OverAllData_Controller.GameRecorder.GetShiLianManager();
            CengShu_Cur = 0;
            this.SetVisible(true);
            RefreshThisPanel();
        }

        private void Update()
        {
            RefreshThisPanel();
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            var lists = Cur_ShiLian.GetCurCengShuSyviTeclist();

            for (int i = 0; i < uIFrame_ShiLian_LiHuis.Count; i++)
            {
                uIFrame_ShiLian_LiHuis[i].SetThisFrame(lists[i]);
            }

            // Summing ZhanLi over the list and reformatting these labels is skipped on every frame
            // where the CengShu is unchanged.
            if (CengShu_Cur != Cur_ShiLian.Cur_CengShu)
            {
                CengShu_Cur = Cur_ShiLian.Cur_CengShu;
                BigInteger ZhanLi = 0;
                for (int i = 0; i < lists.Count; i++)
                {
                    ZhanLi += lists[i].GetZhanLi();
                }

                CengShu_Label.text= string.Format(TextHelper .GetTureText("UI_410"), Cur_ShiLian.Cur_CengShu);

                // BigInteger keeps both the sum and the product by 1000 from overflowing.
                YuGuZhanLi.text = ToolClass.TranslateNumsToSuoXie(ZhanLi * 1000);

                Reward.text = $"×{Cur_ShiLian.GetRewardCurCengShu().Nums}";

                int Jindu = Cur_ShiLian.JinDu;

                // JinDu is treated as a percentage. At 100 or above, the text gives way to
                // ClickGet and the bar is full. Below that, JinDu 37 shows the formatted text and
                // fills 0.37 of the bar.
                if (Jindu>=100)
                {
                    Jindu = 100;
                    MiBaoJinDu.gameObject.SetActive(false);
                    ClickGet.gameObject.SetActive(true);
                    JinDu_Slider.SetFillAmount(1);
                }
                else
                {
                    MiBaoJinDu.gameObject.SetActive(true);
                    ClickGet.gameObject.SetActive(false);
                    MiBaoJinDu.text = string.Format(TextHelper.GetTureText("UI_426"), Jindu);
                    JinDu_Slider.SetFillAmount(Jindu*1f/100);
                }

                

            }

            // Cur_PiLao is shown against a fixed cap of 100; for example, 25 renders as 25/100
            // with the bar at 0.25.
            PiLao_Label.text = $"{Cur_ShiLian.Cur_PiLao}/{100}";
            PiLao_Slider.SetFillAmount(Cur_ShiLian.Cur_PiLao * 1f / 100);

            BasePro_Label.text = $"+{Cur_ShiLian.BaseAdd_Final}%";

            Special_Label.text = $"+{Cur_ShiLian.SpecialAdd_Final}%";

            Rare_Label.text = $"+{Cur_ShiLian.XiYouAdd_Final}%";

            ShiBaiCount.text = TextHelper.GetTureText("UI_411") + Cur_ShiLian.ZhanBaiCount;


            AutoBattle.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoShiLianBattle); 
            
            AutoBuChong.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoBuChongPiLao); 
            
            StopWhenDefend.SetState(OverAllData_Controller.PlayerSetting_OnGame.StopWhenShiLianDefend);

            HideYuanBaoGet.SetState(OverAllData_Controller.PlayerSetting_OnGame.HideYuanBaoGet);


        }


        /// <summary>
        /// Refuses, with a separate tip for each case, when Cur_PiLao is already at 100 or fewer
        /// than 10 of prop 95 are held. Otherwise each added point of Cur_PiLao costs 10 of that
        /// prop.
        /// </summary>
        void AddPiLaoEvent()
        {
            if (Cur_ShiLian.Cur_PiLao>=100)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "UI_412");
                return;
            }
            if (OverAllData_Controller.GameRecorder.GetPropNums(95) < 10)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "UI_413");
                return;
            }
            int AddNums = 1;

            //ctrl点击时，尝试增加到100
            if (Input.GetKey(KeyCode.LeftControl))
            {
                // Example: with Cur_PiLao at 70 and 125 of prop 95 held, AddNums starts at 30.
                // MaxCanAdd is 125 / 10 = 12, so 12 points are added for 120 of the prop.
                AddNums = 100 - Cur_ShiLian.Cur_PiLao;
                long MaxCanAdd = (long)OverAllData_Controller.GameRecorder.GetPropNums(95) / 10;
                if (AddNums> MaxCanAdd)
                {
                    AddNums = (int)MaxCanAdd;
                }
            }
            
            // AddNums times 10 of item 95 are spent before fatigue rises.
            OverAllData_Controller.GameRecorder.ChangeProp(95, AddNums * 10, false);
            Cur_ShiLian.Cur_PiLao += AddNums;
        }

        /// <summary>
        /// Entry is refused unless the battle manager's target type is Map and CheckPiLao passes.
        /// On success the manager opens the ShiLian and this panel hides.
        /// </summary>
        void EnterBattleEV()
        {
            if (MonoSingleton<BattleSystem.BattleManagerCenter>.Instance._battleTargetType != BattleSystem.BattleTargetType.Map)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_34");
                return; 
            }
            if (!Cur_ShiLian.CheckPiLao())
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "UI_430");
                return;
            }
            Cur_ShiLian.OpenShiLian();
            SetVisible(false);
        }

        /// <summary>
        /// Requires JinDu of at least 100, the same threshold that shows ClickGet. After OpenMiBao,
        /// CengShu_Cur is reset so the next refresh redraws the JinDu block.
        /// </summary>
        void OpenMiBao()
        {
            if (Cur_ShiLian.JinDu<100)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "UI_432");
                return;
            }

            Cur_ShiLian.OpenMiBao();
            CengShu_Cur = 0;
        }
    }
}
