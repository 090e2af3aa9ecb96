/*
 * Fills a portrait frame from a character, copying its LiHui sprite's texture into the UITexture
 * and its setting name into the label, with an empty string when the name is null.
 */
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.KeJinSystem
{
    public class UIFrame_ShiLian_LiHui : MonoBehaviour
    {
        [SerializeField]
        private UITexture LiHui;
        [SerializeField]
        private UILabel Name;

        public void SetThisFrame(Character_SyviTec character_SyviTec)
        {
            LiHui.mainTexture = character_SyviTec.LiHui.texture;
            Name.text = character_SyviTec.GetSetttingData.Name ?? "";
        }
    }
}
