namespace SyviTec.BattleSystem
{
    /// <summary>
    /// Contract for one battle action. Per the step comments, the animation runs to completion
    /// before the effect itself is applied, so Excute comes after ExcuteActionAnimation.
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// 直接施放行为的判定：eg --> 能不能暴击,能不能miss,是不是要吸血
        /// </summary>
        /// <param name="actionData"></param>
        /// <returns></returns>
        bool CanTrrigerOrNor(ActionData actionData);

        /// <summary>
        /// 直接行为5：播放动画--> 只有动画播放完毕，才执行下面
        /// </summary>
        /// <param name="actionData"></param>
        /// <returns></returns>
        void ExcuteActionAnimation(ActionData actionData);

        /// <summary>
        /// 直接行为6：执行这个行为
        /// </summary>
        /// <returns></returns>
        void Excute(ActionData actionData);
    }
}
