/*
 * Fills a summary block for one ShenBingRecorder. The icon and name come from the Prop whose ID
 * the recorder's data supplies. A level readout appears only once MaxLv is at least 1, with the
 * UnLoad marker shown instead below that. Two bonus lines pair the Fire_Lian and Water_Lian text
 * keys with Params_2 from the first two effect records.
 */
using UnityEngine;
using SyviTec.CharacterSystem;
using UI.FrameWork;
using SyviTec.BagSystem;
using FrameWorkHelper;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIBlock_ShenBingInfo : MonoBehaviour
    {
        [SerializeField]
        UISprite ShenBing_Icon;
        [SerializeField]
        UILabel ShenBing_Name;
        [SerializeField]
        GameObject UnLoad;
        [SerializeField]
        UILabel LevelShow;
        [SerializeField]
        UILabel Fire_Lian_Pro_Name, Fire_Lian_Pro_Value;
        [SerializeField]
        UILabel Water_Lian_Pro_Name, Water_Lian_Pro_Value;

        public void SetThisBlock(ShenBingRecorder shenBingRecorder)
        {
            Prop ShenBingProp = OverAllData_Controller.GetProp(shenBingRecorder.GetData.GetShenBingRemandPropID());
            ShenBing_Icon.spriteName = ShenBingProp.IconName;
            ShenBing_Name.text = TextHelper.GetTureText("UI_387") + "-" + ShenBingProp.PropName;
            // UnLoad and LevelShow are set opposite: MaxLv 0 shows UnLoad, MaxLv 1 or more shows
            // LevelShow.
            UnLoad.gameObject.SetActive(shenBingRecorder.MaxLv < 1);
            LevelShow.gameObject.SetActive(shenBingRecorder.MaxLv >= 1);
            // The text is written only while LevelShow is active in the hierarchy, which also
            // depends on its parents being active.
            if(LevelShow.gameObject.activeInHierarchy)
            {
                LevelShow.text = string.Format("{0}/{1}",shenBingRecorder.Cur_Lv, shenBingRecorder.MaxLv);
            }
            Fire_Lian_Pro_Name.text = TextHelper.GetTureText(shenBingRecorder.GetData.Fire_Lian.ToString());
            Water_Lian_Pro_Name.text = TextHelper.GetTureText(shenBingRecorder.GetData.Water_Lian.ToString());
            // effectRecoders needs at least two entries: index 0 feeds the Fire line and index 1
            // the Water line, so Params_2 of 15 shows +15%.
            Fire_Lian_Pro_Value.text = string.Format("+{0}%",shenBingRecorder.effectRecoders[0].Params_2);
            Water_Lian_Pro_Value.text = string.Format("+{0}%", shenBingRecorder.effectRecoders[1].Params_2);
        }
    }
}
