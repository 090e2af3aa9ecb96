/*
 * Runs the breakthrough screen. EnterThisPanel fades in a texture, waits, then slides in TuPoData
 * options for the level, and clicking one triggers it and hides the panel. Options can be
 * rerolled, using free refreshes first and then prop 81. A coroutine can also reroll automatically
 * until an option passes the quality and property filters stored in PlayerSetting_OnGame. Autoing
 * is shared by that coroutine, the stop button, Update's button layout and ChooseClick. The two
 * popup lists read and write the same settings through index mappings that must stay in step.
 */
using FrameWorkHelper;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanel_LevelUp_TuPo : UIWindows
    {
        int Level;
        #region 突破动效

        [Header("突破动画")]
        [SerializeField]
        UITexture TuPo;
        [SerializeField]
        UILabel level;
        [SerializeField]
        float AnimTime;
        [SerializeField]
        float WaitAfterTime;

        #endregion

        #region 突破选项
        [Header("突破选项")]
        [SerializeField]
        GameObject Choose_GO;
        List<UIFrame_TuPo> uIFrame_TuPosList;
        [SerializeField]
        UIGrid frame_Grid_MTF;
        List<TuPoData> tuPoDatas;
        [SerializeField]
        UIButton RefreShButton;
        /// <summary>
        /// Free rerolls left; Refre only decrements this field, and EnterThisPanel overwrites it
        /// from the mark manager.
        /// </summary>
        [HideInInspector]
        public int Free_Refre_Count;
        [SerializeField]
        UILabel FreeRefresh;

        [SerializeField]
        GameObject DingXiangButton;
        [SerializeField]
        GameObject AutoRefreButton;
        [SerializeField]
        GameObject StopAutoButton;

        bool Autoing = false;
        [SerializeField]
        GameObject Refre_GO;
        [SerializeField]
        UIPopupList ChoosePinZhi;
        [SerializeField]
        UIPopupList ChooseProperty;
        [SerializeField]
        UI_CheckBox refrePinZhi;
        [SerializeField]
        UI_CheckBox refrepROPERTY;

        #endregion

        public override void Initial()
        {
            base.Initial();
            uIFrame_TuPosList = new List<UIFrame_TuPo>();
            ToolClass.AddChildToList<UIFrame_TuPo>(uIFrame_TuPosList, frame_Grid_MTF.transform);
            tuPoDatas = new List<TuPoData>();
            foreach (var i in uIFrame_TuPosList)
            {
                UIEventListener.Get(i.gameObject).onClick = ChooseClick;
            }
            UIEventListener.Get(RefreShButton.gameObject).onClick = a =>
            {
                Refre();
            };
            // Each checkbox click flips its setting, then RefrePOP redraws both checkboxes and
            // both popups from the settings.
            UIEventListener.Get(refrePinZhi.gameObject).onClick = a=> {
                OverAllData_Controller.PlayerSetting_OnGame.RefrePinZhi = !OverAllData_Controller.PlayerSetting_OnGame.RefrePinZhi;
                    RefrePOP();
            };
            UIEventListener.Get(refrepROPERTY.gameObject).onClick = a=> {
                OverAllData_Controller.PlayerSetting_OnGame.RefrepProperty = !OverAllData_Controller.PlayerSetting_OnGame.RefrepProperty;
                RefrePOP();
            };

            UIEventListener.Get(DingXiangButton.gameObject).onClick = a => { OpenRefreAuto(); };
            UIEventListener.Get(AutoRefreButton.gameObject).onClick = a => { RefreAuto(); };
            UIEventListener.Get(StopAutoButton.gameObject).onClick = a => { Autoing = false; };
            // The popups must hold their items before RefrePOP indexes into them.
            InitailChoosePinZhi();
        }
        /// <summary>
        /// 进入突破
        /// </summary>
        /// <param name="_Level">突破之前的等级</param>
        public void EnterThisPanel(int _Level)
        {
            Level = _Level;
            // The label shows ten times the level; _Level 3 shows 30. SetVisible(true) comes
            // before the fade coroutine starts, since a coroutine cannot run on an inactive
            // GameObject.
            level.text = (Level * 10).ToString();
            SetVisible(true);
            Choose_GO.gameObject.SetActive(false);
            ShowTuPoAnim();

            Free_Refre_Count = OverAllData_Controller.GameRecorder.Mark_Manger.GetMakeCount(Mark_Enum.GetRefreTuPoCount);
            FreeRefresh.text = Free_Refre_Count.ToString();
        }

        #region 突破部分
        /// <summary>
        /// 显示突破动画
        /// </summary>
        void ShowTuPoAnim()
        {
            TuPo.color = Color.clear;
            TuPo.gameObject.SetActive(true);
            StartCoroutine(FadeTexture());
        }

        IEnumerator FadeTexture()
        {
            // The fade runs on unscaled time from transparent to white, then waits WaitAfterTime
            // real seconds. If AnimTime is 0 the loop never runs, so there is no division by zero
            // and the colour jumps to white.
            float elapsedTime = 0f;
            Color startColor = Color.clear;
            Color targetColor = Color.white;
            while (elapsedTime < AnimTime)
            {
                TuPo.color = Color.Lerp(startColor, targetColor, elapsedTime / AnimTime);
                elapsedTime += Time.unscaledDeltaTime;
                yield return null;
            }
            TuPo.color = targetColor;

            // 等待一段时间后再显示选项
            yield return new WaitForSecondsRealtime(WaitAfterTime);
            ShowTupoChoose();
        }

        void ShowTupoChoose()
        {
            FreeRefresh.text = Free_Refre_Count.ToString();
            Choose_GO.gameObject.SetActive(true);
            // Refre rerolls by calling this method again, which asks GetTuPoData for the level's
            // options anew; frames beyond the returned count are hidden.
            tuPoDatas = CharacterHelper.GetTuPoData(Level);
            for (int i = 0; i < uIFrame_TuPosList.Count; i++)
            {
                if (i < tuPoDatas.Count)
                {
                    uIFrame_TuPosList[i].SetThisFrame(tuPoDatas[i]);
                }
                else
                {
                    uIFrame_TuPosList[i].gameObject.SetActive(false);
                }
            }
            // The option block starts 2500 units to the right and slides to its local origin in
            // 0.3 s, regardless of time scale.
            Choose_GO.transform.localPosition = new Vector3(2500, 0, 0);
            iTween.MoveTo(Choose_GO, iTween.Hash("position", Vector3.zero, "Time", 0.3f, "IsLocal", true, "ignoretimescale", true));
        }

        bool GetTargetOK()
        {
            // With both filters off the answer is false, and RefreAuto refuses to start in that
            // state. The list is copied, so filtering leaves tuPoDatas intact.
            if (!OverAllData_Controller.PlayerSetting_OnGame.RefrePinZhi && !OverAllData_Controller.PlayerSetting_OnGame.RefrepProperty)
            {
                return false;
            }
            List<TuPoData> datas = new List<TuPoData>(tuPoDatas.ToArray());
            if (OverAllData_Controller.PlayerSetting_OnGame.RefrePinZhi)
            {
                // The threshold is 4 minus the enum value, so an enum value of 1 keeps options
                // with PinZhi 3 or more; this depends on the order of TuPoPinZhi's values.
                int PinZhi = 4 - (int)OverAllData_Controller.PlayerSetting_OnGame.TuPoPinZhi;
                datas = datas.FindAll(a => a.PinZhi >= PinZhi);
            }

            if (OverAllData_Controller.PlayerSetting_OnGame.RefrepProperty)
            {
                datas = datas.FindAll(a => (int)a.EffectRecoder.Params_1 == (int)OverAllData_Controller.PlayerSetting_OnGame.ChooseProperty);
            }

            return datas.Count > 0;
        }

        #endregion

        private void Update()
        {
            // The layout is recomputed every frame. The targeted-refresh button shows only above
            // level 1, and the refresh button moves from x -144 to x -5 when that button is
            // hidden.
            RefreShButton.gameObject.SetActive(!Autoing);
            DingXiangButton.gameObject.SetActive(!Autoing && Level > 1);
            StopAutoButton.gameObject.SetActive(Autoing);
            if(DingXiangButton.gameObject.activeInHierarchy== false)
            {
                RefreShButton.transform.localPosition = new Vector3(-5, -318, 0);
            }
            else
            {
                RefreShButton.transform.localPosition = new Vector3(-144, -318, 0);
            }
        }

        void ChooseClick(GameObject gameObject)
        {
            // Option clicks are ignored while auto-rerolling; otherwise ShowAddition runs after
            // the option's Trriger and before the panel hides.
            if(Autoing)
            {
                return;
            }
            
            gameObject.GetComponent<UIFrame_TuPo>().Trriger();
            OverAllData_Controller.GameRecorder.ShowAddition();
            SetVisible(false);
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }
        /// <summary>
        /// 重新刷新
        /// </summary>
        void Refre()
        {
            // A free refresh is used first. With none left and no prop 81, only
            // CheckPropAndBuy(81) runs. Otherwise ChangeProp is called on prop 81 with a count of
            // 1 before the options are rerolled.
            if (Free_Refre_Count > 0)
            {
                Free_Refre_Count--;
                ShowTupoChoose();
                return;
            }
            if (OverAllData_Controller.GameRecorder.GetPropNums(81) < 1)
            {
                PropHelper.CheckPropAndBuy(81);
                return;
            }
            if (OverAllData_Controller.GameRecorder.GetPropNums(81) > 0)
            {
                OverAllData_Controller.GameRecorder.ChangeProp(81, 1, false, true);
                ShowTupoChoose();
            }
            else
            {
                PropHelper.CheckPropAndBuy(81);
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_28");
            }
        }

        /// <summary>
        /// 开始自动刷新
        /// </summary>
        void RefreAuto()
        {
            // Needs at least one filter on, or the Tips_42 tip shows. It also needs a free refresh
            // or a prop 81, or CheckPropAndBuy(81) runs.
            if (!OverAllData_Controller.PlayerSetting_OnGame.RefrePinZhi && !OverAllData_Controller.PlayerSetting_OnGame.RefrepProperty)
            {
                FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_42");
                return;
            }
            if (Free_Refre_Count < 1 && OverAllData_Controller.GameRecorder.GetPropNums(81) < 1)
            {
                PropHelper.CheckPropAndBuy(81);
                return;
            }
            Refre_GO.gameObject.SetActive(false);
            StartCoroutine(AutoRefre());
        }


        void BuyAndRefre()
        {
            OverAllData_Controller.GameRecorder.ChangeProp(80, OverAllData_Controller.GetProp(81).ValueCost, false, true);
            ShowTupoChoose();
        }

        public void OpenRefreAuto()
        {
            Refre_GO.gameObject.SetActive(true);
            RefrePOP();
        }

        void InitailChoosePinZhi()
        {
            // Item order follows GetEnumList and propertyTypeEnums, and RefrePOP and both change
            // handlers map popup positions by this order.
            List<TuPoPinZhi> tuPoPinZhis = FrameWorkHelper.ToolClass.GetEnumList<TuPoPinZhi>();
            List<string> List1 = new List<string>();
            foreach (var i in tuPoPinZhis)
            {
                List1.Add(TextHelper.GetTureText(i.ToString()));
            }
            ChoosePinZhi.items = List1;

            List<string> List2 = new List<string>();
            foreach (var i in CharacterHelper.propertyTypeEnums)
            {
                List2.Add(TextHelper.GetTureText(i.ToString()));
            }
            ChooseProperty.items = List2;

        }

        void RefrePOP()
        {
            int value = 0;
            // Maps the stored quality to a popup position: HongSe 1, ZiSe 2, LanSe 3, any other
            // value 0. OnPopListChange is the reverse mapping, and the popup needs at least four
            // items.
            if (OverAllData_Controller.PlayerSetting_OnGame.TuPoPinZhi == TuPoPinZhi.HongSe)
            {
                value = 1;
            }
            else if (OverAllData_Controller.PlayerSetting_OnGame.TuPoPinZhi == TuPoPinZhi.ZiSe)
            {
                value = 2;
            }
            else if (OverAllData_Controller.PlayerSetting_OnGame.TuPoPinZhi == TuPoPinZhi.LanSe)
            {
                value = 3;
            }

            ChoosePinZhi.value = ChoosePinZhi.items[value];

            // A property missing from propertyTypeEnums falls back to the first entry instead of
            // indexing at -1.
            int value2 = CharacterHelper.propertyTypeEnums.IndexOf(OverAllData_Controller.PlayerSetting_OnGame.ChooseProperty);
            if (value2 == -1)
            {
                value2 = 0;
            }
            ChooseProperty.value = ChooseProperty.items[value2];
            refrePinZhi.SetState(OverAllData_Controller.PlayerSetting_OnGame.RefrePinZhi);
            refrepROPERTY.SetState(OverAllData_Controller.PlayerSetting_OnGame.RefrepProperty);
        }


        public void OnPopListChange()
        {
            // Positions are found by text, so if two items share a translated string the first
            // wins. Position 0 or -1 gives JinSe.
            int _value = ChoosePinZhi.items.IndexOf(ChoosePinZhi.value);

            TuPoPinZhi tuPoPinZhi = TuPoPinZhi.JinSe;
            if (_value == 1)
            {
                tuPoPinZhi = TuPoPinZhi.HongSe;
            }
            else if (_value == 2)
            {
                tuPoPinZhi = TuPoPinZhi.ZiSe;
            }
            else if (_value == 3)
            {
                tuPoPinZhi = TuPoPinZhi.LanSe;
            }
            OverAllData_Controller.PlayerSetting_OnGame.TuPoPinZhi = tuPoPinZhi;

        }

        public void OnChoosePropertyChange()
        {
            int _value = ChooseProperty.items.IndexOf(ChooseProperty.value);
            // Any index outside propertyTypeEnums, including -1, falls back to the first property.
            if (CharacterHelper.propertyTypeEnums.Count - 1 < _value || _value < 0)
            {
                _value = 0;
            }
            PropertyTypeEnum propertyTypeEnum = CharacterHelper.propertyTypeEnums[_value];
            OverAllData_Controller.PlayerSetting_OnGame.ChooseProperty = propertyTypeEnum;

        }

        /// <summary>
        /// 进行自动刷新
        /// </summary>
        /// <returns></returns>
        IEnumerator AutoRefre()
        {
            Autoing = true;
            while (Autoing)
            {
                // Each pass rerolls once, waits for end of frame, then stops if GetTargetOK finds
                // a match. With no free refresh or prop 81 left, it stops and shows Tips_28. The
                // stop button only clears Autoing, so the loop ends after the current wait.
                if (Free_Refre_Count > 0 || OverAllData_Controller.GameRecorder.GetPropNums(81) > 0)
                {
                    Refre();
                    yield return new WaitForEndOfFrame();
                    if (GetTargetOK())
                    {
                        Autoing = false;
                    }
                }
                else
                {
                    Autoing = false;
                    FrameWorkHelper.MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "Tips_28");
                }

                // WaitForSeconds uses scaled time, unlike the fade and tweens, so with a time
                // scale of 0 the loop stalls here.
                yield return new WaitForSeconds(0.33f);
            }
        }

        

    }
}
