/*
 * Shows the stats of one Character_SyviTec in every UIFrame_PropertyShow_Humand under PropertGrid.
 * Initial gathers the frames once. EnterThisPanel picks the character and fills the frames.
 * RefreshThisPanel and the IRefreInterface Refresh both refill them from the same Cur_SyviTec, but
 * Refresh does nothing until EnterThisPanel has set a character.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_SyviTec_Property : UIWindows, IRefreInterface
    {
        private CharacterSystem.Character_SyviTec Cur_SyviTec;

        /// <summary>
        /// Each frame receives the whole character, so which stat a frame shows is decided by the
        /// frame itself.
        /// </summary>
        private List<UIFrame_PropertyShow_Humand> uIFrame_PropertyShow_HumandsList;

        [SerializeField]
        private UIGrid PropertGrid;

        public override void Initial()
        {
            base.Initial();
            this.uIFrame_PropertyShow_HumandsList = new List<UIFrame_PropertyShow_Humand>();
            ToolClass.AddChildToList<UIFrame_PropertyShow_Humand>(this.uIFrame_PropertyShow_HumandsList, this.PropertGrid.transform);
        }

        public void EnterThisPanel(int Index_YL)
        {
            // Index_YL is mapped to a character key through character 1's lookup, and that key
            // then indexes SyviTec_Dic.
            int character = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index_YL);
            this.Cur_SyviTec = OverAllData_Controller.SyviTec_Dic[character];
            LoadProperty(true);
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            LoadProperty(false);
        }

        /// <summary>
        /// BarToZero is not read here; every frame is refreshed from Cur_SyviTec either way.
        /// </summary>
        private void LoadProperty(bool BarToZero)
        {
            // Every frame gets the same Cur_SyviTec, so the frames must be collected in Initial
            // before this runs.
            for (int i = 0; i < this.uIFrame_PropertyShow_HumandsList.Count; i++)
            {
                this.uIFrame_PropertyShow_HumandsList[i].SetThisFrame(Cur_SyviTec);
            }
        }

        public void Refresh()
        {
            if (Cur_SyviTec != null)
            {
                LoadProperty(true);
            }
        }
    }

}
