/*
 * A fragment item with a fixed quality of 9. Its name joins the shared Prop_Name_600 text with the
 * localized Name of the YuLingIndex_Dic entry at ID - 600, and its description is always the
 * shared Prop_Des_600 text. For ID 605 entry 5 is read, and the icon key is Icon_605.
 */
using System;
namespace SyviTec.PropSystem
{
    /// <summary>
    /// 碎片
    /// </summary>
    [Serializable]
    public class Prop_SuiPian : Prop
    {
        // 初始化，需要让通过ID让构造函数连接物品管理器以 获取物品名称等
        public Prop_SuiPian(int _id)
        {
            ID = _id;
            PinZhi_Level = 9;
        }

        // 物品名称。不同的物品重写此类来改变名称获取方式
        public override string PropName
        {
            get
            {
                // ID - 600 must be a key of YuLingIndex_Dic; a null Name is looked up as an empty
                // key.
                return FrameWorkHelper.TextHelper.GetTureText(string.Format("Prop_Name_{0}", 600)) 
                    + FrameWorkHelper.TextHelper.GetTureText(ConfigDataControllerCenter.Instance.YuLingIndex_Dic[ID- 600].Name??"");
            }
        }

        // 物品Icon。不同的物品重写此类来改变名称获取方式
        public override string IconName
        {
            get
            {

                return string.Format("Icon_{0}", ID);
            }
        }


        public override string Description
        {
            get
            {
                return FrameWorkHelper.TextHelper.GetTureText(string.Format("Prop_Des_{0}", 600));
            }
        }

        public override Prop_Type Prop_Type => Prop_Type.SuiPian;
    }
}
