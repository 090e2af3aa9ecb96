/*
 * Shows True_Show when this marker's level is at most Level; for example, ThisLevel 3 shows for
 * Level 3 but not for Level 2.
 */
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_ChouJiangLevel : MonoBehaviour
    {
        [SerializeField] private int ThisLevel;
        [SerializeField] private GameObject True_Show;

        public void SetThisFrame(int Level)
        {
            True_Show.gameObject.SetActive(ThisLevel <= Level);
        }
    }
}
