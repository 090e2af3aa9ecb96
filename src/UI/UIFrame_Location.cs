/*
 * Draws one map tile for Location_Index: a battle icon while that tile is fighting, plus either a
 * flag or the DaBenYing sprite depending on the tile's configured level. SetThisFrame reads live
 * ownership from the ZhengDou data. SetAsHide reads only diKuaiConfigData_Dic and shows the
 * neutral look. Clicking either sprite opens UIPanel_ZiYuan for this tile index.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    public class UIFrame_Location : MonoBehaviour
    {
        /// <summary>
        /// Key into both the live tile data and diKuaiConfigData_Dic; each tile sets it in the
        /// inspector.
        /// </summary>
        [SerializeField]
        public int Location_Index;
        [SerializeField]
        private UISprite DaBenYing;
        [SerializeField]
        private UISprite QiZi;
        [SerializeField]
        private GameObject ZhanDouIcon;

        private void Awake()
        {
            // Both handlers are attached in Awake, so clicks work before any SetThisFrame call.
            UIEventListener.Get(DaBenYing.gameObject).onClick = (a) => { ShowInfo(); };
            UIEventListener.Get(QiZi.gameObject).onClick = (a) => { ShowInfo(); };
        }

        private void ShowInfo()
        {
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ZiYuan>().EnterThisPanel(Location_Index);
        }

        public void SetThisFrame()
        {
            ZhenYingZhenDou_Manager zhengDouData = OverAllData_Controller.GameRecorder.GetZhengDouData();
            DiKuaiData_Recorder diKuaiData = zhengDouData.GetDiKuaiData(Location_Index);
            ZhenYing PlayerZhenYing = zhengDouData.PlayZhenYing;

            ZhanDouIcon.SetActive(zhengDouData.IsBattling(Location_Index));

            // Levels below 4 show a flag whose sprite is chosen by owner: Default, the player's
            // side, or any other side. Level 4 and above show DaBenYing instead.
            if (diKuaiData.GetSettingData.Level < 4)
            {
                //初级 中级格子
                QiZi.gameObject.SetActive(true);
                DaBenYing.gameObject.SetActive(false);
                if (diKuaiData.ZhenYingBelong == ZhenYing.Default)
                {
                    QiZi.spriteName = "中立旗";
                }
                else if (diKuaiData.ZhenYingBelong == PlayerZhenYing)
                {
                    QiZi.spriteName = "我方旗";
                }
                else if (diKuaiData.ZhenYingBelong != PlayerZhenYing)
                {
                    QiZi.spriteName = "敌方旗";
                }
            }
            else
            {
                //高级格子
                QiZi.gameObject.SetActive(false);
                DaBenYing.gameObject.SetActive(true);
            }
        }

        public void SetAsHide()
        {
            //显示中立状态
            DiKuaiSettingData settingData = ConfigDataControllerCenter.Instance.diKuaiConfigData_Dic[Location_Index];
            ZhanDouIcon.gameObject.SetActive(false);

            // Here only a level of exactly 4 shows DaBenYing. Every other level gets the flag with
            // the same sprite used for Default-owned tiles, and the battle icon is always hidden.
            if (settingData.Level == 4)
            {
                //高级格子
                DaBenYing.gameObject.SetActive(true);
                QiZi.gameObject.SetActive(false);
            }
            else
            {
                //初级中级格子
                DaBenYing.gameObject.SetActive(false);
                QiZi.gameObject.SetActive(true);
                QiZi.spriteName = "中立旗";
            }
        }
    } 
}
