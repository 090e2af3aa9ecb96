/*
 * Contract with a single parameterless Check method that returns nothing.
 */
namespace FrameWorkHelper
{
    public interface IcheckData
    {
        /// <summary>
        /// 用来检查有没有那个变量.算法,数据.现在是仅检查具体值有没有的
        /// </summary>
        void Check();
    }
}
