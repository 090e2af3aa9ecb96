/*
 * Shows the ShenTong grid for one Character_SyviTec and handles learning from it. Initial collects
 * the UIFrame_ShenTong children of Grid_MTF once and hooks each one's click to ClickEvent.
 * EnterThisPanel must then be called with the character before any click, since RefreshShenTong
 * and ClickEvent both read Cur_SyviTec. Each learn applies the configured cost and then redraws
 * every frame.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.UI
{
    /// <summary>
    /// 说明：神通模块
    /// </summary>
    public class UIBlock_ShenTong : UIWindows
    {
        /// <summary>
        /// 当前灵
        /// </summary>
        private Character_SyviTec Cur_SyviTec;

        /// <summary>
        /// 神通头像列表
        /// </summary>
        private List<UIFrame_ShenTong> uIFrame_ShenTongsList;

        [SerializeField]
        private UIGrid Grid_MTF;

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initial()
        {
            base.Initial();

            //获取神通列表
            uIFrame_ShenTongsList = new List<UIFrame_ShenTong>();
            // Frames are gathered from the grid's children once here, so the number of frames is
            // fixed by the scene, not by the config.
            ToolClass.AddChildToList<UIFrame_ShenTong>(uIFrame_ShenTongsList, Grid_MTF.transform);

            foreach (UIFrame_ShenTong item in uIFrame_ShenTongsList)
            {
                UIEventListener.Get(item.gameObject).onClick = ClickEvent;
            }
        }

        /// <summary>
        /// 进入该界面
        /// </summary>
        public void EnterThisPanel(Character_SyviTec character_SyviTec)
        {
            Cur_SyviTec = character_SyviTec;
            SetVisible(true);

            RefreshShenTong();
        }

        /// <summary>
        /// 刷新神通模块
        /// </summary>
        private void RefreshShenTong()
        {
            //从配置获取当前神通
            List<int> ShenTongList = new List<int>(CharacterHelper.ShenTongDic.Keys);

            // The i-th frame gets the i-th key in the dictionary's enumeration order, so the code
            // expects at least as many keys as frames; extra keys are not shown.
            for (int i = 0; i < uIFrame_ShenTongsList.Count; i++)
            {
                uIFrame_ShenTongsList[i].SetThisFrame(ShenTongList[i], Cur_SyviTec);
            }
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        /// <param name="gameObject"></param>
        private void ClickEvent(GameObject gameObject)
        {
            int targetIndex = gameObject.GetComponent<UIFrame_ShenTong>().STIndex;

            //假如能学习
            if (CharacterHelper.ShenTongDic[targetIndex].CheckCanLearn(Cur_SyviTec))
            {
                //任命神通
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("弹出");
                // Holding Left Control learns repeatedly: each pass applies the RemandProp cost
                // through ChangeProp and adds one learn, until CheckCanLearn_NoTips fails, then
                // redraws once. Without the key, exactly one learn is made.
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    while (CharacterHelper.ShenTongDic[targetIndex].CheckCanLearn_NoTips(Cur_SyviTec))
                    {
                        OverAllData_Controller.GameRecorder.ChangeProp(CharacterHelper.ShenTongDic[targetIndex].RemandProp(), false);
                        Cur_SyviTec.LearnShenTong(targetIndex);
                    }
                    RefreshShenTong();
                }
                else
                {
                    OverAllData_Controller.GameRecorder.ChangeProp(CharacterHelper.ShenTongDic[targetIndex].RemandProp(), false);

                    Cur_SyviTec.LearnShenTong(targetIndex);

                    RefreshShenTong();
                    return;
                }
            }
            else
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
            }
        }
    }
}
