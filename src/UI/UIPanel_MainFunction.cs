/*
 * Opens the game's function windows from one menu. Initial binds each button to open its window
 * through UIManager. Refresh toggles one red point per function, based on Tips_Check_Function
 * checks and prop counts. Update sets the ZhongJu button's visibility from game progress every
 * frame. Some windows are gated by CheckLv, which compares GameRecorder.CurYuLingShiLv with a
 * required level and shows a tip instead of opening when the level is lower. Clicks only work
 * after Initial has run, since the handlers are attached there.
 */
using FrameWorkHelper;
using System.Threading.Tasks;
using UI.FrameWork;
using UnityEngine;
using SyviTec.JieSuanSystem;
using SyviTec.KeJinSystem;

namespace SyviTec.UI
{
    public class UIPanel_MainFunction : UIWindows, IRefreInterface
    {

        [SerializeField]
        public UIButton DaZao;
        [SerializeField]
        public UIButton SyviTec;
        [SerializeField]
        public UIButton Map;
        [SerializeField]
        public UIButton ZhenFa;
        [SerializeField]
        public UIButton ChouJiang;
        [SerializeField]
        public UIButton YanJiu;
        [SerializeField]
        public UIButton TuJian;
        [SerializeField]
        public UIButton ShangDian;
        [SerializeField]
        public UIButton Task;
        [SerializeField]
        public GameObject DuiHuan;
        [SerializeField]
        public GameObject JingJi;
        [SerializeField]
        public UIButton YouJian;
        [SerializeField]
        public GameObject DianKa;
        [SerializeField]
        public GameObject ZhenYing;
        [SerializeField]
        public GameObject VIP;
        [SerializeField]
        public GameObject XunBao;
        [SerializeField]
        public GameObject ShiLian;
        [SerializeField]
        public GameObject MingShang;

        [SerializeField]
        public  GameObject ChiBang;

