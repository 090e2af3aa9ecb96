/*
 * Panel listing saved lineups. Each child frame under MTF is collected once in Initial. On every
 * refresh, each frame is bound to the saved-lineup entry at the same position for character 1.
 * Update refreshes every frame so the slots follow data changes. Opening the panel also resets the
 * scroll bar to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.CharacterSystem;
using UI.FrameWork;
using FrameWorkHelper;

namespace SyviTec.UI
{
    public class UIBlock_MangerZhenRong : UIWindows
    {
        List<UIFrame_SaveZhenRong> uIFrame_SaveZhenRongsList;

        [SerializeField]
        Transform MTF;

        [SerializeField]
        UIScrollBar UIScrollBar;

        public override void Initial()
        {
            base.Initial();
            uIFrame_SaveZhenRongsList = new List<UIFrame_SaveZhenRong>();
            ToolClass.AddChildToList(uIFrame_SaveZhenRongsList, MTF);
        }

        public void EnterThisPanel()
        {
            this.SetVisible(true);
            Refre(true);
        }

        private void Update()
        {
            RefreshThisPanel();
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            Refre();
        }

        void Refre(bool BarToZero = false)
        {
            var Data = OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.GetSaveZhenRong();
            // Frame i reads Data[i], so Data must hold at least as many entries as there are child
            // frames.
            for (int i = 0; i < uIFrame_SaveZhenRongsList.Count; i++)
            {
                uIFrame_SaveZhenRongsList[i].SetThisFrame(Data[i]);
            }
            if (BarToZero)
            {
                UIScrollBar.value = 0;
            }
        }
    }
}
