/*
 * Shows a bounty boss's skill descriptions and current stats. EnterThisPanel stores the boss id,
 * makes the block visible and fills the labels. The id only selects the config boss used for the
 * two descriptions.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIBlock_BossQingBao : UIWindows
    {
        int BossID;
        public void EnterThisPanel(int _BossID)
        {
            BossID = _BossID;
            SetVisible(true);
            RefreData();
        }

        void RefreData()
        {
            PresetBoss presetBoss = ConfigDataControllerCenter.Instance.GetBOSS(BossID);
            // Each description comes from the entry's own GetReflection helper, which is passed
            // that same entry back.
            BossMianSkill.text = presetBoss.NuQi.GetReflection().ReturnEntryDescription(presetBoss.NuQi);
            BossBeiDong.text = presetBoss.BeiDong.GetReflection().ReturnEntryDescription(presetBoss.BeiDong);
            XuanShangManage xuanShangManage = OverAllData_Controller.GameRecorder.xuanShangManage;
            // ATK, DEF and IGC come from the bounty manager's Pro_ values, not from the config
            // boss, and are abbreviated by TranslateNumsToSuoXie.
            ATK.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(xuanShangManage.Pro_ATK);
            DEF.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(xuanShangManage.Pro_DEF);
            IGC.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(xuanShangManage.Pro_ChuanTou);
        }
        [SerializeField] private UILabel BossMianSkill;
        [SerializeField] private UILabel BossBeiDong;
        [SerializeField] private UILabel ATK;
        [SerializeField] private UILabel DEF;
        [SerializeField] private UILabel IGC;
    }
}
