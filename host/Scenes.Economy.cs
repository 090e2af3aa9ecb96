// What the store, lottery, tasks, mail, codes, card market, VIP, treasure hunt and merchant panels
// hold in the game screen.
using SyviTec.PropSystem;
using SyviTec.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Economy()
        {
            // The store's tabs, one per stocked type (the first is the one it opens on), and its four discount slots.
            var tabs = new[] { Prop_Type.All, Prop_Type.Mat, Prop_Type.BaoShi, Prop_Type.BaoXiang, Prop_Type.LingQi, Prop_Type.Special };
            RootSetup["UIPanel_Store"] = go => Lay(go, "PropTypeChooses_MTF", tabs.Length, (c, i) => c.AddComponent<UIFrame_PropTypeChoose>().Cur_Type = tabs[i]);
            Children["UIPanel_Store.ZheKou_MTF"] = (4, "SyviTec.UI.UIFrame_BuyProp_ZheKou");
            // The lottery: six level marks, the six tiles of the wheel (the wheel steps over the panel's tiles), the odds rows.
            RootSetup["UIPanel_ChouJiang"] = go =>
            {
                Lay(go, "ChouJiangLevel", 6, (c, i) => Set(c.AddComponent<UIFrame_ChouJiangLevel>(), "ThisLevel", i + 1));
                var tiles = Lay(go, "ChouJiangFrame_Prop_MTF", 6, (c, i) => c.AddComponent<UIFrame_ChouJiangFrame>().Index = i);
                Set(Place(go, "UIBlockZhuanPanlAnim").GetComponent<UIBlockZhuanPanlAnim>(), "Frame_MTF", tiles.transform);
            };
            Children["UIBlock_ShowPropPercent.DropPercent_MTF"] = (6, "SyviTec.UI.UIFrame_DropPercent");
            // The task filters: all, main line, clearing, exchange.
            RootSetup["UIPanel_Task"] = go => Lay(go, "Type_MTF", 4, (c, i) => c.AddComponent<ChooseType_TaskType>().TaskType = (SyviTec.TaskSystem.TaskType)i);
            // The claim-all confirmation holds its sure button and its don't-ask-again box.
            Inside["UIPanel_Task.Sure_AllFinishButton"] = Inside["UIPanel_Task.DonShowTips"] = "TipsFrame";
            // The mail panel holds its detail block (shown with it) and the block four reward slots.
            RootSetup["UIPanel_YouJian"] = go => Nest(go, "UIBlock_YouJianShow");
            Children["UIBlock_YouJianShow.PropGet"] = (4, "SyviTec.UI.UIFrame_Object_CanMask");
            // The card market's buy list and sell form are its two tabs.
            RootSetup["UIPanel_DianKa_SellBuy"] = go =>
            {
                Nest(go, "UIBlockDianKaBuy");
                Nest(go, "UIBlock_JiShouDianKa");
            };
            // The treasure map: four rows of five tiles, numbered ten a row (row r, column c is r*10+c; tile 1 is the entry),
            // each child named by its number, and ten slots for what was found.
            RootSetup["UIPanel_XunBao"] = go => Lay(go, "XunBaoLoCation_MTF", 20, (c, i) =>
            {
                c.name = (i / 5 * 10 + i % 5).ToString();
                c.AddComponent<UIFrame_XunBaoLocation>().Location_Index = i / 5 * 10 + i % 5;
            });
            Children["UIPanel_XunBao.ObjectFrame_MTF"] = (10, "SyviTec.UI.Object_Frame_Choose");
            // The merchant's six goods and ten requests; the buy dialog and the auto-buy choice hold their own buttons;
            // beside the one-click buy, the button of the repeating auto-buy.
            RootSetup["UIPanel_MingShang"] = go =>
            {
                Place(go, "Buy_Panel_GO", "UIFrame_Object", "UIFrame_Object_MatCost", "SureButton", "LockButton", "ReleaseLockButton");
                Place(go, "Setting_Buy_Panel", "BuyGrid", "AllChoose", "AllDontChoose");
                Opener(go, "AutoBuy", "UIPanel_AutoBuy");
            };
            Children["UIPanel_MingShang.MTF_Sell"] = (6, "SyviTec.UI.UIFrame_MingShangSell");
            Children["UIPanel_MingShang.MTF_ShouGou"] = (10, "SyviTec.UI.UIFrame_MingShang_ShouGou");
        }
    }
}
