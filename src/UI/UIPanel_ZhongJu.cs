/*
 * Shows progress through up to five ZhongJu stages and starts the current stage's battle.
 * RefreData derives progress from CurZhongJuIndex, then caps the index at 5 to show the unlock
 * requirement, the stage's AdditionEffect description and the LiHui of its bosses. ClickEvent
 * starts the battle only when the ShiLian Cur_CengShu reaches index times 200 and the index is at
 * most 5, then hides the panel. EnterThisPanel must run before these, since it loads
 * ZhongJuManager.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;
using SyviTec.JieSuanSystem;
using SyviTec.MapSystem;

namespace SyviTec.UI
{
    public class UIPanel_ZhongJu : UIWindows
    {
        ZhongJuManager ZhongJuManager;

        [SerializeField]
        private UIFrame_Sprite_Fill JinDu;
        [SerializeField]
        UILabel JinDuText;
        [SerializeField]
        UILabel OpenTiaoJian;
        [SerializeField]
        UILabel EffectLabel;

        List<UITexture> BossLiHui;
        [SerializeField]
        Transform BoosLiHui_MTF;

        [SerializeField]
        GameObject OpenBattle;

        public override void Initial()
        {
            base.Initial();

            BossLiHui = new List<UITexture>();
            ToolClass.AddChildToList(BossLiHui, BoosLiHui_MTF);

            UIEventListener.Get(OpenBattle.gameObject).onClick = (a) =>
              {
                  ClickEvent();
              };
        }

        public void EnterThisPanel()
        {
            ZhongJuManager = OverAllData_Controller.GameRecorder.GetZhongJu();
            SetVisible(true);
            RefreData();
        }

        private void RefreData()
        {
            int CurIndex = ZhongJuManager.CurZhongJuIndex;
            // Index 3 gives fill (3-1)/5 = 0.4 and text 40%. Index 6 gives 1.0 and 100%.
            JinDu.SetFillAmount((CurIndex * 1f - 1) / 5f);

            JinDuText.text = string.Format("{0}%", CurIndex * 20 - 20);

            // The cap comes after the progress display, so progress can still reach 100%, while
            // the requirement and config lookups use stage 5 at most.
            if (CurIndex > 5) CurIndex = 5;

            OpenTiaoJian.text = string.Format(TextHelper.GetTureText("UI_505"), CurIndex * 200);

            EntryRecord entryRecord = new EntryRecord(ConfigDataControllerCenter.Instance.ZhongJu_Data_Dic[CurIndex].AdditionEffect, 1, 1);

            EffectLabel.text = entryRecord.GetReflection().ReturnEntryDescription(entryRecord);


            // Portrait i uses boss i of the stage's list, so the list must hold at least as many
            // bosses as there are portraits.
            for (int i = 0; i < BossLiHui.Count; i++)
            {
                List<int> bossList = ConfigDataControllerCenter.Instance.ZhongJu_Data_Dic[CurIndex].BossID;
                BossLiHui[i].mainTexture = ConfigDataControllerCenter.Instance.GetBOSS(bossList[i]).LiHui.texture;
            }

        }

        void ClickEvent()
        {
            // With index 6 the floor must reach 1200 before the UI_509 tip can appear.
            if (OverAllData_Controller.GameRecorder.GetShiLianManager().Cur_CengShu < ZhongJuManager.CurZhongJuIndex * 200)
            {
                UIManager.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_508");

                return;
            }

            if (ZhongJuManager.CurZhongJuIndex > 5)
            {
                UIManager.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_509");
                return;
            }


            ZhongJuManager.EnterBattle();

            SetVisible(false);

        }



    }
}
