/*
 * Detail block for one formation of the character stored under key 1 in Cha_Dic. It shows the
 * name, the level, four stats and the effect text, then either the unlock cost or the level-up
 * cost together with a deploy button. SetThisFrame looks up the record and draws it, and the
 * Refresh override redraws it on demand. The button handlers check or spend materials, change the
 * record, and then refresh the UIPanel_ZhenFa panel instead of redrawing this block directly.
 * Update recomputes the red-dot hints every frame for whichever of the three buttons is visible.
 */
using FrameWorkHelper;
using UI.FrameWork;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

using UnityEngine;
namespace SyviTec.UI
{
    public class UIBlock_ZhenFaInfo : UIRefreshMono
    {
        /// <summary>
        /// Null when the lookup finds nothing, in which case Refre draws nothing and the old labels
        /// stay.
        /// </summary>
        public ZhenFaRecorder Cur_ZhenFa;
        [SerializeField]
        private UILabel ZhenFaName;
        [SerializeField]
        private UILabel ZhenFa_LV;
        [SerializeField]
        private UILabel GongJi;
        [SerializeField]
        private UILabel DEF;
        [SerializeField]
        private UILabel HP;
        [SerializeField]
        private UILabel ChuanTou;
        [SerializeField]
        private UILabel Skill;
        [SerializeField]
        [Header("未解锁")]
        private UnityEngine.GameObject UnLock;
        [SerializeField]
        private UIButton JieSuoButton;
        [SerializeField]
        private UIFrame_Object_MatCost JieSuoRemand;
        [SerializeField]
        [Header("已解锁")]
        private UnityEngine.GameObject HadLock;
        [SerializeField]
        private UIFrame_Object_MatCost LevelUpRemand;
        [SerializeField]
        private UIButton LevelUpButton;
        [SerializeField]
        private UIButton ShangZhenButton;
        [SerializeField]
        private GameObject HaveUpButton;
        [SerializeField]
        private GameObject JieSuo_RedPoint;
        [SerializeField]
        private GameObject LevelUp_RedPoint;
        [SerializeField]
        private GameObject ShangZhen_RedPoint;
        /// <summary>
        /// The buttons are wired once in Awake, so the handlers always act on whatever Cur_ZhenFa
        /// holds at click time.
        /// </summary>
        private void Awake()
        {
            UIEventListener.Get(JieSuoButton.gameObject).onClick = (x) => { JieSuoButtonClick(); };
            UIEventListener.Get(LevelUpButton.gameObject).onClick = (x) => { LevelUpEvent(); };
            UIEventListener.Get(ShangZhenButton.gameObject).onClick = (x) => { ShangZhenPanel(); };
        }
        public void SetThisFrame(int ZhenFaID)
        {
            Cur_ZhenFa = OverAllData_Controller.Cha_Dic[1].GetZhenFa(ZhenFaID);
            Refre();
        }
        void Refre()
        {
            if (Cur_ZhenFa == null)
            {
                return;
            }
            ZhenFaName.text = Cur_ZhenFa.GetZhenFaData.Zhen_Fa_Name ?? "";
            // The level is written in Chinese numerals, followed by the localized text for key
            // "UI_118".
            ZhenFa_LV.text = ToolClass.NumberToChinese(Cur_ZhenFa.Level) + TextHelper.GetTureText("UI_118");
            GongJi.text = ToolClass.TranslateNumsToSuoXie(Cur_ZhenFa.GetPropertyValue(CharacterSystem.PropertyTypeEnum.ATK));
            DEF.text = ToolClass.TranslateNumsToSuoXie(Cur_ZhenFa.GetPropertyValue(CharacterSystem.PropertyTypeEnum.DEF));
            HP.text = ToolClass.TranslateNumsToSuoXie(Cur_ZhenFa.GetPropertyValue(CharacterSystem.PropertyTypeEnum.HP));
            ChuanTou.text = ToolClass.TranslateNumsToSuoXie(Cur_ZhenFa.GetPropertyValue(CharacterSystem.PropertyTypeEnum.Igonore_DEF));
            Skill.text = Cur_ZhenFa.GetZhenFaData.GetZhenFaEffect();
            // A locked formation shows only the unlock group and its cost; an unlocked one shows
            // only the level-up and deploy group.
            if (!Cur_ZhenFa.JieSuo)
            {
                UnLock.gameObject.SetActive(true);
                JieSuoRemand.SetThisFrame(Cur_ZhenFa.GetJieSuoRemand());
                HadLock.gameObject.SetActive(false);
            }
            else
            {
                UnLock.gameObject.SetActive(false);
                HadLock.gameObject.SetActive(true);
                // Comparing the character's current formation ID makes exactly one of the deploy
                // button and the already-deployed marker visible.
                ShangZhenButton.gameObject.SetActive(OverAllData_Controller.Cha_Dic[1].CurZhenFa != Cur_ZhenFa.ZhenFaID);
                HaveUpButton.gameObject.SetActive(OverAllData_Controller.Cha_Dic[1].CurZhenFa == Cur_ZhenFa.ZhenFaID);
                LevelUpRemand.SetThisFrame(Cur_ZhenFa.GetLevlUPRemand());
            }
        }
        void JieSuoButtonClick()
        {
            // Enough reflects the cost as last drawn by Refre; when it is short, CheckPropAndBuy
            // is called and the unlock does not happen.
            if (!JieSuoRemand.Enough)
            {
                PropSystem.PropHelper.CheckPropAndBuy(8);
                return;
            }
            Cur_ZhenFa.Open();
            RefreWithPanel();
        }
        void ShangZhenPanel()
        {
            // After loading, the panel refresh swaps the deploy button and the marker on the
            // affected blocks.
            OverAllData_Controller.Cha_Dic[1].LoadZhenFa(Cur_ZhenFa.ZhenFaID);
            RefreWithPanel();
        }
        void LevelUpEvent()
        {
            if (!LevelUpRemand.Enough)
            {
                PropHelper.CheckPropAndBuy(7);
                return;
            }
            // The sound plays once, even when Control causes several levels to be gained.
            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("升级");
            // Holding left Control levels repeatedly while the held count of the cost item is at
            // least the required amount, and the cost is re-read after each level. Only the PropID
            // and Nums of the cost record are checked.
            if (Input.GetKey(KeyCode.LeftControl))
            {
                PropRecorder propRecorder = Cur_ZhenFa.GetLevlUPRemand();
                while (OverAllData_Controller.GameRecorder.GetPropNums(propRecorder.PropID) >= propRecorder.Nums)
                {
                    Cur_ZhenFa.LevelUp();
                    propRecorder = Cur_ZhenFa.GetLevlUPRemand();
                }
            }
            else
            {
                Cur_ZhenFa.LevelUp();
            }
            RefreWithPanel();
        }
        /// <summary>
        /// This block's own labels are redrawn only through Refresh, not here.
        /// </summary>
        private void RefreWithPanel()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ZhenFa>().RefreshThisPanel();
        }
        /// <summary>
        /// A dot is updated only while its button is active in the hierarchy, so hidden buttons
        /// keep their last dot state.
        /// </summary>
        private void Update()
        {
            if(JieSuoButton.gameObject.activeInHierarchy)
            {
                JieSuo_RedPoint.gameObject.SetActive(Tips_Check_Function.JieSuoOK(Cur_ZhenFa));
            }
            if(LevelUpButton.gameObject.activeInHierarchy)
            {
                LevelUp_RedPoint.gameObject.SetActive(Tips_Check_Function.CanLevelUp(Cur_ZhenFa));
            }
            if(ShangZhenButton.gameObject.activeInHierarchy)
            {
                ShangZhen_RedPoint.gameObject.SetActive(Tips_Check_Function.CanShangZhen());
            }
        }
        public override void Refresh()
        {
           Refre();
        }
    }
}
