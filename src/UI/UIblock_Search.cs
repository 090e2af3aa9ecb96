/*
 * Shows one map's name, clear count and effects, and lets the player set it as the ZhenRong's map.
 * ReFresh reads the map config from MapDic and the player's progress from its MapRecorder.
 * EnterSearch writes the map into the ZhenRong of Cha_Dic[1] and calls ReFresh so the button and
 * markers switch.
 */
using FrameWorkHelper;
using OverAllData_Controller;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
namespace SyviTec.UI
{
    public class UIblock_Search : UIWindows
    {
        [SerializeField]
        UILabel Map_Name;
        [SerializeField]
        UILabel TongGuanCount;

        List<UIFrame_GuanKaEffect> uIFrame_GuanKaEffectsList;
        [SerializeField]
        UIGrid GuanKaEffect_Grid;

        [SerializeField]
        UIButton Search_Button;
        [SerializeField]
        GameObject lOCK;
        [SerializeField]
        GameObject Searching;

        int Cur_MapIndex;
        public override void Initial()
        {
            base.Initial();
            uIFrame_GuanKaEffectsList = new List<UIFrame_GuanKaEffect>();
            uIFrame_GuanKaEffectsList.AddChildToList(GuanKaEffect_Grid.transform);
            UIEventListener.Get(Search_Button.gameObject).onClick = (a) => { EnterSearch(); };
        }

        void EnterSearch()
        {
            // After SetMap this map equals ZhenRong.MapIndex, so the ReFresh below hides the
            // button and shows Searching.
            OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.SetMap(Cur_MapIndex);
            ReFresh();
        }

        public void EnterThisPanel(int mapIndex)
        {
            Cur_MapIndex = mapIndex;
            SetVisible(true);
            ReFresh();
        }

        private void ReFresh()
        {
            Map_Name.text = ConfigDataControllerCenter.Instance.MapDic[Cur_MapIndex].Map_Name.GetTureText();
            // Shows CurRound minus one; a CurRound of 5 shows 4.
            TongGuanCount.text = string.Format("{0}", (OverAllData_Controller.GetMapRecorder(Cur_MapIndex).CurRound - 1));
            // The button shows only when the map is open and is not already the ZhenRong's map;
            // lOCK and Searching each use one half of that test.
            Search_Button.gameObject.SetActive(OverAllData_Controller.GetMapRecorder(Cur_MapIndex).Open &&
                !(Cur_MapIndex == OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.MapIndex));
            lOCK.gameObject.SetActive(!OverAllData_Controller.GetMapRecorder(Cur_MapIndex).Open);
            Searching.gameObject.SetActive(Cur_MapIndex == OverAllData_Controller.Cha_Dic[1].ZhenRongManager.ZhenRong.MapIndex);
            List<MapEffectRecorder> EffectRecorders =
                ConfigDataControllerCenter.Instance.MapDic[Cur_MapIndex].mapEffectRecorders;
            // One effect frame per MapEffectRecorder in the map's config, each given the map index
            // along with its record.
            uIFrame_GuanKaEffectsList.LoadGrid_ToList_Count_GO(EffectRecorders.Count, "GuanKa_EffectFrame",
                GuanKaEffect_Grid, null, 0, -150, null, false);
            for (int i = 0; i < uIFrame_GuanKaEffectsList.Count; i++)
            {
                if (i < EffectRecorders.Count)
                {
                    uIFrame_GuanKaEffectsList[i].SetThisFrame(
                        Cur_MapIndex, EffectRecorders[i]);
                }
                else
                {
                    // Frames past the effect count are hidden; with two effects and four frames,
                    // frames 2 and 3 are turned off.
                    uIFrame_GuanKaEffectsList[i].gameObject.SetActive(false);
                }
            }

        }

    }
}
