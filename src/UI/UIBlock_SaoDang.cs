/*
 * Shows the SaoDang state of one map and lets the player collect what it has gathered.
 * EnterThisPanel stores the map index and its MapRecorder, then Refresh fills the team frames from
 * SaoDangZhenRong, the prop frames from SaoDangGetProp and the progress label. Every click handler
 * reads the same Cur_MapRecorder and calls Refresh after changing it. EnterThisPanel must run
 * before Refresh or any click, since until then this class has not set Cur_MapRecorder. The
 * auto-collect checkbox writes a global player setting, not anything on the map.
 */
using FrameWorkHelper;
using OverAllData_Controller;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;
namespace SyviTec.UI
{
    public class UIBlock_SaoDang : UIWindows, IRefreInterface
    {
        /// <summary>
        /// Index of the shown map; the team-frame lambdas read it at click time, so they open the
        /// setting panel for the map last entered.
        /// </summary>
        public int CurMapIndex;
        /// <summary>
        /// Record of that map, fetched in EnterThisPanel; Refresh, the click handlers and Update
        /// all read it.
        /// </summary>
        public MapRecorder Cur_MapRecorder;

        /// <summary>
        /// Team frames gathered under SaoDangFrame_MTF in Initial; their count is fixed, so Refresh
        /// pads the team list to it and ignores IDs past it.
        /// </summary>
        List<UIFrame_SyviTec_SaoDang> uIFrame_SyviTec_SaoDangsList;
        [SerializeField]
        Transform SaoDangFrame_MTF;

        /// <summary>
        /// Prop frames gathered under ObjectFrame_MTF; props past their count are not shown.
        /// </summary>
        List<Object_Frame_Choose> object_Frame_ChoosesList;
        [SerializeField]
        Transform ObjectFrame_MTF;

        [SerializeField]
        UIButton AllGetButton;
        [SerializeField]
        UILabel SaoDangJinDu;
        [SerializeField]
        UILabel SaoDangUnOpen;
        [SerializeField]
        UI_CheckBox AutoGetSaoDang;

        [SerializeField]
        public GameObject RedPoint;
        public override void Initial()
        {
            uIFrame_SyviTec_SaoDangsList = new List<UIFrame_SyviTec_SaoDang>();
            uIFrame_SyviTec_SaoDangsList.AddChildToList(SaoDangFrame_MTF);

            foreach (var item in uIFrame_SyviTec_SaoDangsList)
            {
                // Both the add icon and the head of every team frame open the same setting flow;
                // no per-frame index is passed.
                UIEventListener.Get(item.Add_Icon).onClick =
                    UIEventListener.Get(item.UIFrame_SyviTecHead.gameObject).onClick =
                    (a) => { EnterSettingSaoDang(CurMapIndex); };
            }
            object_Frame_ChoosesList = new List<Object_Frame_Choose>();
            object_Frame_ChoosesList.AddChildToList(ObjectFrame_MTF);
            foreach (var item in object_Frame_ChoosesList)
            {
                UIEventListener.Get(item.gameObject).onClick = ClickGetObject;
            }
            UIEventListener.Get(AllGetButton.gameObject).onClick = (a) => { AllGet(); };
            // Flips the global setting and mirrors it on the checkbox; EnterThisPanel resyncs the
            // checkbox each time the panel opens.
            UIEventListener.Get(AutoGetSaoDang.gameObject).onClick = (a) =>
            {
                OverAllData_Controller.PlayerSetting_OnGame.AutoGetSaoDangProp = !OverAllData_Controller.PlayerSetting_OnGame.AutoGetSaoDangProp;
                AutoGetSaoDang.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoGetSaoDangProp);
            };
        }

        void EnterSettingSaoDang(int curMapIndex)
        {
            // A map whose SaoDang is not open gets a tip instead of the setting panel.
            if (!Cur_MapRecorder.SaoDangOpen)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>()
                    .EnterThisPanel(null, "Tips_17");
                return;
            }
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanelSaoDangSetting>().EnterThisPanel(
                CurMapIndex);
        }

        public void EnterThisPanel(int MapIndex)
        {
            CurMapIndex = MapIndex;
            // The field keeps what this call returned until the next entry.
            Cur_MapRecorder = OverAllData_Controller.GetMapRecorder(CurMapIndex);
            SetVisible(true);
            Refresh();
            AutoGetSaoDang.SetState(OverAllData_Controller.PlayerSetting_OnGame.AutoGetSaoDangProp);
        }

        public void Refresh()
        {
            List<int> IDS = Cur_MapRecorder.SaoDangZhenRong;

            for (int i = 0; i < uIFrame_SyviTec_SaoDangsList.Count; i++)
            {
                // Team slots past the end of SaoDangZhenRong get ID 0; with three IDs and five
                // frames, frames 3 and 4 are set to 0.
                if (i < IDS.Count)
                {
                    uIFrame_SyviTec_SaoDangsList[i].SetThisFrame(IDS[i]);
                }
                else
                {
                    uIFrame_SyviTec_SaoDangsList[i].SetThisFrame(0);
                }
            }
            for (int i = 0; i < object_Frame_ChoosesList.Count; i++)
            {
                // The same padding for props: frames with no matching prop are set empty.
                if (i < Cur_MapRecorder.SaoDangGetProp.Count)
                {
                    object_Frame_ChoosesList[i].SetThisFrame(
                        Cur_MapRecorder.SaoDangGetProp[i]);
                }
                else
                {
                    object_Frame_ChoosesList[i].SetAsEmpty();
                }
            }
            RefreSaoDdangJinDu();
        }

        private void RefreSaoDdangJinDu()
        {
            // CanAddTimer picks which label shows: the percentage when true, SaoDangUnOpen
            // otherwise.
            bool Opening = Cur_MapRecorder.CanAddTimer();
            SaoDangJinDu.gameObject.SetActive(Opening);
            SaoDangUnOpen.gameObject.SetActive(!Opening);
            if (Opening)
            {
                // The int cast truncates: a GetSaoDangJinDu of 0.456 gives 45 and shows "45%".
                SaoDangJinDu.text = string.Format("{0}%",
                    (int)(Cur_MapRecorder.GetSaoDangJinDu() * 100));
            }
        }

        void ClickGetObject(GameObject gameObject)
        {
            PropRecorder prop = gameObject.GetComponent<Object_Frame_Choose>().CurProp;
            // A prop ID of 0 makes the click do nothing: no sound, no collect.
            if (prop.PropID != 0)
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("点击");
                // Collects the single prop on the recorder first, then shows it and redraws so the
                // frames match the recorder.
                Cur_MapRecorder.GetSaoDangProp(prop.PropID);
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(prop, 0);
                Refresh();
            }
        }

        void AllGet()
        {
            // An empty list gets a tip and nothing else.
            if (Cur_MapRecorder.SaoDangGetProp.Count < 1)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>()
                    .EnterThisPanel(null, "Tips_15");
                return;
            }
            // The panel is opened with the list before GetAllProp is called, so it gets the props
            // as they stood at the click.
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(
                Cur_MapRecorder.SaoDangGetProp, 0);
            Cur_MapRecorder.GetAllProp();
            Refresh();
        }

        /// <summary>
        /// Runs every frame, keeping the red point in step with the recorder without a refresh
        /// call; it does nothing while RedPoint is unassigned.
        /// </summary>
        private void Update()
        {
            if(RedPoint!=null)
            {
                RedPoint.SetActive(Tips_Check_Function.CheckMapSaoDangProp(Cur_MapRecorder));
            }
        }
    }
}
