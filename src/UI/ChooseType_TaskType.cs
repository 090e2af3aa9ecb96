/*
 * Holds one task type and shows whether it is chosen by setting its UIButton's default color to
 * white when State is true, or to fully transparent when it is false.
 */
using UnityEngine;
using SyviTec.TaskSystem;

namespace SyviTec.UI
{
    public class ChooseType_TaskType : MonoBehaviour
    {
        public TaskType TaskType;

        [SerializeField]
        UIButton UIButton;

        public void SetState(bool State)
        {
            if (State)
            {
                UIButton.defaultColor = Color.white;
            }
            else
            {
                UIButton.defaultColor = Color.clear;
            }
        }
    }
}
