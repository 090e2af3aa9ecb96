using FrameWorkHelper;
using System;
using UI.FrameWork;
using UnityEngine;
using SyviTec;
using SyviTec.CharacterSystem;
using SyviTec.SkillSystem.Refine;

namespace SyviTec.PropSystem
{
    [Serializable]
    public class Store_ZheKou_Record
    {
        public PropRecorder PropRecorder; //道具
        public int ZheKou;
        public int Value//价值
        {
            get
            {
                return (int)PropHelper.GetPropValue(PropRecorder.PropID, (int)PropRecorder.Nums) * ZheKou / 10;
            }
        }
        public bool Sell;

        public Store_ZheKou_Record(int PropID, int Nums, int _ZheKou, bool Initail = false)
        {
            PropRecorder = new PropRecorder(PropID, Nums);
            ZheKou = _ZheKou;
        }

        internal void GetBuy()
        {
            //执行购买方法
            OverAllData_Controller.GameRecorder.ChangeProp(80, Value, false);

            OverAllData_Controller.GameRecorder.Mark_Manger.AddMake(Mark_Enum.Task_Cost_MoneyCount, Value);
            //标记为买完了
            Sell = true;
            //给道具
            OverAllData_Controller.GameRecorder.ChangeProp(PropRecorder, true);
        }

        public bool EnoughMoneyToBuy()
        {
            return OverAllData_Controller.GameRecorder.GetAssetValue(AssetType.Money) >= Value;
        }
    }
}
