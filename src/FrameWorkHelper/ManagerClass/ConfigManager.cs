namespace FrameWorkHelper.ManagerClass
{
    /// <summary>
    /// 配置管理(Entry_Skill_4 以 using static 引入,未用到其成员)
    /// </summary>
    public static class ConfigManager
    {
    }
}
