/*
 * A material item built from an id, a quality level and a value. Its name, description and icon
 * are looked up from keys built on _propID, so _propID 5 gives Prop_Name_5, Prop_Des_5 and Icon_5.
 * The constructor stores the given value in _valueCost.
 */
using System;

namespace SyviTec.PropSystem
{
    /// <summary>
    /// 材料
    /// </summary>
    [Serializable]
    public class Prop_Mat : Prop
    {
        // 初始化，需要让通过ID让构造函数连接物品管理器以 获取物品名称等
        public Prop_Mat(int _id, int _pinzhi, int _value)
        {
            ID = _id;
            PinZhi_Level = _pinzhi;
            _valueCost = _value;
        }

        // 物品名称。不同的物品重写此类来改变名称获取方式
        public override string PropName
        {
            get
            {
                return FrameWorkHelper.TextHelper.GetTureText(string.Format("Prop_Name_{0}", _propID));
            }
        }

        // 物品Icon。不同的物品重写此类来改变名称获取方式
        public override string IconName
        {
            get
            {

                return string.Format("Icon_{0}", _propID);
            }
        }


        public override string Description
        {
            get
            {
                return FrameWorkHelper.TextHelper.GetTureText(string.Format("Prop_Des_{0}", _propID));
            }
        }




        public override Prop_Type Prop_Type => Prop_Type.Mat;
    }
}
