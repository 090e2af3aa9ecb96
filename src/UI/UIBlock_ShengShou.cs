/*
 * Shows a map's ShengShou panel and spends props to raise its strength, either once per click or
 * in a coroutine that repeats until props run out or CheckMaxOK fails. EnterThisPanel caches the
 * map's recorder, data and record in fields that RefreData, ClickQiangHua and AllQiangHua all
 * read, so it must run before any button is used. The Leveling flag is written by the coroutine,
 * the stop button and the enable hooks, and Update turns it into which buttons are visible.
 */
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_ShengShou : UIWindows
    {
        int CurMapIndex;
        MapRecorder CurMapRecorder;
        ShengShouData ShengShouData;
        ShengShou_Record ShengShou_Record;

        [SerializeField]  GameObject Unload;
        [SerializeField]  UITexture ShengShouPic_Unload;
        [SerializeField]  UILabel ShengShou_Name_Unload;
        [SerializeField]  UILabel TipsLabel_Unload;

        [SerializeField]  GameObject Load;
        [SerializeField]  UITexture ShengShouPic;
        [SerializeField]  UILabel ShengShouName;
        [SerializeField]  UILabel Cur_LV;
        [SerializeField]  UILabel Next_LV;
        [SerializeField]  UILabel Pro_1_Name;
        [SerializeField]  UILabel Pro_1_Cur;
        [SerializeField]  UILabel Pro_1_Next;
        [SerializeField]  UILabel Pro_2_Name;
        [SerializeField]  UILabel Pro_2_Cur;
        [SerializeField]  UILabel Pro_2_Next;
        [SerializeField]  UILabel Pro_3_Name;
        [SerializeField]  UILabel Pro_3_Cur;
        [SerializeField]  UILabel Pro_3_Next;
        [SerializeField]  UIFrame_Object_MatCost RemandProp;
        [SerializeField]  GameObject LevelBT;
        [SerializeField]  GameObject LevelBT_Auto;
        [SerializeField]  GameObject StopBT;
        /// <summary>
        /// True only while AllQiangHua is in its strengthening loop; Update reads it each frame to
        /// swap the level buttons for the stop button.
        /// </summary>
        private bool Leveling;
        Coroutine AllQiangHuaIE;

        public override void Initial()
        {
            base.Initial();
            UIEventListener.Get(LevelBT.gameObject).onClick = (a) => { ClickQiangHua(); };
            UIEventListener.Get(LevelBT_Auto.gameObject).onClick = (a) => { AutoQiangHuaEvent(); };
            // StopAllCoroutines halts the auto run mid-loop, so Leveling is cleared here because
            // the coroutine never reaches its own reset.
            UIEventListener.Get(StopBT.gameObject).onClick = (a) => {
                StopAllCoroutines();
                Leveling = false;
            };
        }

        private void Update()
        {
            // Button states matter only in the Load view, so nothing is toggled while the Unload
            // view is showing.
            if (!Load.gameObject.activeInHierarchy) return;

            LevelBT.gameObject.SetActive(!Leveling);
            LevelBT_Auto.gameObject.SetActive(!Leveling);
            StopBT.gameObject.SetActive(Leveling);
        }

        public void EnterThisPanel(int MapIndex)
        {
            // AllQiangHua reads ShengShou_Record and the other fields reassigned below on every
            // pass, so an auto run left going across a map switch would carry on spending on the
            // new map's record.
            if (CurMapIndex != MapIndex)
            {
                StopAllCoroutines();
                Leveling = false;
            }
            CurMapIndex = MapIndex;
            CurMapRecorder = OverAllData_Controller.GetMapRecorder(MapIndex);
            ShengShouData = CurMapRecorder.Map_Data.ShengShouData;
            ShengShou_Record = CurMapRecorder.GetShengshouRecorder();

            SetVisible(true);
            RefreData();
        }
        private void RefreData()
        {
            // Below 10000 from GetMaxRound the Unload view is shown with the map name put into the
            // UI_313 text; at 10000 or more the Load view lists levels, properties and the next
            // cost.
            if (CurMapRecorder.GetMaxRound() < 10000)
            {
                Load.gameObject.SetActive(false);
                Unload.gameObject.SetActive(true);
                ShengShouPic_Unload.mainTexture = ShengShouData.Pic.texture;
                ShengShou_Name_Unload.text = ShengShouData.Name;
                TipsLabel_Unload.text = string.Format(FrameWorkHelper.TextHelper.GetTureText("UI_313"), CurMapRecorder.Map_Data.Map_Name);
            }
            else
            {
                Unload.gameObject.SetActive(false);
                Load.gameObject.SetActive(true);
                ShengShouPic.mainTexture = ShengShouData.Pic.texture;
                ShengShouName.text = ShengShouData.Name;
                // The level labels show the current strength and the one after it, e.g.
                // CurStrength 4 gives 4 and 5, each followed by the UI_63 text.
                Cur_LV.text = $"{ShengShou_Record.CurStrength}" + FrameWorkHelper.TextHelper.GetTureText("UI_63");
                Next_LV.text = $"{ShengShou_Record.CurStrength + 1}" + FrameWorkHelper.TextHelper.GetTureText("UI_63");
                Pro_1_Name.text = FrameWorkHelper.TextHelper.GetTureText(ShengShouData.Property1.ToString());
                // Properties 1 and 2 share one value pair: the current addition, and the current
                // plus GetNextAddition as the next level's value.
                Pro_1_Cur.text = Pro_2_Cur.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(ShengShou_Record.AdditionCur);
                Pro_1_Next.text = Pro_2_Next.text = FrameWorkHelper.ToolClass.TranslateNumsToSuoXie(ShengShou_Record.AdditionCur + ShengShou_Record.GetNextAddition());
                Pro_2_Name.text = FrameWorkHelper.TextHelper.GetTureText(ShengShouData.Property2.ToString());
                Pro_3_Name.text = FrameWorkHelper.TextHelper.GetTureText(ShengShouData.Property3.ToString());
                Pro_3_Cur.text = ShengShou_Record.special + "%";
                Pro_3_Next.text = ShengShou_Record.GetSpecialAddition_Next() + "%";
                RemandProp.SetThisFrame(ShengShou_Record.GetStrengthRemand(ShengShouData));
            }

           
        }

        private void ClickQiangHua()
        {
            var Remand = ShengShou_Record.GetStrengthRemand(ShengShouData);

            // The cap is checked before props, so at the limit nothing happens and no purchase
            // prompt opens; with too few props CheckPropAndBuy is called and the strength is left
            // unchanged.
            if (!ShengShou_Record.CheckMaxOK(CurMapRecorder.GetMaxRound()))  return;
            if (OverAllData_Controller.GameRecorder.GetPropNums(Remand.PropID) < Remand.Nums)
            {
                PropHelper.CheckPropAndBuy(Remand.PropID);
                return;
            }

            ShengShou_Record.Strength(ShengShouData);
            RefreData();

        }

        private void AutoQiangHuaEvent()
        {
            // A run already going is stopped first, so only one AllQiangHua runs through this
            // handle; StartCoroutine is skipped on an inactive object, where Unity cannot start
            // coroutines.
            if (AllQiangHuaIE != null) 
            { 
                StopCoroutine(AllQiangHuaIE); 
                Leveling = false; 
            }

            if (this.gameObject.activeInHierarchy)
            {
                AllQiangHuaIE = StartCoroutine(AllQiangHua());
            }
        }

        IEnumerator AllQiangHua()
        {
            // Same gates as ClickQiangHua before the loop: cap reached ends at once, too few props
            // opens the buy prompt and ends.
            var Remand = ShengShou_Record.GetStrengthRemand(ShengShouData);
            if (!ShengShou_Record.CheckMaxOK(CurMapRecorder.GetMaxRound()))
            { yield break; }

            if (OverAllData_Controller.GameRecorder.GetPropNums(Remand.PropID) < Remand.Nums)
            {
                PropHelper.CheckPropAndBuy(Remand.PropID);
                Leveling = false;
                yield break;
            }

            // One strength per frame: spend, wait for end of frame, recheck the cap, then re-read
            // the cost so the next pass compares against the next level's PropID and Nums. E.g. 30
            // props at a steady cost of 10 gives three strengths over three frames.
            while (OverAllData_Controller.GameRecorder.GetPropNums(Remand.PropID) >= Remand.Nums)
            {
                Leveling = true;
                ShengShou_Record.Strength(ShengShouData);
                yield return new WaitForEndOfFrame();

                if (!ShengShou_Record.CheckMaxOK(CurMapRecorder.GetMaxRound()))
                {
                    Leveling = false;
                    RefreData();
                    yield break;
                }

                Remand = ShengShou_Record.GetStrengthRemand(ShengShouData);
                RefreData();
            }
            Leveling = false;
        }

        /// <summary>
        /// Both hooks clear Leveling so the buttons come back idle; OnDisable also stops the auto
        /// run, which Unity halts on deactivation anyway.
        /// </summary>
        private void OnEnable() { Leveling = false; }
        private void OnDisable()
        {
            StopAllCoroutines();
            Leveling = false;
        }


    }
}
