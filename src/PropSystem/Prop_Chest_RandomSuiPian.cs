/*
 * Chest that yields SyviTec contract props. It gives either the player-chosen prop in the full
 * count, or one random pick per opening from a pool built from the SyviTec settings list.
 */
using System.Collections.Generic;
using FrameWorkHelper;

namespace SyviTec.PropSystem
{
    [System.Serializable]
    public class Prop_Chest_RandomSuiPian : Prop_Chest
    {
        /// <summary>
        /// Static, so one pool is shared by every instance of this chest, whatever its
        /// PinZhi_Level.
        /// </summary>
        static List<int> RandomSuiPianID;
        public Prop_Chest_RandomSuiPian(int PropID, int PinZhi,int IconID,int DesID,bool _zixuan,int Value)
        {
            this.ID = PropID;
            this.PinZhi_Level = PinZhi;
            this.Icon_ID = IconID;
            this.Des_ID = DesID;
            this.ZiXuan = _zixuan;
            this._valueCost = Value;
        }

        public override List<PropRecorder> GetOpen(int Count, int ChooseProp)
        {
            List<PropRecorder> propRecorders = base.GetOpen(Count, ChooseProp);
            // A nonzero ChooseProp is passed through as given, without a check against
            // GetCanGetProp, and receives the whole Count in one call.
            if (ChooseProp != 0)
            {
                PropHelper.ChangePropInPropList(propRecorders, ChooseProp, Count);
            }
            else
            {
                List<int> randomSuiPian = this.GetCanGetProp();
                for (int i = 0; i < Count; i++)
                {
                    PropHelper.ChangePropInPropList(propRecorders, ToolClass.GetRandomObjectInList(randomSuiPian), 1);
                }
            }
            return propRecorders;
        }

        public override List<int> GetCanGetProp()
        {
            // Cached only while non-empty, so an empty settings list makes each call rebuild it.
            if (RandomSuiPianID != null && RandomSuiPianID.Count > 0) return RandomSuiPianID;
            RandomSuiPianID = new List<int>();
            // Pool is each SyviTec's contract prop, one entry per setting record.
            foreach (var item in ConfigDataControllerCenter.Instance.SyviTec_SettingData.syviTec_SettingDatasList)
            {
                RandomSuiPianID.Add(item.ContractPropID);
            }
            return RandomSuiPianID;
        }
    }
}
