/*
 * Shows details for the prop with id 85. EnterThisPanel makes the window visible, then InitialData
 * fills the icon frame, name, description and held count before it calls RefreshData. RefreshData
 * reads the level-up remaining time of the character at key 1 and reads the same count again.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlockUseSanWeiZhenHuo : UIWindows
    {
        [SerializeField]
        private UIFrame_Object Objectframe;

        [SerializeField]
        private UILabel Name;

        [SerializeField]
        private UILabel Des;

        [SerializeField]
        private UILabel Count;

        [SerializeField]
        private UIFrame_Sprite_Fill CurFill;

        [SerializeField]
        private UIFrame_Sprite_Fill TargetFill;

        [SerializeField]
        private UIBlock_ChooseNums ChooseNums;

        public void EnterThisPanel()
        {
            SetVisible(true);
            InitialData();
        }

        private void InitialData()
        {
            Objectframe.SetThisFrame(85);
            Name.text = OverAllData_Controller.GetProp(85).PropName;
            Des.text = OverAllData_Controller.GetProp(85).Description;

            // Name and description come from the prop definition returned by GetProp, while this
            // number is the amount GameRecorder holds, turned into text.
            Count.text = OverAllData_Controller.GameRecorder.GetPropNums(85).ToString();

            RefreshData();

        }

        private void RefreshData()
        {
            var RemandTime = OverAllData_Controller.Cha_Dic[1].EquipManager.LevelUpRemandTime;

            int Count = (int)OverAllData_Controller.GameRecorder.GetPropNums(85);
        }
    }
}
