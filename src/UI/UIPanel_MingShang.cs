/*
 * Drives the main MingShang screen, which has three parts: the sell list, the ShouGou list and a
 * batch-buy setup. Initial gathers child frames and wires the buttons. Update redraws every part
 * from MingShang_Manager each frame and binds the R key to a paid sell refresh. SetBuy opens the
 * buy panel for one sell record, and the buy, lock, recycle and refresh actions change manager
 * state before RefreshThisPanel runs. The batch-buy setup edits the manager's AutoBuy ID list, and
 * AutoBuy buys from that list in one pass. EnterThisPanel must run before Update so that
 * MingShang_Manager is set.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.KeJinSystem;
using SyviTec.PropSystem;

namespace SyviTec.UI
{
    public class UIPanel_MingShang : UIWindows
    {
        private MingShang_Manager MingShang_Manager;
        /// <summary>
        /// The sell record shown in the buy panel. SetBuy sets it, and it stays after the panel
        /// closes, so the buy and lock buttons read whichever record was chosen last.
        /// </summary>
        private MingShang_Sell_Record CurSellRecord;

        [Header("出售")]
        private List<UIFrame_MingShangSell> uIFrame_MingShangSellsList;

        [SerializeField]
        private Transform MTF_Sell;
        [SerializeField]
        private GameObject RefreshSell_BT;
        [SerializeField]
        private UILabel TimeCul;
        [SerializeField]
        [Header("购买面板")]
        private GameObject Buy_Panel_GO;
        [SerializeField]
        private UIFrame_Object UIFrame_Object;
        [SerializeField]
        private UIFrame_Object_MatCost UIFrame_Object_MatCost;
        [SerializeField]
        private GameObject SureButton;
        [SerializeField]
        private GameObject LockButton;
        [SerializeField]
        private GameObject ReleaseLockButton;


        [Header("收购")]
        private List<UIFrame_MingShang_ShouGou> uIFrame_MingShang_ShouGousList;
        [SerializeField]


        private Transform MTF_ShouGou;
        [SerializeField]
        private GameObject YiJianHuiShou_BT;
        [SerializeField]
        private GameObject RefreShouGOu_bt;
        [SerializeField]


        [Header("批量购买")]
        private GameObject YiJianGouMai;
        [SerializeField]
        private GameObject YiJianGouMai_Seeting;
        [SerializeField]
        private GameObject Setting_Buy_Panel;
        [SerializeField]
        private UIGrid BuyGrid;
        private List<Object_Frame_Choose> object_Frame_ChoosesList;
        [SerializeField]
        private GameObject AllChoose;
        [SerializeField]
        private GameObject AllDontChoose;




        public override void Initial()
        {
            base.Initial();
            // Frames come from the children of MTF_Sell and MTF_ShouGou. RefreshSell and
            // RefreShouGou index the manager lists by these frame counts, so those lists must be
            // at least as long.
            uIFrame_MingShangSellsList = new List<UIFrame_MingShangSell>();
            ToolClass.AddChildToList(uIFrame_MingShangSellsList, MTF_Sell);

            uIFrame_MingShang_ShouGousList = new List<UIFrame_MingShang_ShouGou>();
            ToolClass.AddChildToList(uIFrame_MingShang_ShouGousList, MTF_ShouGou);
            UIEventListener.Get(SureButton).onClick = delegate (GameObject a)
            {
                BuyButton();
            };
            UIEventListener.Get(LockButton).onClick = delegate (GameObject a)
            {
                LockButtonEvent();
            };
            UIEventListener.Get(ReleaseLockButton).onClick = delegate (GameObject a)
            {
                ReleaseButtonEvent();
            };
            UIEventListener.Get(YiJianHuiShou_BT).onClick = delegate (GameObject a)
            {
                YiJianHuiShou();
            };
            UIEventListener.Get(RefreshSell_BT).onClick = delegate (GameObject a)
            {
                RefreSell();
            };
            UIEventListener.Get(RefreShouGOu_bt).onClick = delegate (GameObject a)
            {
                RefreShouGouEvent();
            };



            object_Frame_ChoosesList = new List<Object_Frame_Choose>();
            // Choice frames already under BuyGrid get ClickChoose here. RefreshBuy passes the same
            // handler to the grid loader for any frames it adds.
            ToolClass.AddChildToList(object_Frame_ChoosesList, BuyGrid.transform);
            foreach (Object_Frame_Choose o in object_Frame_ChoosesList)
            {
                UIEventListener.Get(o.gameObject).onClick = ClickChoose;
            }

            UIEventListener.Get(YiJianGouMai_Seeting).onClick = delegate (GameObject a)
            {
                Setting_Buy_Panel.SetActive(true);
                RefreshThisPanel();
            };
            UIEventListener.Get(AllChoose).onClick = delegate (GameObject a)
            {
                AllChooseEvent();
            };
            UIEventListener.Get(AllDontChoose).onClick = delegate (GameObject a)
            {
                AllDontChooseEvent();
            };
            UIEventListener.Get(YiJianGouMai).onClick = delegate (GameObject a)
            {
                AutoBuy();
            };
        }


        void Update()
        {
            RefreshThisPanel();
            // The R key is read only while this component's Update runs.
            if (Input.GetKeyDown(KeyCode.R))
            {
                Refre_buy_by_RKey();
            }
        }

        public void EnterThisPanel()
        {
            MingShang_Manager = OverAllData_Controller.GameRecorder.GetMingShangManger();
            Buy_Panel_GO.SetActive(false);
            SetVisible(true);
            RefreshThisPanel();
            Setting_Buy_Panel.SetActive(false);
        }

        public override void RefreshThisPanel()
        {
            base.RefreshThisPanel();
            RefreshSell();
            RefreShouGou();
            RefreSellPanel();
            RefreshBuy();

            // The countdown is 36000 s minus Timer_Refre_Cul, truncated to int. For example, a
            // timer of 35000.5 leaves 999.5, which shows as 999 seconds in H:M:S.
            TimeCul.text = FrameWorkHelper.ToolClass.ConvertSecondsToHMS((int)(36000f - MingShang_Manager.Timer_Refre_Cul));
        }




        public void RefreshSell()
        {
            List<MingShang_Sell_Record> saleList = MingShang_Manager.GetSellList();
            for (int i = 0; i < uIFrame_MingShangSellsList.Count; i++)
            {
                uIFrame_MingShangSellsList[i].SetThisFrame(saleList[i]);
            }
        }
        public void RefreShouGou()
        {
            List<MingShang_ShouGouRecord> saleList = MingShang_Manager.GetShouGouList();
            for (int i = 0; i < uIFrame_MingShang_ShouGousList.Count; i++)
            {
                uIFrame_MingShang_ShouGousList[i].SetThisFrame(saleList[i]);
            }
        }

        public void SetBuy(MingShang_Sell_Record mingShang_Sell_Record)
        {
            CurSellRecord = mingShang_Sell_Record;
            Buy_Panel_GO.gameObject.SetActive(true);
            RefreSellPanel();
        }
        void RefreSellPanel()
        {
            // Nothing is drawn until SetBuy has picked a record, or while the buy panel is hidden.
            // Update calls this every frame, so lock changes show at once.
            if (CurSellRecord == null || !Buy_Panel_GO.activeInHierarchy)
                return;

            UIFrame_Object.SetThisFrame(new PropRecorder(CurSellRecord.GetData.Prop_ID,CurSellRecord.GetData.Prop_Nums));

            // The cost is always shown in prop 95, at the record's Prop_Price.
            UIFrame_Object_MatCost.SetThisFrame(new PropRecorder(95, CurSellRecord.GetData.Prop_Price));

            // Lock and release buttons swap on the record's Lock flag; the two handlers below only
            // set the flag and redraw.
            LockButton.gameObject.SetActive(!CurSellRecord.Lock);
            ReleaseLockButton.gameObject.SetActive(CurSellRecord.Lock);
        }


        void LockButtonEvent()
        {
            if (CurSellRecord != null)
            {
                CurSellRecord.Lock = true;
                RefreSellPanel();
            }
        }
        void ReleaseButtonEvent()
        {
            if (CurSellRecord != null)
            {
                CurSellRecord.Lock = false;
                RefreSellPanel();

            }
        }

        void BuyButton()
        {
            // A held count equal to the price is enough here; for example, 500 held against a
            // price of 500 buys. AutoBuy instead needs strictly more.
            if (OverAllData_Controller.GameRecorder.GetPropNums(95) < CurSellRecord.GetData.Prop_Price)
            {
                MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("错误");
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_364");
                return;
            }

            MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("金钱");


            Buy_Panel_GO.gameObject.SetActive(false);

            

            // The reward popup is built from the record before Buy runs. Afterwards the manager
            // may reroll the sell list if CheckSellRefre says so.
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(new PropRecorder(CurSellRecord.GetData.Prop_ID, CurSellRecord.GetData.Prop_Nums));

            CurSellRecord.Buy();
            if (MingShang_Manager.CheckSellRefre())
            {
                MingShang_Manager.RefreSell();
            }
            RefreshThisPanel();
        }
        /// <summary>
        /// 一键回收
        /// </summary>
        void YiJianHuiShou()
        {
            // Recycles every record whose Enough is true and merges the results by prop ID through
            // ChangePropInPropList, so two records paying the same prop show as one entry.
            List<MingShang_ShouGouRecord> shouGouRecords = MingShang_Manager.GetShouGouList();
            List<PropRecorder> props = new List<PropRecorder>();
            for (int i = 0; i < shouGouRecords.Count; i++)
            {
                if(shouGouRecords[i].Enough())
                {
                    PropRecorder recorder = shouGouRecords[i].Recycle();
                    PropHelper.ChangePropInPropList(props, recorder.PropID, recorder.Nums);
                }
            }
            // When nothing was recycled, tip UI_447 shows instead. The ShouGou reroll check runs
            // only when at least one record was handed in.
            if (props.Count > 0)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(props);

                if (OverAllData_Controller.GameRecorder.GetMingShangManger().CheckShouGouRefre())
                    OverAllData_Controller.GameRecorder.GetMingShangManger().RefreShouGou();
            }
            else
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_447");
            }

            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_MingShang>().RefreshThisPanel();
        }

        void RefreSell()
        {
            // A paid sell refresh needs 1000 of prop 95. Below that, tip UI_448 shows; otherwise
            // confirm UI_449 calls SureRefreCostYuanBao.
            if (OverAllData_Controller.GameRecorder.GetPropNums(95) < 1000)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_448");
                return;
            }
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllAttentionPanel>().EnterThisPanel(null, "UI_449", SureRefreCostYuanBao);
        }

        void SureRefreCostYuanBao()
        {
            // Shared by the confirm dialog and the R key, so the R key spends the same 1000 with
            // no confirm step.
            OverAllData_Controller.GameRecorder.ChangeProp(95, 1000, false);
            MingShang_Manager.RefreSell();
            RefreshThisPanel();
        }


        void RefreShouGouEvent()
        {
            // A ShouGou reroll costs one of prop 161 and has no confirm step.
            if (OverAllData_Controller.GameRecorder.GetPropNums(161) < 1)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_450");
                return;
            }
            OverAllData_Controller.GameRecorder.ChangeProp(161, 1, false);
            MingShang_Manager.RefreShouGou();
            RefreshThisPanel();
        }

        void RefreshBuy()
        {
            // The grid is rebuilt only while the batch-buy setup panel is open.
            if (!Setting_Buy_Panel.activeInHierarchy)
                return;

            List<int> propIDList = MingShang_Manager.GetAllPropID();
            // The loader is given the count of all prop IDs. Any frames beyond that count are
            // hidden in the loop below.
            ToolClass.LoadGrid_ToList_Count_GO(object_Frame_ChoosesList, propIDList.Count, "Object_Frame_Choose", BuyGrid, ClickChoose);

            for (int i = 0; i < object_Frame_ChoosesList.Count; i++)
            {
                if (i < propIDList.Count)
                {
                    object_Frame_ChoosesList[i].SetThisFrame(propIDList[i]);
                }
                else
                {
                    object_Frame_ChoosesList[i].gameObject.SetActive(false);
                }
            }

            // Each frame's selected state mirrors whether its prop ID is in AutoBuy; hidden frames
            // are included in this loop.
            foreach (Object_Frame_Choose o in object_Frame_ChoosesList)
            {
                if (MingShang_Manager.GetAutoBuy().Contains(o.CurProp.PropID))
                    o.SetState(true);
                else
                    o.SetState(false);
            }
        }
        void ClickChoose(GameObject gameObject)
        {
            int ID = gameObject.GetComponent<Object_Frame_Choose>().CurProp.PropID;
            // A frame whose CurProp ID is 0 is ignored.
            if (ID == 0)
                return;

            // Toggles membership. The Contains check keeps this path from adding an ID twice.
            if (MingShang_Manager.GetAutoBuy().Contains(ID))
                MingShang_Manager.GetAutoBuy().Remove(ID);
            else
                MingShang_Manager.GetAutoBuy().Add(ID);
            RefreshThisPanel();
        }


        void AllChooseEvent()
        {
            // Replaces AutoBuy with the list of every prop ID from the manager.
            MingShang_Manager.AutoBuy = MingShang_Manager.GetAllPropID();
            RefreshThisPanel();
        }
        void AllDontChooseEvent()
        {
            // Empties AutoBuy in place.
            MingShang_Manager.AutoBuy.Clear();
            RefreshThisPanel();
        }




        //自动购买
        void AutoBuy()
        {

            // AutoBuy shows tip UI_495 when nothing is selected. It shows UI_494 when no unsold
            // record matches or none can be afforded.
            if (MingShang_Manager.GetAutoBuy().Count < 1)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_495");
                return;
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

            if (ChooseShang.Count < 1)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_494");
                return;
            }
            List<PropRecorder> props_get = new List<PropRecorder>();

            for (int i = 0; i < ChooseShang.Count; i++)
            {
                // The purchase needs strictly more of prop 95 than the price. Unlike
                // UIPanel_AutoBuy, there is no 100000 floor here.
                if (OverAllData_Controller.GameRecorder.GetPropNums(95) > ChooseShang[i].GetData.Prop_Price)
                {
                    ChooseShang[i].Buy();

                    props_get.Add(new PropRecorder(ChooseShang[i].GetData.Prop_ID, ChooseShang[i].GetData.Prop_Nums));
                }
            }
            if(props_get.Count<1)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_494");
                return;
            }

            // The sell reroll check runs only after at least one purchase. The screen redraws on
            // the next Update.
            if (MingShang_Manager.CheckSellRefre())
            {
                MingShang_Manager.RefreSell();
            }
            MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_ShowGetProp>().EnterThisPanel(props_get);
        }

        void Refre_buy_by_RKey()
        {
            // Same 1000 check and tip as RefreSell, but with no confirm dialog.
            if (OverAllData_Controller.GameRecorder.GetPropNums(95) < 1000)
            {
                MonoSingleton<UIManager>.Instance.GetUIWindows<UIOverAllTipsPanel>().EnterThisPanel(null, "UI_448");
                return;
            }
            SureRefreCostYuanBao();
        }
    }
}
