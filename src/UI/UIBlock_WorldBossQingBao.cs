/*
 * Shows a world boss's skill descriptions and current stats, including remaining HP.
 * EnterThisPanel stores the boss id, shows the block and fills the labels. The id selects the
 * config boss whose NuQi and BeiDong entries are described.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.JingJiSystem;

namespace SyviTec.UI
{
    public class UIBlock_WorldBossQingBao : UIWindows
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
            // The local xuanShangManage holds GameRecorder.worldBossManage. ATK, DEF, IGC and HP
            // all read from it rather than from the config boss.
            WorldBossManage xuanShangManage = OverAllData_Controller.GameRecorder.worldBossManage;
            ATK.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(xuanShangManage.Pro_ATK);
            DEF.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(xuanShangManage.Pro_DEF);
            IGC.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(xuanShangManage.Pro_ChuanTou);
            // HP shows RemandHP, abbreviated by TranslateNumsToSuoXie like the other stats.
            HP.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(xuanShangManage.RemandHP);
        }
        [SerializeField] private UILabel BossMianSkill;
        [SerializeField] private UILabel BossBeiDong;
        [SerializeField] private UILabel HP;
        [SerializeField] private UILabel ATK;
        [SerializeField] private UILabel DEF;
        [SerializeField] private UILabel IGC;
    }
}
