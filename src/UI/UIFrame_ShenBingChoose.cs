/*
 * Draws one selectable ShenBing slot. SetThisFrame stores the recorder in Cur_ShenBing for callers
 * to read back and hides the frame for null or ID 0. Otherwise it chooses a locked look (MaxLv 0:
 * Level_1 frame, _BW icon, lock shown) or an unlocked look (Level_6 frame, plain icon, Lv label).
 * SetState toggles the highlight through the button's default color.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
using FrameWorkHelper;
using SyviTec.UI;

namespace SyviTec.UI
{
    public class UIFrame_ShenBingChoose : MonoBehaviour
    {
        [SerializeField]
        public UISprite Back_Frame_Sprite;
        [SerializeField]
        UIButton HighLight;
        [SerializeField]
        UISprite IconSprite;
        [SerializeField]
        GameObject Lock;
        [SerializeField]
        UILabel Level;
        [HideInInspector]
        public ShenBingRecorder Cur_ShenBing;

        public void SetThisFrame(ShenBingRecorder shenBingRecorder)
        {
            Cur_ShenBing = shenBingRecorder;
            // Cur_ShenBing is assigned before this check, so an empty slot still leaves it holding
            // the passed value, null included.
            if (Cur_ShenBing == null || Cur_ShenBing.ID == 0)
            {
                Back_Frame_Sprite.gameObject.SetActive(false);
                return;
            }
            Back_Frame_Sprite.gameObject.SetActive(true);
            if (Cur_ShenBing.MaxLv == 0)
            {
                Back_Frame_Sprite.spriteName = "Level_1";
                // Icon names are built from Icon_DES_NameID: ID 7 gives Icon_7_BW here and Icon_7
                // in the unlocked branch.
                IconSprite.spriteName = string.Format("Icon_{0}_BW", Cur_ShenBing.GetData.Icon_DES_NameID);
                Lock.gameObject.SetActive(true);
                Level.gameObject.SetActive(false);
            }
            else
            {
                Back_Frame_Sprite.spriteName = "Level_6";
                IconSprite.spriteName = string.Format("Icon_{0}", Cur_ShenBing.GetData.Icon_DES_NameID);
                Lock.gameObject.SetActive(false);
                Level.gameObject.SetActive(true);
                Level.text = string.Format("Lv{0}", Cur_ShenBing.Cur_Lv);
            }
            // Each filled slot starts unhighlighted, so a caller must call SetState(true)
            // afterward to mark a selection.
            SetState(false);
        }
        public void SetState(bool State)
        {
            // Clear hides the highlight rather than disabling the button.
            HighLight.defaultColor = (State) ? Color.white : Color.clear;
        }
    }
}
