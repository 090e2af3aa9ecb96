/*
 * Fills one head slot in a saved lineup from a character index. The name and the frame and head
 * sprites come from the config settings, and the level comes from the character data found through
 * Cha_Dic[1] and SyviTec_Dic. Index 0 means an empty slot and only hides the backing frame.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_SyviTecHead_SaveZhenRong : MonoBehaviour
    {
        /// <summary>
        /// 灵的索引
        /// </summary>
        public int Index;

        /// <summary>
        /// 头像背板
        /// </summary>
        [SerializeField]
        private UISprite Back_Frame;

        /// <summary>
        /// 头像
        /// </summary>
        [SerializeField]
        private UISprite Head;

        /// <summary>
        /// 头像等级
        /// </summary>
        [SerializeField]
        private UILabel Lv;

        [SerializeField]
        private UILabel SyviTec_Name;


        /// <summary>
        /// 灵的偏好设置
        /// </summary>
        private SyviTec_SettingData SyviTec_SettingData
        {
            get
            {
                // Queried anew from ConfigDataControllerCenter on every read, so the value follows
                // the current Index.
                return ConfigDataControllerCenter.Instance.GetSyviTecByIndex(Index);
            }
        }

        /// <summary>
        /// 根据SettingData设置这个头像框
        /// </summary>
        /// <param name="TargetIndex">灵索引</param>
        public void SetThisFrame(int TargetIndex)
        {
            Index = TargetIndex;

            //如果编号为0那么隐藏背板
            if (TargetIndex == 0)
            {
                Back_Frame.gameObject.SetActive(false);
                return;
            }
            Back_Frame.gameObject.SetActive(true);

            if (SyviTec_SettingData != null)
            {
                //设置名字
                SyviTec_Name.text = SyviTec_SettingData.Name;

                //查找灵的ID
                int cur_SyviTecID = OverAllData_Controller.Cha_Dic[1].FindSyviTecByIndex(Index);

                //灵的数据
                Character_SyviTec SyviTec_Data = OverAllData_Controller.SyviTec_Dic[cur_SyviTecID];

                // The frame sprite name is built from the SyviTecType enum's integer value, e.g. a
                // value of 2 selects Level_2.
                Back_Frame.spriteName = string.Format("Level_{0}", (int)SyviTec_SettingData.SyviTecType);

                Head.spriteName = SyviTec_SettingData.GetPic_S;

                //设置等级
                Lv.gameObject.SetActive(true);
                Lv.text = string.Format("Lv.{0}", SyviTec_Data.Cur_Level);
            }
            else
            {
                // When no settings exist for the index, only a log line is written, and the name,
                // sprites and level keep their old values.
                Debug.Log("出错！");
            }
        }
    }
}
