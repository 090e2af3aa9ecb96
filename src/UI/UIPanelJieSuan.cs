/*
 * Shows the end-of-run settlement screen: one row per settlement category with its description,
 * value and final points, plus a grand total. When the user confirms, the total is banked in the
 * player data, the current save is deleted and another scene is loaded. Initial must run before
 * EnterThisPanel, because RefreData fills the child rows collected there and pairs the i-th row
 * with the i-th enum value. The confirm coroutine waits on the shared Saving flag before it writes
 * anything.
 */
using System.Collections;
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.JieSuanSystem;

namespace SyviTec.UI
{
    public class UIFrame_JieSuan : MonoBehaviour
    {
        [SerializeField]
        UILabel Jifen_Name, JiFen;
        public void SetThisFrame(JieSuanTypeEnum jieSuanTypeEnum)
        {
            Jifen_Name.text = JieSuanHelper.GetDes(jieSuanTypeEnum) + "×" + ToolClass.TranslateNumsToSuoXie(JieSuanHelper.GetValue(jieSuanTypeEnum));
            JiFen.text = ToolClass.TranslateNumsToSuoXie(JieSuanHelper.GetFinalCount(jieSuanTypeEnum)) + "分";
        }

    }
    public class UIPanel_JieSuan : UIWindows
    {
        List<UIFrame_JieSuan> uIFrame_JieSuansList;
        [SerializeField]
        Transform Grid;
        [SerializeField]
        UILabel HeJi;
        long Point;
        [SerializeField]
        GameObject JieSuanButton;
        [SerializeField]
        GameInitailController GameInitailController;
        public override void Initial()
        {
            base.Initial();
            uIFrame_JieSuansList = new List<UIFrame_JieSuan>();
            ToolClass.AddChildToList(uIFrame_JieSuansList, Grid.transform);
            // The click only opens a confirmation dialog; Point is written only after the user
            // confirms through SureClick.
            UIEventListener.Get(JieSuanButton.gameObject).onClick = a => SureClickEvent();
        }
        public void EnterThisPanel()
        {
            this.SetVisible(true);

            RefreData();
        }
        void RefreData()
        {
            var enumsList = ToolClass.GetEnumList<JieSuanTypeEnum>();
            // Point is reset before summing so that reopening the panel does not add the previous
            // total again; for example, final counts of 120 and 30 give a Point of 150.
            Point = 0;
            for (int i = 0; i < enumsList.Count; i++)
            {
                // Row i takes enum value i, so Grid needs at least as many child frames as
                // JieSuanTypeEnum has values, or the indexing throws.
                uIFrame_JieSuansList[i].SetThisFrame(enumsList[i]);
                Point += (long)JieSuanHelper.GetFinalCount(enumsList[i]);
            }
            HeJi.text = string.Format("{0}:{1}", TextHelper.GetTureText("UI_243"), Point);
        }
        void SureClickEvent()
        {
            string mes = string.Format(TextHelper.GetTureText("Tips_37"), Point);
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllAttentionPanel>().EnterThisPanel(null, mes, SureClick);
        }
        void SureClick()
        {
            StartCoroutine(SellSave());
        }
        IEnumerator SellSave()
        {
            // Polls every 0.02 s until no other save is in progress, then sets the flag itself so
            // that other code checking Saving sees a save under way.
            while (GameInitailController.Saving)
            {
                yield return new WaitForSeconds(0.02f);
            }
            GameInitailController.Saving = true;
            GameInitailController.StopSave = true;
            // The total is added before PlayerSetting is written, so the file holds the new sum;
            // the save slot at SaveIndex is then deleted and the battle is marked over before the
            // scene switch.
            OverAllData_Controller.PlayerSetting_OnGame.TongGuanDianShu += Point;
            PlayerSetting.SaveToFile();
            OverAllData_Controller.DelectSave(OverAllData_Controller.SaveIndex);
            MonoSingleton<BattleManagerCenter>.Instance.Battle_ing = false;
            MonoSingleton<ScenesController>.Instance.LoadSceneWithTansitionScene("ZhuJieMian");
        }
    }
}
