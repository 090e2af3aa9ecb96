/*
 * Drives one save slot in the main list. SetThisFrame stores the slot number, and Refre calls
 * SaveExist to read that slot's SaveInfo.Save into Save_Des before drawing the empty or filled
 * layout. The buttons open the name-entry panel for a new game, or open a confirmation dialog
 * whose callback deletes and redraws, or start a scene load that passes LoadData as the callback.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.IO;
using UI.FrameWork;
using UnityEngine;
using SyviTec.UI;

namespace SyviTec.UI
{
    public class UIFrame_SaveLoad : MonoBehaviour
    {
        /// <summary>
        /// This is true when the list was opened to start a new game, where filled slots offer
        /// delete, and false when opened to load, where filled slots offer load.
        /// </summary>
        private bool New_True___Load_False;
        private int Index;

        [SerializeField] private GameObject Empty;
        [SerializeField] private GameObject HadSave;

        [SerializeField] private UILabel CunDan_Index;

        [SerializeField] private UILabel ZhanLi;
        [SerializeField] private UILabel Time_record;
        [SerializeField] private GameObject NewGameButton;
        [SerializeField] private GameObject LoadGameButton;
        [SerializeField] private GameObject DelectButton;
        private Dictionary<string, string> Save_Des;
        private void Awake()
        {
            UIEventListener.Get(NewGameButton.gameObject).onClick = (g) => { NewGameButtonClick(); };
            UIEventListener.Get(DelectButton.gameObject).onClick = (g) => { DelectButtonClick(); };
            UIEventListener.Get(LoadGameButton.gameObject).onClick = (g) => { LoadGame(); };
        }
        public void SetThisFrame(int index)
        {
            Index = index;
        }
        /// <summary>
        /// SetThisFrame must run first, since Index picks the save directory. Save_Des is valid
        /// only after the SaveExist call here.
        /// </summary>
        public void Refre(bool New_True_Load_False)
        {
            New_True___Load_False = New_True_Load_False;
            if (!SaveExist())
            {
                // An empty slot offers a new game in either mode.
                Empty.gameObject.SetActive(true);
                HadSave.gameObject.SetActive(false);
                NewGameButton.gameObject.SetActive(true);

                LoadGameButton.gameObject.SetActive(false);
                DelectButton.gameObject.SetActive(false);
            }
            else
            {
                Empty.gameObject.SetActive(false);
                HadSave.gameObject.SetActive(true);
                NewGameButton.gameObject.SetActive(false);

                // These Save_Des lookups cannot miss a key, because SaveExist returns true only
                // after ZhanLi and SaveTime are present.
                CunDan_Index.text = string.Format(TextHelper.GetTureText("SaveName"), ToolClass.ConvertNumberToChinese(Index));
                ZhanLi.text = string.Format(TextHelper.GetTureText("ZhanLi"), Save_Des["ZhanLi"]);
                Time_record.text = Save_Des["SaveTime"];
                LoadGameButton.gameObject.SetActive(!New_True___Load_False);
                DelectButton.gameObject.SetActive(New_True___Load_False);
            }
        }
        public bool SaveExist()
        {
            // A slot counts as filled only when both its directory and its SaveInfo.Save file
            // exist.
            if (Directory.Exists(ConfigurationReader.GetMuLuPath(Index)))
            {
                string Save = ConfigurationReader.GetFilePath(Index, "SaveInfo.Save");
                if (!File.Exists(Save))
                {
                    return false;
                }
                Save_Des = new Dictionary<string, string>();

                ConfigurationReader.LoadSystemToStringDic(Save, Save_Des, 10);

                // Assignment replaces a key already present, so a file holding only one of ZhanLi or
                // SaveTime gets placeholder text here.
                if (!Save_Des.ContainsKey("ZhanLi") || !Save_Des.ContainsKey("SaveTime"))
                {
                    Save_Des["ZhanLi"] = "自动修复";
                    Save_Des["SaveTime"] = "自动修复";
                    Save_Des["SaveName"] = "自动修复";
                }
                return true;
            }
            else
                return false;
        }
        private void NewGameButtonClick()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_NewGame_LoadPlayerName>().EnterThisPanel(Index);   
        }
        private void DelectButtonClick()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllAttentionPanel>().EnterThisPanel(null, TextHelper.GetTureText("UI_293"), SureDelect);
        }
        private void SureDelect()
        {
            OverAllData_Controller.DelectSave(Index);
            // Redrawing in the same mode makes the slot show whatever SaveExist finds after
            // DelectSave.
            Refre(New_True___Load_False);
        }
        private void LoadGame()
        {
            // LoadData, which calls OverAllData_Controller.Load for this slot, is handed to the
            // scene controller as the callback and not run here.
            MonoSingleton<ScenesController>.Instance.LoadSceneWithTansitionScene("MainScene", LoadData);
        }
        private void LoadData()
        {
            OverAllData_Controller.Load(Index);
        }
    }
}
