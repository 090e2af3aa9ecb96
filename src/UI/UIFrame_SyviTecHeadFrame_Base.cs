/*
 * Fills a head frame from the config entry at an index: it activates itself and stores the index.
 * It sets the name label, a back frame sprite built from the entry's SyviTecType, and the head
 * sprite from GetPic_S. A missing entry only logs a message.
 */
using UnityEngine;
using UI.FrameWork;
namespace SyviTec.UI
{
    public class UIFrame_SyviTecHeadFrame_Base : MonoBehaviour
    {
        public int Index;
        SyviTec.CharacterSystem.SyviTec_SettingData SyviTec_SettingData
        {
            get
            {
                return ConfigDataControllerCenter.Instance.GetSyviTecByIndex(Index);
            }
        }
        [SerializeField]
        UISprite Back_Frame;
        [SerializeField]
        UISprite Head;
        [SerializeField]
        UILabel SyviTec_Name;
        public void SetThisFrame(int TargetIndex)
        {
            gameObject.SetActive(true);
            this.Index = TargetIndex;
            if (SyviTec_SettingData != null)
            {
                SyviTec_Name.text = SyviTec_SettingData.Name;
                // Example: a SyviTecType whose integer value is 3 gives the sprite name "Level_3".
                this.Back_Frame.spriteName = string.Format("Level_{0}", (int)SyviTec_SettingData.SyviTecType);
                Head.spriteName = SyviTec_SettingData.GetPic_S;
            }
            else
            {
                Debug.Log("出错！");
            }

        }
    }
}
