/*
 * Drives the world boss tab in the same shape as the bounty tab: boss texture, name and remaining
 * HP percentage, the player's rank, a prop 91 counter, an auto-challenge checkbox, a row of reward
 * slots and three sub-blocks chosen by UIBlockJingJi_BlockType. EnterThisPanel first caches
 * GameRecorder.worldBossManage in WorldBossManage, which Refresh and the JiLu sub-block read, then
 * opens tab 0 and calls Refresh. Tab clicks go through ClickType and SetCurPanelType into
 * RefreshPanel. The challenge button spends one prop 91 and starts the world boss battle.
 */
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using FrameWorkHelper;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIBlock_WorldBossPanel : UIWindows, IRefreInterface
    {
      /// <summary>
      /// Cached by EnterThisPanel. Refresh, the JiLu case of RefreshPanel and the auto toggle all
      /// need it set first.
      /// </summary>
      WorldBossManage WorldBossManage;
        UIBlockJingJi_BlockType CurPanelType;
        List<UIFrame_TypeChoose_UIBlock_JingJi> uIFrame_TypeChoose_UIBlock_JingJisList;
        public override void Initial()
        {
            base.Initial();
            uIFrame_TypeChoose_UIBlock_JingJisList = new List<UIFrame_TypeChoose_UIBlock_JingJi>();
            FrameWorkHelper.ToolClass.AddChildToList(uIFrame_TypeChoose_UIBlock_JingJisList, TypeChooseMTF);
            foreach (var a in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                UIEventListener.Get(a.gameObject).onClick = ClickType;
            }

            UIEventListener.Get(TiaoZhan.gameObject).onClick = (_) =>
              {
                  TiaoZhanClick();
              };
            UIEventListener.Get(AutoTiaoZhan.gameObject).onClick = (_) =>
              {
                  // Flips AutoWorldBoss and runs Refresh, whose AutoTiaoZhan.SetState step writes
                  // the new value back to the checkbox.
                  OverAllData_Controller.PlayerSetting_OnGame.AutoWorldBoss = !OverAllData_Controller.PlayerSetting_OnGame.AutoWorldBoss;
                  Refresh();
              };


            // The serialized AllHumandReward list is replaced here by the UIFrame_Object children
            // of AllHumandReward_GO.
            AllHumandReward = new List<UIFrame_Object>();
            FrameWorkHelper.ToolClass.AddChildToList(AllHumandReward, AllHumandReward_GO);
        }

        public void EnterThisPanel()
        {
            SetVisible(true);
            // Must run before ClickType and Refresh, because both read WorldBossManage.
            WorldBossManage = OverAllData_Controller.GameRecorder.worldBossManage;
            ClickType(uIFrame_TypeChoose_UIBlock_JingJisList[0].gameObject);
            Refresh();
        }
        void ClickType(GameObject gameObject)
        {
            SetCurPanelType(gameObject.GetComponent<UIFrame_TypeChoose_UIBlock_JingJi>().Cur_Type);
        }

        void SetCurPanelType(UIBlockJingJi_BlockType uIBlockJingJi_BlockType)
        {
            CurPanelType = uIBlockJingJi_BlockType;
            RefreshPanel();
            foreach (var a in uIFrame_TypeChoose_UIBlock_JingJisList)
            {
                // Only the tab whose Cur_Type matches the chosen type is highlighted.
                a.SetState(CurPanelType == a.Cur_Type);
            }
        }
        void RefreshPanel()
        {
            // One sub-block is entered and the others are hidden. Here the fields named
            // UIBlock_XuanShang_* hold the world boss block types.
            switch (CurPanelType)
            {
                case UIBlockJingJi_BlockType.PaiHang:
                    UIBlock_XuanShang_PaiHangBang.EnterThisBlock();
                    UIBlock_XuanShang_Reward.SetVisible(false);
                    UIBlock_BossQingBao.SetVisible(false);
                    break;
                case UIBlockJingJi_BlockType.JiangLi:
                    UIBlock_XuanShang_PaiHangBang.SetVisible(false);
                    UIBlock_XuanShang_Reward.EnterThisBlock();
                    UIBlock_BossQingBao.SetVisible(false);
                    break;
                case UIBlockJingJi_BlockType.JiLu:
                    UIBlock_XuanShang_PaiHangBang.SetVisible(false);
                    UIBlock_XuanShang_Reward.SetVisible(false);
                    // Passes WorldBossManage.BossIndex to the world boss detail block.
                    UIBlock_BossQingBao.EnterThisPanel(WorldBossManage.BossIndex);
                    break;
                default:
                    break;
            }
        }


        public void Refresh()
        {
            Boss_Tex.mainTexture = WorldBossManage.GetPresetBoss.LiHui.texture;
            Boss_Name.text = WorldBossManage.GetPresetBoss.Name;
            UIFrame_PropNums_Show.SetThisFrame(91);
            // Remaining HP as a whole percentage. The RemandHP / HP ratio from
            // NumsHelper.Divide_Double_ToBigInt is scaled by 100 and cast to int, so 0.456 becomes
            // 45.6, then 45, and is shown as 45%.
            Boss_HP.text= ((int)(NumsHelper.Divide_Double_ToBigInt(WorldBossManage.RemandHP,WorldBossManage.HP)*100f)).ToString()+"%";
            // Rank of the character stored under key 1 in Cha_Dic on the world boss ranking.
            CurPaiMing.text = JingJiHelper.WorldBoss_GetRangeForCha(OverAllData_Controller.Cha_Dic[1]).ToString();
            // The JiangLi sub-block is left as it is. Any other open sub-block is re-entered to
            // reload its data.
            if (CurPanelType != UIBlockJingJi_BlockType.JiangLi)
            {
                RefreshPanel();
            }
            AutoTiaoZhan.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoWorldBoss);


            // Reward slots beyond the prop count are hidden; a slot that was hidden before is
            // reactivated when it is filled again.
            List<PropSystem.PropRecorder> props = JingJiHelper.GetWorlBossAllRewrad(WorldBossManage.Index);
            // For example, 6 slots and 4 props fill slots 0 to 3 and hide slots 4 and 5.
            for (int i = 0; i < AllHumandReward.Count; i++)
            {
                if (i < props.Count)
                {
                    AllHumandReward[i].gameObject.SetActive(true);
                    AllHumandReward[i].SetThisFrame(props[i]);
                }
                else
                    AllHumandReward[i].gameObject.SetActive(false);

            }
        }
        /// <summary>
        /// Same gate as the bounty challenge: prop 91 is needed, the buy flow opens without it, and
        /// a battle starts only while the target type is Map (only the idle map battle runs).
        /// </summary>
        void TiaoZhanClick()
        {
            if (OverAllData_Controller.GameRecorder.GetPropNums(91) < 1)
            {
                SyviTec.PropSystem.PropHelper.CheckPropAndBuy(91);
            }
            else
            {
                if (FrameWorkHelper.MonoSingleton<SyviTec.BattleSystem.BattleManagerCenter>.Instance._battleTargetType != SyviTec.BattleSystem.BattleTargetType.Map)
                {
                    FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_34");
                }
                else
                {
                    // Spends the prop before entering the battle, then hides the
                    // UIPanel_JingJi_Totally window.
                    OverAllData_Controller.GameRecorder.ChangeProp(91, 1, false);
                    SyviTec.JingJiSystem.JingJiHelper.EnterBattleWorldBoss();
                    UIManager.Instance.GetUIWindows<UIPanel_JingJi_Totally>().SetVisible(false);
                }
            }
        }


        #region UpDate
        void Update()
        {
            // Checked every frame: the red point is shown while the prop 91 count is reported as
            // enough.
            RedPoint_WB.gameObject.gameObject.SetActive(Tips_Check_Function.CheckPropCountEnough(91));
        }
        #endregion



        [SerializeField] private Transform TypeChooseMTF;

        [SerializeField] private UIBlockWorldBoss_PaiHang UIBlock_XuanShang_PaiHangBang;
        [SerializeField] private UIBlock_JingJi_WorldBoss_Reward UIBlock_XuanShang_Reward;

        [SerializeField] private UIBlock_WorldBossQingBao UIBlock_BossQingBao;
        #region 世界Boss
        [SerializeField] private UIFrame_PropNums_Show UIFrame_PropNums_Show;
        /// <summary>
        /// Assigned in the inspector, but Initial rebuilds it from the children of
        /// AllHumandReward_GO.
        /// </summary>
        [SerializeField] private List<UIFrame_Object> AllHumandReward;
        [SerializeField]private Transform AllHumandReward_GO;

        [SerializeField] private UILabel CurPaiMing;
        [SerializeField] private UIButton TiaoZhan;
        [SerializeField] private UITexture Boss_Tex;
        [SerializeField] private UILabel Boss_Name;
        [SerializeField] private UILabel Boss_HP;
        [SerializeField] private UI_CheckBox AutoTiaoZhan;

        [SerializeField] private GameObject RedPoint_WB;
        #endregion
    }
}
