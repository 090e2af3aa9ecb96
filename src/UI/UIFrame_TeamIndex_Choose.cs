/*
 * A team-index selector tile that tints its sprite reddish when selected and grey otherwise.
 */
using FrameWorkHelper;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_TeamIndex_Choose : MonoBehaviour
    {
        /// <summary>
        /// Public and serialized, so the index is set per tile in the inspector and can be read by
        /// other code.
        /// </summary>
        [SerializeField] public int TeamIndex;
     [SerializeField] UISprite BS;
     [SerializeField] UIButton BS_Button;
     [SerializeField] GameObject Lock;
     [SerializeField] UILabel TeamID;

        public void SetThisFrame()
        {

        }

        public void SetState(bool State)
        {
            if (State)
            {
                BS.color = new Color(1, 0.4588235f, 0.4588235f, 1f);
            }
            else
            {
                BS.color = new Color(0.6117647f, 0.6117647f, 0.6117647f, 1);
            }
        }
    }
}
