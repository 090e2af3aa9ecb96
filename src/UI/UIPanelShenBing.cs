/*
 * Lists ShenBing records and strengthens the selected one by Fire_Lian or Water_Lian. Initial
 * wires the buttons and collects the choose frames under Frame_MTF. EnterThisPanel shows the
 * panel, stops any running strengthen and refills the grid, and selection stores the record in
 * Cur_ShenBing_Record. Update polls each frame to choose among the unlock block, the PoXian block
 * and the strength panel. Strengthening runs as a coroutine held in AutoIE that can repeat
 * level-ups every 0.08 real seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UI.FrameWork;
using FrameWorkHelper;
namespace SyviTec.UI
{
    public class UIPanelShenBing : UIWindows
    {
        /// <summary>
        /// 0 means nothing is selected: SetIndex ignores 0, and Update does nothing while it is 0.
        /// </summary>
        public int _CurIndex = 0;
        public CharacterSystem.ShenBingRecorder Cur_ShenBing_Record;
        #region  强化界面
        [Header("强化面板")]
        [SerializeField]
        GameObject StrengthPanel;
        [SerializeField]
        UILabel Fire_Effect;
        [SerializeField]
        UILabel Water_Effect;
        [SerializeField]
        UIFrame_Object_MatCost FireCost;
        [SerializeField]
        UIFrame_Object_MatCost WaterCost;
        [SerializeField]
        GameObject Fire_St_BT;
        [SerializeField]
        GameObject Water_St_BT;
        [SerializeField]
        GameObject StopButton;
        [SerializeField]
        UI_CheckBox UI_CheckBox;
        #endregion
        #region 子板界面
        [Header("子板")]
        [SerializeField]
        UIBlock_ShenBingInfo UIBlock_ShenBingInfo;
        [SerializeField]
        UIBlockShenBingJieSuo uIBlockShenBingJieSuo;
        [SerializeField]
        UIBlock_ShenBingPoXian UIBlock_ShenBingPoXian;
        /// <summary>
        /// True only while StrengthAuto is looping; RefreshStrengthPanel uses it to swap the two
        /// start buttons for StopButton.
        /// </summary>
        bool AutoStrength = false;

        #endregion
        #region 选取神兵面板
        [Header("选取神兵面板")]
        private List<UIFrame_ShenBingChoose> uIFrame_ShenBingChooses;
        [SerializeField]
        Transform Frame_MTF;
        #endregion
        Coroutine AutoIE;
        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(UI_CheckBox.gameObject).onClick = delegate (GameObject a)
            {
                // Only flips the stored setting. The checkbox look is reapplied from it each
                // frame, and StrengthAuto reads it after every level-up, so unchecking mid-run
                // stops after the next step.
                OverAllData_Controller.PlayerSetting_OnGame.LianXuStrength_ShenBing = !OverAllData_Controller.PlayerSetting_OnGame.LianXuStrength_ShenBing;
            };
            UIEventListener.Get(this.Fire_St_BT.gameObject).onClick = delegate (GameObject a)
            {
                StartStrength(SyviTec.CharacterSystem.ShenBingStrengthType.Fire_Lian);
            };
            UIEventListener.Get(this.Water_St_BT.gameObject).onClick = delegate (GameObject a)
            {
                StartStrength(SyviTec.CharacterSystem.ShenBingStrengthType.Water_Lian);

            };
            UIEventListener.Get(StopButton.gameObject).onClick = delegate (GameObject a)
            {
                StopIE();

            };
            //---设置按钮事件
            uIFrame_ShenBingChooses = new List<UIFrame_ShenBingChoose>();
            ToolClass.AddChildToList<UIFrame_ShenBingChoose>(uIFrame_ShenBingChooses, Frame_MTF);
            foreach (var T in uIFrame_ShenBingChooses)
            {
                // Every choose frame shares ClickEvevnt; the frame's own Cur_ShenBing decides what
                // gets selected.
                UIEventListener.Get(T.gameObject).onClick = ClickEvevnt;
            }
        }
        public void EnterThisPanel()
        {
            this.SetVisible(true);
            // Stops a run left over from an earlier opening before the grid is rebuilt.
            StopIE();
            this.LoadShowGrid();
        }
        void ClickEvevnt(GameObject gameObject)
        {
            CharacterSystem.ShenBingRecorder record = gameObject.GetComponent<UIFrame_ShenBingChoose>().Cur_ShenBing;
            // Empty frames hold a null record, so clicking them changes nothing.
            if (record != null)
            {
                SetIndex(record.ID);
            }
        }
        private void SetIndex(int Index)
        {
            if (Index == 0)
            {
                return;
            }
            this._CurIndex = Index;
            this.Cur_ShenBing_Record = OverAllData_Controller.GameRecorder.GetShenBingManger().GetShenBingRecord(Index);
            // StrengthAuto levels up whatever Cur_ShenBing_Record holds, so a run is stopped when
            // the selection changes.
            StopIE();
            foreach (var t in uIFrame_ShenBingChooses)
            {
                // Frames without a record are unhighlighted; the rest are highlighted only when
                // their ID equals _CurIndex.
                if (t.Cur_ShenBing == null)
                {
                    t.SetState(false);

                }
                else { t.SetState(t.Cur_ShenBing.ID == _CurIndex); }
            }

        }

        public void LoadShowGrid()
        {
            // Frame t shows the record for the t-th key in the dictionary's key order; for
            // example, 5 frames and 3 keys fill frames 0 to 2 and pass null to frames 3 and 4.
            var t_list = new List<int>(ConfigDataControllerCenter.Instance.YuLing_Equi_LingQi_Data_Dic.Keys);
            for (int t = 0; t < this.uIFrame_ShenBingChooses.Count; t++)
            {
                if (t < t_list.Count)
                {
                    uIFrame_ShenBingChooses[t].SetThisFrame(OverAllData_Controller.GameRecorder.GetShenBingManger().GetShenBingRecord(t_list[t]));
                }
                else
                {
                    uIFrame_ShenBingChooses[t].SetThisFrame(null);
                }
            }
            // With no selection, ID 1 is chosen; otherwise the same ID is reselected to refetch
            // the record and redraw highlights.
            if (_CurIndex == 0)
            {
                SetIndex(1);
            }
            else
            {
                SetIndex(_CurIndex);
            }
        }
        private void Update()
        {
            if (Cur_ShenBing_Record == null || this._CurIndex == 0)
            {
                return;
            }
            this.UIBlock_ShenBingInfo.SetThisBlock(this.Cur_ShenBing_Record);
            // When MaxLv is 0, only the info block and the unlock block are shown.
            if (this.Cur_ShenBing_Record.MaxLv == 0)
            {
                StrengthPanel.gameObject.SetActive(false);
                UIBlock_ShenBingPoXian.gameObject.SetActive(false);
                this.uIBlockShenBingJieSuo.SetThisBlock(this.Cur_ShenBing_Record);
                return;
            }
            this.uIBlockShenBingJieSuo.gameObject.SetActive(false);
            // Example: Cur_Lv 10 with MaxLv 10 shows the PoXian block; Cur_Lv 9 shows the strength
            // panel.
            if (Cur_ShenBing_Record.Cur_Lv >= Cur_ShenBing_Record.MaxLv)
            {
                this.UIBlock_ShenBingPoXian.SetThisBlock(this.Cur_ShenBing_Record);
                this.StrengthPanel.gameObject.SetActive(false);
            }
            else
            {
                this.UIBlock_ShenBingPoXian.gameObject.SetActive(false);
                StrengthPanel.SetActive(true);
                this.RefreshStrengthPanel();
            }
        }
        #region 强化界面代码
        void RefreshStrengthPanel()
        {
            // Unity's object check, so the refresh is skipped if the panel object was destroyed.
            if (!StrengthPanel)
            {
                return;
            }
            // Each label is the GetTureText of the current value's string with "+1%" appended.
            Fire_Effect.text = TextHelper.GetTureText(this.Cur_ShenBing_Record.GetData.Fire_Lian.ToString()) + "+1%";
            Water_Effect.text = TextHelper.GetTureText(this.Cur_ShenBing_Record.GetData.Water_Lian.ToString()) + "+1%";
            FireCost.SetThisFrame(this.Cur_ShenBing_Record.GetStrengthRemand(CharacterSystem.ShenBingStrengthType.Fire_Lian));
            WaterCost.SetThisFrame(this.Cur_ShenBing_Record.GetStrengthRemand(CharacterSystem.ShenBingStrengthType.Water_Lian));
            UI_CheckBox.SetState(OverAllData_Controller.PlayerSetting_OnGame.LianXuStrength_ShenBing);
            this.Fire_St_BT.SetActive(!AutoStrength);
            this.Water_St_BT.SetActive(!AutoStrength);
            this.StopButton.SetActive(AutoStrength);


        }
        void StartStrength(CharacterSystem.ShenBingStrengthType shenBingStrengthType)
        {
            // Only the coroutine stored in AutoIE can be stopped later, so any earlier run is
            // stopped before the new one is stored.
            StopIE();
            AutoIE = StartCoroutine(StrengthAuto(shenBingStrengthType));
        }
        IEnumerator StrengthAuto(CharacterSystem.ShenBingStrengthType shenBingStrengthType)
        {
            var t = this.Cur_ShenBing_Record.GetStrengthRemand(shenBingStrengthType);
            // Checked before any level-up. Too few props shows the "UI_394" tip, and a level
            // already at MaxLv shows "UI_395"; both end with no change.
            if (OverAllData_Controller.GameRecorder.GetPropNums(t.PropID) < t.Nums)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "UI_394");
                yield break;
            }
            if (Cur_ShenBing_Record.Cur_Lv >= Cur_ShenBing_Record.MaxLv)
            {
                MonoSingleton<global::UI.FrameWork.UIManager>.Instance.GetUIWindows<global::UI.FrameWork.UIOverAllTipsPanel>().EnterThisPanel(null, "UI_395");
                yield break;
            }
            bool t_Double = true;
            bool t_IsSpecial = true;
            // Each pass levels up once. With continuous off it stops after that single step;
            // otherwise it waits 0.08 unscaled seconds and recomputes the cost for the new level.
            // It keeps going only while props cover that cost and Cur_Lv stays below MaxLv. For
            // example, Cur_Lv 8 and MaxLv 10 with enough props reaches 10 after two passes.
            while (t_Double && t_IsSpecial)
            {
                Cur_ShenBing_Record.LevelUp(shenBingStrengthType);
                if (!OverAllData_Controller.PlayerSetting_OnGame.LianXuStrength_ShenBing)
                {
                    t_Double = t_IsSpecial = false;
                    StopIE();
                    LoadShowGrid();
                    yield break;
                }
                // Set after the first level-up, so the stop button appears only once the run
                // actually repeats.
                AutoStrength = true;
                yield return new WaitForSecondsRealtime(0.08f);
                t = this.Cur_ShenBing_Record.GetStrengthRemand(shenBingStrengthType);
                t_Double = OverAllData_Controller.GameRecorder.GetPropNums(t.PropID) >= t.Nums;
                t_IsSpecial = Cur_ShenBing_Record.Cur_Lv < Cur_ShenBing_Record.MaxLv;
            }
            // Runs after the loop ends; StopIE then clears AutoStrength so the start buttons
            // return.
            LoadShowGrid();
            StopIE();
        }

        #endregion
        void StopIE()
        {
            this.AutoStrength = false;
            if (AutoIE != null)
                StopCoroutine(AutoIE);
        }

        private void OnDisable()
        {
            // AutoStrength is not cleared here; the StopIE in EnterThisPanel resets it on the next
            // opening.
            StopAllCoroutines();
        }

    }
}
