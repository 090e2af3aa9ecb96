/*
 * Chest that keeps TypeBaoXiang's opening logic but replaces its value and its pool. ValueCost has
 * a fixed getter, and the pool holds every LingPai, BaoShi or LingQi prop whose PinZhi_Level
 * matches this chest's.
 */
using FrameWorkHelper;
using System.Collections.Generic;

namespace SyviTec.PropSystem
{
    public class Prop_Chest_MiBao : Prop_Chest_TypeBaoXiang
    {
        private List<int> RandomSuiProp;
        public Prop_Chest_MiBao(int PropID, int PinZhi, int IconID, int DesID, Prop_Type prop_Type, bool _ZiXuan) : base(PropID, PinZhi, IconID, DesID, prop_Type, _ZiXuan)
        {

        }

        public override int ValueCost { get => 488888; set => base.ValueCost = value; }

        /// <summary>
        /// The inherited GetOpen calls this override virtually, so random openings draw from this
        /// pool and not from the TargteProp filter. The pool is cached per instance only once it is
        /// non-empty.
        /// </summary>
        public override List<int> GetCanGetProp()
        {
            if (RandomSuiProp != null && RandomSuiProp.Count > 0) return RandomSuiProp;
            RandomSuiProp = new List<int>();
            foreach (var item in PropHelper.SettingProp_DIC.Values)
            {
                if (item.Prop_Type == Prop_Type.LingPai || item.Prop_Type == Prop_Type.BaoShi || item.Prop_Type == Prop_Type.LingQi)
                {
                    if (item.PinZhi_Level == this.PinZhi_Level)
                    {
                        RandomSuiProp.Add(item.ID);
                    }
                }
            }
            return RandomSuiProp;
        }
    }
}
