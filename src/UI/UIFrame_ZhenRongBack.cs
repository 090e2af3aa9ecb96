using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.UI
{
public class UIFrame_ZhenRongBack : MonoBehaviour
{
    public UIFrame_SyviTec_BuZhenFrame UIFrame_SyviTec_BuZhenFrame;

    private void Awake()
    {
        // Expects to sit directly under a UIFrame_SyviTec_BuZhenFrame; on any other parent the
        // field stays null.
        UIFrame_SyviTec_BuZhenFrame = transform.parent.GetComponent<UIFrame_SyviTec_BuZhenFrame>();
    }
    
}
}
