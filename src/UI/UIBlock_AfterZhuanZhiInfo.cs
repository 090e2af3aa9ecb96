/*
 * Opens a window with the skills of one of character 1's spirits, for the job that spirit holds
 * after its job change.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    /// <summary>
    /// 转职之后的信息：所转职业的立绘与技能。
    /// </summary>
    public class UIBlock_AfterZhuanZhiInfo : UIWindows
    {
        [SerializeField]
        private UIFrame_ZhuanZhiSkillShow ZhuanZhiSkillShow;

        public void EnterThisPanel(int SyvitecIndex)
        {
            SetVisible(true);
            CharacterSystem.Character_SyviTec Cur_YL = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(SyvitecIndex);
            ZhuanZhiSkillShow.SetThisFrame(Cur_YL, Cur_YL.GetZhuanZhi().CurZhiYe);
        }
    }
}
