/*
 * Contract for refreshable objects; UIWindosRefreByTime calls Refresh periodically.
 */
namespace FrameWorkHelper
{
    public interface IRefreInterface
    {
        void Refresh();
    }
}
