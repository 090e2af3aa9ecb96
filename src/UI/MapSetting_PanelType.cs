namespace SyviTec.UI
{
    /// <summary>
    /// //----地图设置面板的枚举标记
    /// </summary>
    public enum MapSetting_PanelType
    {

        /// <summary>
        /// 探索
        /// </summary>
        TanSuo,

        /// <summary>
        /// 掉落
        /// </summary>
        DiaoLuo,

        /// <summary>
        /// 搜刮
        /// </summary>
        SouGua,

        /// <summary>
        /// 生兽
        /// </summary>
        ShengShou
    }
}
