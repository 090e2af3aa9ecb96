/*
 * Contract with one method that receives an untyped object argument.
 */
namespace UI.FrameWork
{
    public interface IUIFrame
    {
        void SetThisFrame_0(object target);
    }
}
