/*
 * Fills one character card from a PlayerZhengDouRecord. The card shows the name, current over max
 * HP, an HP fill bar and a head picture from the first lineup index. Its frame sprite depends on
 * whether the record's side matches the player's side.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    public class UIFrame_Cha_Info : MonoBehaviour
    {
        public UITexture Head;
        public UILabel Cha_Name;
        public UIFrame_Sprite_Fill UIFrame_Sprite_Fill;
        public UILabel HP;
        public UISprite Cha_Sprite_Frame;

        public void SetThisFrame(PlayerZhengDouRecord playerZhengDouRecord)
        {
            gameObject.SetActive(true);
            Cha_Sprite_Frame.spriteName = playerZhengDouRecord.CurZhengYing == OverAllData_Controller.GameRecorder.GetZhengDouData().PlayZhenYing ? "标题按钮2" : "标题按钮4";
            Cha_Name.text = playerZhengDouRecord.NPC.StringName;
            HP.text = $"{playerZhengDouRecord.GetCurHP()}/{playerZhengDouRecord.Max_HP}";
            // Multiplying by 1.0f makes the division floating point, so 50 of 200 HP fills 0.25
            // rather than 0.
            UIFrame_Sprite_Fill.SetFillAmount(playerZhengDouRecord.GetCurHP() * 1.0f / playerZhengDouRecord.Max_HP);
            var Index = playerZhengDouRecord.NPC.ZhenRongManager.GetFirstChaIndex();
            Head.mainTexture = ConfigDataControllerCenter.Instance.GetSyviTecByIndex(Index).Pic_Head_S.texture;
        }
    } 
}
