// The start menu's part of the scenes: what the save, settings and cash-out panels hold.
namespace Host
{
    public static partial class Scenes
    {
        static partial void StartMenu()
        {
            // One tally row for each JieSuanTypeEnum value.
            Children["UIPanel_JieSuan.Grid"] = (21, null);
            // The clear-point shop's rows, one for each reward of TongGuanReward_Data_Config.
            Children["UIPanel_BuyTongGuan.Grid"] = (3, null);
        }
    }
}
