/*
 * Shows the detail block for the KeJi entry chosen in UIPanelYanJiu and handles its two level-up
 * buttons. SetThisBlock reads static data from CharacterHelper.KeJiDic and the learned record from
 * OverAllData_Controller.Cha_Dic[1]. It then fills the name, level, lock markers, prerequisite,
 * next-level effect and material cost. Both buttons learn through that record, re-run SetThisBlock
 * and ask the open UIPanelYanJiu to Refresh, so the grid and this block stay in step.
 */
using UnityEngine;
using FrameWorkHelper;
using SyviTec.CharacterSystem;
using SyviTec.BagSystem;
using UI.FrameWork;
using SyviTec.RealMapSystem;
using SyviTec.PropSystem;
using System;

namespace SyviTec.UI
{
    public class UIBlock_KeJiInfo : MonoBehaviour
    {
        /// <summary>
        /// Key into CharacterHelper.KeJiDic, kept so the button handlers can re-run SetThisBlock
        /// for the same entry.
        /// </summary>
        int _Index;
        KeJiData Cur_KeJi;
        KeJi_Recorder Record;
        [SerializeField]
        UILabel Name;
        [SerializeField]
        UILabel Lv;
        [SerializeField]
        GameObject WeiJieSuo, YiJieSuo;
        [SerializeField]
        UILabel ForeRemand;
        [SerializeField]
        UILabel Effect;
        [SerializeField]
        GameObject LevelUp_GO;
        [SerializeField]
        UIFrame_Object_MatCost UIFrame_Object_MatCost;
        [SerializeField]
        UIButton LevelUp_Button;
        [SerializeField]
        UIButton LevelUp_Button_Auto;
        [SerializeField]
        GameObject MaxLevel;
        [SerializeField]
        GameObject RedPoint;
        [SerializeField]
        GameObject Auto_RedPoint;
        void Awake()
        {
            // Listeners are bound once here, and both handlers rely on _Index and Cur_KeJi set by
            // an earlier SetThisBlock call.
            UIEventListener.Get(LevelUp_Button.gameObject).onClick = (go) => SureClick();
            UIEventListener.Get(LevelUp_Button_Auto.gameObject).onClick = (go) => SureClick_Auto();
        }
        public void SetThisBlock(int Index)
        {
            _Index = Index;
            Cur_KeJi = CharacterHelper.KeJiDic[Index];
            Record = OverAllData_Controller.Cha_Dic[1].GetKeJi(Index);
            Name.text = Cur_KeJi.GetName;
            Lv.text = string.Format("{0}/{1}", Record.KeJi_Level, Cur_KeJi.MaxLevel);
            // The locked and unlocked markers are always set opposite to each other from the same
            // check.
            bool CheckB = Cur_KeJi.CheckForeRemand();
            WeiJieSuo.gameObject.SetActive(!CheckB);
            YiJieSuo.gameObject.SetActive(CheckB);
            // A missing prerequisite or one with KeJi_ID 0 shows the localized None text, falling
            // back to an empty string if the lookup gives null.
            if (Cur_KeJi.ForeRemand == null || Cur_KeJi.ForeRemand.KeJi_ID == 0)
            {
                ForeRemand.text = TextHelper.GetTureText("None") ?? "";
            }
            else
            {
                // Example: prerequisite ID 5 at level 3 renders as that entry's name directly
                // followed by Lv.3.
                ForeRemand.text = string.Format("{0}Lv.{1}", CharacterHelper.KeJiDic[Cur_KeJi.ForeRemand.KeJi_ID].GetName, Cur_KeJi.ForeRemand.KeJi_Level);
            }
            // Effect text is taken for KeJi_Level + 1, so the label previews the next level rather
            // than the current one.
            EffectRecoder Recorder = Cur_KeJi.GetEffectByLevel(Record.KeJi_Level + 1);
            Effect.text = Recorder.GetReflectionClass().GetUseEffect_1(Recorder);
            // At max level the level-up area is hidden and the method returns early, so the cost
            // frame is not filled.
            if (Record.KeJi_Level == Cur_KeJi.MaxLevel)
            {
                MaxLevel.SetActive(true);
                LevelUp_GO.SetActive(false);
                return;
            }
            MaxLevel.SetActive(false);
            LevelUp_GO.SetActive(true);
            UIFrame_Object_MatCost.SetThisFrame(Cur_KeJi.GetRemandCount());
        }
        void SureClick()
        {
            // The block and panel are refreshed whether or not the learn happened.
            if(Cur_KeJi.CheckCanLearn())
            {
                OverAllData_Controller.Cha_Dic[1].LearnKeJi(_Index);
                SoundPlayerManager.Instance.PlayAnotherAfx("升级");
            }
            SetThisBlock(_Index);
            UIManager.Instance.GetUIWindows<UIPanelYanJiu>().Refresh();
        }
        void SureClick_Auto()
        {
            // The sound plays once per click, then each loop pass learns one level and refreshes,
            // stopping when CheckCanLearn_NoTips fails.
            if(Cur_KeJi.CheckCanLearn())
            {
                SoundPlayerManager.Instance.PlayAnotherAfx("升级");
                while(Cur_KeJi.CheckCanLearn_NoTips())
                {
                    OverAllData_Controller.Cha_Dic[1].LearnKeJi(_Index);
                    SetThisBlock(_Index);
                    UIManager.Instance.GetUIWindows<UIPanelYanJiu>().Refresh();
                }

            }
            else
            {
                // The result is ignored here.
                Cur_KeJi.CheckCanLearn();
            }
        }
        void Update()
        {
            // Skips frames before SetThisBlock has set Cur_KeJi; Auto_RedPoint follows RedPoint's
            // activeInHierarchy.
            if (RedPoint != null && Cur_KeJi != null)
            {
                RedPoint.SetActive(Cur_KeJi.CheckCanLearn_NoTips());
                Auto_RedPoint.gameObject.SetActive(RedPoint.gameObject.activeInHierarchy);
            }
        }
    }
}
