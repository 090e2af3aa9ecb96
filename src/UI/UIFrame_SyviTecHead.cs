/*
 * Hero portrait cell. Given a hero index, it looks up the settings and draws either the unowned
 * state (greyed picture, base frame, no level) or the owned state. The owned state shows a frame
 * by hero type, the level from the owned instance, and a deployed marker when that hero is in the
 * lineup. Each bind clears the selection highlight, and the red point is rechecked every frame
 * against the current Index.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
namespace SyviTec.UI
{
    public class UIFrame_SyviTecHead : MonoBehaviour
    {
        public int Index;

        [SerializeField]
        UISprite Back_Frame;
        [SerializeField]
        UISprite Head;


        [SerializeField]
        UILabel Lv;
        [SerializeField]
        UILabel SyviTec_Name;

        [SerializeField]
        GameObject UnGet;

        [SerializeField]
        UIButton Back_Button;

        [SerializeField]
        GameObject Right_Pic;


        [SerializeField]
        GameObject ChuZhen;

        [SerializeField]
        GameObject RedPoint;

        /// <summary>
        /// Recomputed on each access from Index, so it always follows whatever Index currently
        /// holds.
        /// </summary>
        SyviTec_SettingData SyviTec_SettingData => ConfigDataControllerCenter.Instance.GetSyviTecByIndex(Index);

        public void SetThisFrame(int TargetIndex)
        {
            this.gameObject.SetActive(true);
            Index = TargetIndex;
            // A missing settings entry only logs a message; the cell stays active with its
            // previous contents.
            if (SyviTec_SettingData != null)
            {

                SyviTec_Name.text = SyviTec_SettingData.Name;

                Exist = OverAllData_Controller.Cha_Dic[1].ContainSyviTec(Index);

                if (Exist == false)
                {
                    Lv.gameObject.SetActive(false);
                    UnGet.gameObject.SetActive(true);
                    Head.spriteName = SyviTec_SettingData.GetPic_S_BW;
                    // Unowned heroes use the level 1 frame whatever their type.
                    Back_Frame.spriteName = $"Level_1";
                    if (ChuZhen != null)
                    {
                        ChuZhen.gameObject.SetActive(false);
                    }

                }
                else
                {
                    // The owned-hero index maps to a key in SyviTec_Dic, which is a different key
                    // space from Index.
                    int q = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index);
                    Character_SyviTec character_SyviTec = OverAllData_Controller.SyviTec_Dic[q];
                    // The frame sprite name comes from the hero type's integer value, e.g. a type
                    // value of 3 gives Level_3.
                    Back_Frame.spriteName = $"Level_{(int)(SyviTec_SettingData.SyviTecType)}";
                    Head.spriteName = SyviTec_SettingData.GetPic_S;
                    Lv.gameObject.SetActive(true);
                    Lv.text = $"Lv.{character_SyviTec.Cur_Level}";
                    UnGet.gameObject.SetActive(false);
                    if (ChuZhen != null)
                    {
                        ChuZhen.gameObject.SetActive(OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ContainSyviTec(TargetIndex));
                    }
                }
            }
            else
            {
                Debug.Log("出错！");
            }
            SetChoose(false);
        }

        /// <summary>
        /// Selected cells show the right-side marker and a white default button colour; unselected
        /// ones use a clear colour.
        /// </summary>
        public void SetChoose(bool State)
        {
            Right_Pic.gameObject.SetActive(State);

            if (State == true)
            {
                Back_Button.defaultColor = Color.white;
            }
            else
            {
                Back_Button.defaultColor = Color.clear;
            }
        }

        bool Exist;

        void Update()
        {
            if (RedPoint != null)
            {
                RedPoint.gameObject.SetActive(Tips_Check_Function.Check_SyviTecHead(Index));
            }
        }
    }
}
