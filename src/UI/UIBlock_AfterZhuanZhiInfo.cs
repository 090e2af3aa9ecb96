using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 转职之后的信息：所转职业的立绘与技能，以及转职强化（ZhuanZhiManager.Strength，
    /// 每级加 HP/ATK/DEF/穿透和速度，消耗道具 9）。
    /// </summary>
    public class UIBlock_AfterZhuanZhiInfo : UIWindows
    {
        private Character_SyviTec Cur_YL;
        [SerializeField]
        private UIFrame_ZhuanZhiSkillShow ZhuanZhiSkillShow;
        [SerializeField]
        private UILabel CurStrengthLevel;
        [SerializeField]
        private UILabel Cur_Addition;
        [SerializeField]
        private UILabel Next_Addition;
        [SerializeField]
        private UIFrame_Object_MatCost StrengthRemand;
        [SerializeField]
        private GameObject StrengthButton;

        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(StrengthButton).onClick = (a) => { StrengthClick(); };
        }

        public void EnterThisPanel(int SyvitecIndex)
        {
            SetVisible(true);
            Cur_YL = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(SyvitecIndex);
            RefreshThisPanel();
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            ZhuanZhiManager zhuanZhi = Cur_YL.GetZhuanZhi();
            ZhuanZhiSkillShow.SetThisFrame(Cur_YL, zhuanZhi.CurZhiYe);
            CurStrengthLevel.text = $"{zhuanZhi.CurStrength}" + TextHelper.GetTureText("UI_63");
            Cur_Addition.text = ToolClass.TranslateNumsToSuoXie(zhuanZhi.AdditionCur);
            Next_Addition.text = ToolClass.TranslateNumsToSuoXie(zhuanZhi.AdditionCur + zhuanZhi.GetNextAddition());
            StrengthRemand.SetThisFrame(zhuanZhi.GetStrengthRemand());
        }

        private void StrengthClick()
        {
            if (!Cur_YL.GetZhuanZhi().CheckCanStrength())
            {
                PropHelper.CheckPropAndBuy(Cur_YL.GetZhuanZhi().GetStrengthRemand().PropID);
                return;
            }
            Cur_YL.GetZhuanZhi().Strength(Cur_YL);
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("升级");
            RefreshThisPanel();
        }
    }
}
