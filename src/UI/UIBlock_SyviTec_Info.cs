/*
 * Fills the info block for one of character 1's spirits, looked up by index: portrait, name, type,
 * level, rank and combat power.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 灵的基本信息：立绘、名字、类型、等级、阶数和战力。
    /// </summary>
    public class UIBlock_SyviTec_Info : MonoBehaviour
    {
        [SerializeField]
        private UITexture LiHui;
        [SerializeField]
        private UILabel SyviTec_Name;
        [SerializeField]
        private UILabel ZhiYe;
        [SerializeField]
        private UILabel Lv;
        [SerializeField]
        private UILabel Star;
        [SerializeField]
        private UILabel ZhanLi;

        public void SetThisFrame(int Index)
        {
            Character_SyviTec character_SyviTec = OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(Index);
            LiHui.mainTexture = character_SyviTec.LiHui.texture;
            SyviTec_Name.text = character_SyviTec.GetSetttingData.Name;
            // The type enum's name goes through TextHelper.GetTureText to get the text that is
            // shown.
            ZhiYe.text = TextHelper.GetTureText(character_SyviTec.GetSetttingData.SyviTecType.ToString());
            Lv.text = string.Format("Lv.{0}", character_SyviTec.Cur_Level);
            Star.text = string.Format("{0}阶", character_SyviTec.Star);
            // Combat power is shortened with TranslateNumsToSuoXie, the same shortening used for
            // large numbers in the other panels here.
            ZhanLi.text = ToolClass.TranslateNumsToSuoXie(character_SyviTec.GetZhanLi());
        }
    }
}
