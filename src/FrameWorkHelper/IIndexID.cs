/*
 * Contract exposing a readable and writable integer ID property.
 */
namespace FrameWorkHelper
{
    public interface IIndexID
    {
        //物品ID 
        int ID { get; set; }
    }
}
