/*
 * Lets the player pick one of two ZhiYe values, Shen or Mo, for a character and trigger the
 * change. Initial wires the two selector objects to set ZhiYe and redraw, and wires the button to
 * ZhuanZhiClick. EnterThisPanel loads the character from Cha_Dic[1] by index and resets the choice
 * to Shen. RefreshThisPanel reads Cur_YL, so EnterThisPanel has to run before any click or redraw.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 转职模块
    /// </summary>
    public class UIBlock_ZhuanZhi : UIWindows
    {
        /// <summary>
        /// 当前灵的索引
        /// </summary>
        private int YL_Index;

        /// <summary>
        /// 当前灵
        /// </summary>
        private Character_SyviTec Cur_YL;

        /// <summary>
        /// 神属性
        /// </summary>
        [SerializeField]
        private UIFrame_ZhuanZhiSkillShow UIFrame_ZhuanZhiSkillShow_Shen;

        /// <summary>
        /// 神属性
        /// </summary>
        [SerializeField]
        private GameObject UIFrame_ZhuanZhiSkillShow_Shen_CS;

        /// <summary>
        /// 魔属性
        /// </summary>
        [SerializeField]
        private UIFrame_ZhuanZhiSkillShow UIFrame_ZhuanZhiSkillShow_Mo;

        /// <summary>
        /// 魔属性
        /// </summary>
        [SerializeField]
        private GameObject UIFrame_ZhuanZhiSkillShow_Mo_CS;

        /// <summary>
        /// 消耗
        /// </summary>
        [SerializeField]
        private UIFrame_Object_MatCost UIFrame_Object_MatCost;

        /// <summary>
        /// 目前职业
        /// </summary>
        private ZhiYe ZhiYe;


        /// <summary>
        /// 转职按钮
        /// </summary>
        [SerializeField]
        private GameObject ZhuanZhiButton;

        public override void Initial()
        {
            base.Initial();

            //按钮
            UIEventListener.Get(UIFrame_ZhuanZhiSkillShow_Shen_CS.gameObject).onClick = (a) =>
            {
                ZhiYe = ZhiYe.Shen;
                RefreshThisPanel();
            };

            UIEventListener.Get(UIFrame_ZhuanZhiSkillShow_Mo_CS.gameObject).onClick = (a) =>
            {
                ZhiYe = ZhiYe.Mo;
                RefreshThisPanel();
            };

            UIEventListener.Get(ZhuanZhiButton.gameObject).onClick = (a) =>
            {
                ZhuanZhiClick();
            };

        }
        /// <summary>
        /// 进入这个界面
        /// </summary>
        public void EnterThisPanel(int SyvitecIndex)
        {
            SetVisible(true);
            YL_Index = SyvitecIndex;

            Cur_YL = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(YL_Index);

            // The selection is reset to Shen on every entry, so a previous Mo choice is not kept.
            ZhiYe = ZhiYe.Shen;

            RefreshThisPanel();
        }

        /// <summary>
        /// 刷新这个界面
        /// </summary>
        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            //刷新神魔属性
            UIFrame_ZhuanZhiSkillShow_Shen.SetThisFrame(Cur_YL, ZhiYe.Shen);
            UIFrame_ZhuanZhiSkillShow_Mo.SetThisFrame(Cur_YL, ZhiYe.Mo);

            UIFrame_ZhuanZhiSkillShow_Shen.SetState(ZhiYe == ZhiYe.Shen);
            // Exactly one side is highlighted: Shen when ZhiYe is Shen, Mo for any other value.
            UIFrame_ZhuanZhiSkillShow_Mo.SetState(ZhiYe != ZhiYe.Shen);

            //设置消耗道具
            UIFrame_Object_MatCost.SetThisFrame(new PropRecorder(93, 1));
        }

        /// <summary>
        /// 点击转职
        /// </summary>
        private void ZhuanZhiClick()
        {
            // Checks run in order and stop at the first failure. A level below 1000 (for example
            // 999) shows Tips_45; otherwise fewer than one of prop 93 shows Tips_44. ZhuanZhi is
            // called with the selected ZhiYe only when both checks pass.
            if (Cur_YL.Cur_Level < 1000)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_45");
                return;
            }
            if (OverAllData_Controller.GameRecorder.GetPropNums(93) < 1)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_44");
                return;
            }

            // The redraw that follows targets the UIPanel_SyviTecZhuanZhi window, not this block,
            // so this block's own frames are not redrawn by the click.
            Cur_YL.GetZhuanZhi().ZhuanZhi(ZhiYe, Cur_YL);

            //刷新界面
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_SyviTecZhuanZhi>().RefreshThisPanel();
        }

    }
}
