/*
 * Shows one formation slot for character 1. SetThisFrame records the slot and spirit indices, then
 * shows either the empty marker or the draggable portrait with its name and level. Awake saves the
 * portrait's starting local position, so SetPositionInmediate can snap it back after a drag.
 */
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    /// <summary>
    /// 布阵界面中一个阵位：Frame_Index 为阵位，SyviTec_Index 为站在此处的灵（0 为空位）。
    /// 立绘可拖到别的阵位换位，点击立绘则下阵。
    /// </summary>
    public class UIFrame_SyviTec_BuZhenFrame : MonoBehaviour
    {
        /// <summary>
        /// 阵位索引
        /// </summary>
        public int Frame_Index;

        /// <summary>
        /// 灵的索引
        /// </summary>
        public int SyviTec_Index;

        /// <summary>
        /// 可拖动的立绘，带 UILiHui_LinkToBuZhenFrame
        /// </summary>
        [SerializeField]
        private UILiHui_LinkToBuZhenFrame LiHui_Link;
        [SerializeField]
        private UITexture LiHui;
        [SerializeField]
        private UILabel SyviTec_Name;
        [SerializeField]
        private UILabel Lv;
        [SerializeField]
        private GameObject Empty;

        /// <summary>
        /// 立绘在阵位中的原位置
        /// </summary>
        private Vector3 LiHui_Position;

        private void Awake()
        {
            // Captured once, before any drag moves the portrait, so it holds the slot's layout
            // position.
            LiHui_Position = LiHui_Link.transform.localPosition;
        }

        public void SetThisFrame(int FrameIndex, int SyviTecIndex)
        {
            Frame_Index = FrameIndex;
            SyviTec_Index = SyviTecIndex;
            // Index 0 means an empty slot and skips the lookup.
            Character_SyviTec character_SyviTec = SyviTecIndex == 0 ? null : OverAllData_Controller.Cha_Dic[1].GetSyviTecByIndex(SyviTecIndex);
            // The empty marker and the portrait are toggled as opposites.
            Empty.SetActive(character_SyviTec == null);
            LiHui_Link.gameObject.SetActive(character_SyviTec != null);
            if (character_SyviTec == null)
            {
                // An empty slot leaves the portrait's texture and labels as they were, since the
                // portrait is hidden.
                return;
            }
            LiHui.mainTexture = character_SyviTec.LiHui.texture;
            SyviTec_Name.text = character_SyviTec.GetSetttingData.Name;
            Lv.text = string.Format("Lv.{0}", character_SyviTec.Cur_Level);
        }

        /// <summary>
        /// 拖动结束后立绘立即回到本阵位
        /// </summary>
        public void SetPositionInmediate()
        {
            LiHui_Link.transform.localPosition = LiHui_Position;
        }
    }
}
