/*
 * Drives one backup save slot, numbered from 11 by UIPanelSaveLoad, with a single load button.
 * Refre calls SaveExist to fill Save_Des, then draws the empty or filled layout. Loading passes
 * LoadData, which loads this slot, as the scene controller's callback.
 */
using FrameWorkHelper;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SyviTec.UI;

namespace SyviTec.UI
{
    public class UIFrame_Save_BeiYong : MonoBehaviour
    {
        private bool New_True___Load_False;
        private int Index;

        [SerializeField] private GameObject Empty;
        [SerializeField] private GameObject HadSave;

        [SerializeField] private UILabel CunDan_Index;

        [SerializeField] private UILabel ZhanLi;
        [SerializeField] private UILabel Time_record;
        [SerializeField] private GameObject LoadGameButton;
        private Dictionary<string, string> Save_Des;
        private void Awake()
        {
            UIEventListener.Get(LoadGameButton.gameObject).onClick = (g) => { LoadGame(); };
        }
        public void SetThisFrame(int index)
        {
            Index = index;
        }
        public void Refre(bool New_True_Load_False)
        {
            New_True___Load_False = New_True_Load_False;
            if (!SaveExist())
            {
                Empty.gameObject.SetActive(true);
                HadSave.gameObject.SetActive(false);
                LoadGameButton.gameObject.SetActive(false);
            }
            else
            {
                Empty.gameObject.SetActive(false);
                HadSave.gameObject.SetActive(true);
                // Backup indexes start at 11, so subtracting 10 labels slot 11 as the first
                // backup.
                CunDan_Index.text = string.Format(TextHelper.GetTureText("UI_301"), ToolClass.ConvertNumberToChinese(Index- 10));
                ZhanLi.text = string.Format(TextHelper.GetTureText("ZhanLi"), Save_Des["ZhanLi"]);
                Time_record.text = Save_Des["SaveTime"];
                // In new-game mode a filled backup slot shows no button at all.
                LoadGameButton.gameObject.SetActive(!New_True___Load_False);
            }
        }
        public bool SaveExist()
        {
            if (Directory.Exists(ConfigurationReader.GetMuLuPath(Index)))
            {
                Save_Des = new Dictionary<string, string>();

                ConfigurationReader.LoadSystemToStringDic(ConfigurationReader.GetFilePath(Index, "SaveInfo.Save"), Save_Des, 10);

                // A slot whose info lacks ZhanLi or SaveTime is reported as empty, unlike
                // UIFrame_SaveLoad, which fills in placeholder text.
                if (!Save_Des.ContainsKey("ZhanLi") || !Save_Des.ContainsKey("SaveTime"))
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
        private void SureDelect()
        {
            OverAllData_Controller.DelectSave(Index);
            Refre(New_True___Load_False);
        }
        private void LoadGame()
        {
            MonoSingleton<ScenesController>.Instance.LoadSceneWithTansitionScene("MainScene", LoadData);
        }
        private void LoadData()
        {
            OverAllData_Controller.Load(Index);
        }
    }
}