        [SerializeField]
        public  GameObject ZhongJu;
        /// <summary>
        /// Reassigned every frame in Update from GameRecorder, so values written here from outside
        /// do not persist.
        /// </summary>
        public ZhongJuManager zhongJuManager;
        public ShiLian_Manger shiLian_Manger;
        public override void Initial()
        {
            base.Initial();

            // Handlers are assigned with =, which replaces any onClick already on these objects
            // rather than adding to it.
            UIEventListener.Get(DaZao.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_MakeEquip>().EnterThisPanel();
            };

            UIEventListener.Get(SyviTec.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIpanel_SyviTec_TotalyPanel>().EnterThisPanel();
            };

            UIEventListener.Get(Map.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_MapSetting>().EnterThisPanel();
            };

            UIEventListener.Get(ZhenFa.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ZhenFa>().EnterThisPanel();
            };
            // EnterThisPanel on UIPanel_ChouJiang reloads its JiangChi index and refresh state
            // each time it opens.
            UIEventListener.Get(ChouJiang.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ChouJiang>().EnterThisPanel();
            };
            UIEventListener.Get(ShangDian.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Store>().EnterThisPanel();
            };
            UIEventListener.Get(TuJian.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_TuJian>().EnterThisPanel();
            };
            UIEventListener.Get(YanJiu.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanelYanJiu>().EnterThisPanel();
            };

            UIEventListener.Get(Task.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Task>().EnterThisPanel();
            };
            UIEventListener.Get(DuiHuan.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanelDUIHuanMa>().EnterThisPanel();
            };
            UIEventListener.Get(JingJi.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_JingJi_Totally>().EnterThisPanel();
            };
            UIEventListener.Get(YouJian.gameObject).onClick = delegate (GameObject gameObject)
            {

                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_YouJian>().EnterThisPanel();
            };
            // Opens only when CurYuLingShiLv is at least 100. Below that, CheckLv shows the UI_362
            // tip and nothing opens.
            UIEventListener.Get(DianKa.gameObject).onClick = delegate (GameObject gameObject)
            {
                if (CheckLv(100))
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_DianKa_SellBuy>().EnterThisPanel();
                }
            };
            // ZhenYing uses the same level 100 gate as DianKa.
            UIEventListener.Get(ZhenYing.gameObject).onClick = delegate (GameObject gameObject)
            {
                if (CheckLv(100))
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ZhenYing_Main>().EnterThisPanel();
                }
            };
            // Opens with no level check.
            UIEventListener.Get(VIP.gameObject).onClick = delegate (GameObject gameObject)
            {
               

                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIBlockVIPShow>().EnterThisPanel();
            };
            // XunBao requires level 500.
            UIEventListener.Get(XunBao.gameObject).onClick = delegate (GameObject gameObject)
            {
                if (CheckLv(500))
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_XunBao>().EnterThisPanel();
                }
            };
            // ShiLian, MingShang and ChiBang each require level 1000.
            UIEventListener.Get(ShiLian.gameObject).onClick = delegate (GameObject gameObject)
            {
                if (CheckLv(1000))
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShiLian>().EnterThisPanel();
                }
            };
            UIEventListener.Get(MingShang.gameObject).onClick = delegate (GameObject gameObject)
            {
                if (CheckLv(1000))
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_MingShang>().EnterThisPanel();
                }
            };
            UIEventListener.Get(ChiBang.gameObject).onClick = delegate (GameObject gameObject)
            {
                if (CheckLv(1000))
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Wing>().EnterThisPanel();
                }
            };
            // ZhongJu opens without a level check. Update controls whether the button is visible
            // at all.
            UIEventListener.Get(ZhongJu.gameObject).onClick = delegate (GameObject gameObject)
            {

                      MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ZhongJu>().EnterThisPanel();
                
            };



        }

        [SerializeField]
        GameObject DuanZao_RedPoint;
        [SerializeField]
        GameObject SyviTec_RedPoint;
        [SerializeField]
        GameObject Map_RedPoint;
        [SerializeField]
        GameObject ZhenFa_RedPoint;
        [SerializeField]
        GameObject ChouJiang_RedPoint;
        [SerializeField]
        GameObject TuJian_RedPoint;
        [SerializeField]
        GameObject Task_RedPoint;
        [SerializeField]
        GameObject YanJiu_RedPoint;
        [SerializeField]
        GameObject Store_RedPoint;
        [SerializeField]
        GameObject JJ_RedPoint;
        [SerializeField]
        GameObject YJ_RedPoint;
        /// <summary>
        /// Refresh has no timer of its own, so the red points change only when a caller invokes it.
        /// </summary>
        public void Refresh()
        {
            // Each red point is set on every Refresh call and shows only while its check returns
            // true.
            DuanZao_RedPoint.gameObject.SetActive(Tips_Check_Function.DuanZaoPanel());

            // SyviTec lights up if either of its two checks passes.
            SyviTec_RedPoint.gameObject.SetActive(Tips_Check_Function.CheckSyviTecPanel() || Tips_Check_Function.CheckCanShenTong());
            Map_RedPoint.gameObject.SetActive(Tips_Check_Function.AnyMapCanClick());
            ZhenFa_RedPoint.gameObject.SetActive(Tips_Check_Function.Check_ZhenFa());
            // Uses the same rule as UIPanel_ChouJiang's own red point: a prop 10 count of at least
            // 10.
            ChouJiang_RedPoint.gameObject.SetActive(OverAllData_Controller.GameRecorder.GetPropNums(10) >= 10);
            TuJian_RedPoint.gameObject.SetActive(Tips_Check_Function.CheckTuJian());
            Task_RedPoint.gameObject.SetActive(Tips_Check_Function.CheckTask());
            YanJiu_RedPoint.gameObject.SetActive(Tips_Check_Function.CheckYanJiu());
            Store_RedPoint.gameObject.SetActive(Tips_Check_Function.StoreRedpoint());
            YJ_RedPoint.gameObject.SetActive(Tips_Check_Function.YouJianRedPoint());
            // JJ lights up if any of props 89, 90 or 91 passes CheckPropCountEnough.
            JJ_RedPoint.gameObject.SetActive(Tips_Check_Function.CheckPropCountEnough(89) || Tips_Check_Function.CheckPropCountEnough(90) || Tips_Check_Function.CheckPropCountEnough(91));

        }


        private bool CheckLv(int Level)
        {
            // Only a strictly lower level fails. At level 99 with a requirement of 100, the UI_362
            // text formatted with 100 is shown and false is returned; level 100 passes.
            if(OverAllData_Controller.GameRecorder.CurYuLingShiLv < Level)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, string.Format(TextHelper.GetTureText("UI_362"), Level));
                return false;
            }
            return true;

        }

        private void Update()
        {

            zhongJuManager = OverAllData_Controller.GameRecorder.GetZhongJu();
            shiLian_Manger = OverAllData_Controller.GameRecorder.GetShiLianManager();
            // The button is shown while CurZhongJuIndex is at most 5 and Cur_CengShu is at least
            // 200. For example, index 3 with Cur_CengShu 250 shows it, while index 6 hides it
            // whatever Cur_CengShu is.
            ZhongJu.gameObject.SetActive(zhongJuManager.CurZhongJuIndex <= 5 && (shiLian_Manger.Cur_CengShu >= 200));
        }
    }
}
