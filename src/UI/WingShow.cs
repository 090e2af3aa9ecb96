/*
 * Shows a wing's left and right textures for a wing ID looked up in the game recorder's wing data.
 * An ID of 0 hides the whole object; any other ID makes the object active again first.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class WingShow : MonoBehaviour
    {
        [SerializeField]
        UITexture Wing_L;
        [SerializeField]
        UITexture Wing_R;

        public void SetThisFrame(int WingID)
        {
            if (WingID== 0)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            var wingget= OverAllData_Controller.GameRecorder.GetWingData().GetWingREcorder(WingID);
            Wing_L.mainTexture = wingget.GetData.SpriteLeft.texture;
            Wing_R.mainTexture= wingget.GetData.SpriteRight.texture;
        }
    }
}
