/*
 * Fills one wing-selection cell from a WingRecord. It always sets both textures and the name, then
 * shows either the lock label or the level label depending on JieSuo. Last, it sets the button to
 * highlighted or normal by comparing the record's Index with the chosen ID.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_WingChoose : MonoBehaviour
    {
        [HideInInspector]
        public KeJinSystem.WingRecord CurData;

        [SerializeField]
        UITexture Back_Pic;

        [SerializeField]
        UITexture Wing_Pic;

        [SerializeField]
        NGUIStateButton_NormolSprite NGUIStateButton_NormolSprite;

        [SerializeField]
        UILabel Name_Label;

        [SerializeField]
        UILabel LV_Label;

        [SerializeField]
        UILabel Lock_Label;

        /// <summary>
        /// ChooseID is compared with Data.Index, so passing the panel's current choice highlights
        /// only the matching cell. CurData is kept because UIPanel_Wing's click handler reads
        /// CurData.Index back from the clicked cell.
        /// </summary>
        public void SetThisFrame(KeJinSystem.WingRecord Data,int ChooseID)
        {
            CurData = Data;
            Back_Pic.mainTexture= CurData.GetData.BackTex.texture;
            Wing_Pic.mainTexture= CurData.GetData.MainSprite.texture;
            Name_Label.text = CurData.GetData.Name;
            if (CurData.JieSuo)
            {
                Lock_Label.gameObject.SetActive(false);
                LV_Label.gameObject.SetActive(true);
                LV_Label.text = CurData.Level.NumberToChinese() + TextHelper.GetTureText("UI_118");
            }
            else
            {
                Lock_Label.gameObject.SetActive(true);
                LV_Label.gameObject.SetActive(false);
            }

            SetState(CurData.Index== ChooseID);
        }

        public void SetState(bool State)
        {
            NGUIStateButton_NormolSprite.SetState(State);
        }
    }
}
