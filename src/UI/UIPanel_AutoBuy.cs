/*
 * Runs an automatic buying loop over the MingShang sell list. Start launches Auto, which calls
 * Buy_Auto_Autoing every 0.02 s until it returns false or ing is cleared by Stop, OnDisable or
 * EnterThisPanel. Update shows Start or Stop from ing. Each pass buys every unsold record whose
 * prop ID is in the AutoBuy list. When no such record is left, it pays 1000 of prop 95 to reroll
 * the list instead. EnterThisPanel must run first so that MingShang_Manager is set.
 */
using FrameWorkHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.KeJinSystem;
using SyviTec.PropSystem;
namespace SyviTec.UI
{
    public class UIPanel_AutoBuy : UIWindows
    {
        private MingShang_Manager MingShang_Manager;
        [SerializeField]
        private GameObject Start;
        [SerializeField]
        private GameObject STop;
        /// <summary>
        /// True while Auto is looping; clearing it ends the loop at the next check.
        /// </summary>
        public bool ing=false;

        public override void Initial()
        {
            base.Initial();

            UIEventListener.Get(STop.gameObject).onClick = delegate (GameObject a)
            {
                ing = false;
            };
            UIEventListener.Get(Start.gameObject).onClick = delegate (GameObject a)
            {
                // Each click starts a new coroutine. Update hides Start while ing is true.
                StartCoroutine(Auto());
            };
        }


        private void OnDisable()
        {
            ing = false;
            StopAllCoroutines();
        }
        void Update()
        {
            Start.gameObject.SetActive(!ing);
            STop.gameObject.SetActive(ing);
        }

        public void EnterThisPanel()
        {
            ing = false;
            MingShang_Manager = OverAllData_Controller.GameRecorder.GetMingShangManger();

            SetVisible(true);
        }

        IEnumerator Auto()
        {
            ing = true;
            // Buy_Auto_Autoing is evaluated before ing, so one more buying pass runs after Stop is
            // clicked before the loop sees ing false.
            while (Buy_Auto_Autoing() && ing)
            {
                yield return new WaitForSeconds(0.02f);
            }
            ing = false;
        }


        bool Buy_Auto_Autoing()
        {
            if (MingShang_Manager.GetAutoBuy().Count < 1)
            {
                return false;
            }

            // The loop halts once prop 95 falls under 100000. The same floor is checked again
            // before the reroll and before each purchase.
            if(OverAllData_Controller.GameRecorder.GetPropNums(95)<100000)
            {
                return false;
            }

            List<MingShang_Sell_Record> Shang = MingShang_Manager.GetSellList();
            List<MingShang_Sell_Record> ChooseShang = new List<MingShang_Sell_Record>();
            for (int i = 0; i < Shang.Count; i++)
            {
                if (MingShang_Manager.GetAutoBuy().Contains(Shang[i].GetData.Prop_ID))
                {
                    if (!Shang[i].Sell_Out)
                    {
                        ChooseShang.Add(Shang[i]);
                    }
                }
            }

            // With no unsold matching record, the pass charges a reroll through ChangeProp(95,
            // 1000, false), calls RefreSell and returns true so the next pass tries the new list.
            if (ChooseShang.Count<1)
            {
                if (OverAllData_Controller.GameRecorder.GetPropNums(95) < 100000)
                {
                    return false;
                }

                OverAllData_Controller.GameRecorder.ChangeProp(95, 1000, false);
                MingShang_Manager.RefreSell();
                return true;
            }
            List<PropRecorder> props_get = new List<PropRecorder>();

            for (int i = 0; i < ChooseShang.Count; i++)
            {
                // A record is bought only when the held count is strictly greater than its price;
                // holding exactly 500 skips a record priced 500.
                if (OverAllData_Controller.GameRecorder.GetPropNums(95) > ChooseShang[i].GetData.Prop_Price)
                {
                    if (OverAllData_Controller.GameRecorder.GetPropNums(95) < 100000)
                    {
                        return false;
                    }
                    ChooseShang[i].Buy();

                    props_get.Add(new PropRecorder(ChooseShang[i].GetData.Prop_ID, ChooseShang[i].GetData.Prop_Nums));
                }
            }


            // After buying, the manager may replace the sell list. The bought props are shown, and
            // true keeps the loop running.
            if (MingShang_Manager.CheckSellRefre())
            {
                MingShang_Manager.RefreSell();
            }
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(props_get);

            return true;
        }
    }
}
