/*
 * Collects a player name for a new game. EnterThisPanel, called by a save slot's new-game button
 * with its slot number, shows the panel and prefills the input. The confirm button loads MainScene
 * through a transition with LoadNewGameData as the callback, which creates the game for that slot
 * with the typed name.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.UI;

namespace SyviTec.UI
{
    public class UIPanel_NewGame_LoadPlayerName : UIWindows
    {
        private int IndexID;
        [SerializeField] private UIInput UIInput;
        [SerializeField] private GameObject SureButton;
        public override void Initial()
        {
            base.Initial();

            UIEventListener.Get(SureButton.gameObject).onClick = (g) => { SureClick(); };
        }

        public void EnterThisPanel(int Index)
        {
            SetVisible(true);
            IndexID = Index;
            // The input's defaultText is used as the lookup key for the prefilled text.
            UIInput.value = TextHelper.GetTureText(UIInput.defaultText);
        }

        private void SureClick()
        {
            MonoSingleton<ScenesController>.Instance.LoadSceneWithTansitionScene("MainScene", LoadNewGameData);
        }
        private void LoadNewGameData()
        {
            OverAllData_Controller.CreatNewGameInitail(IndexID, UIInput.value);
        }
    }
}
