/*
 * Tints the Back sprite to mark this head: SetState(true) restores white, and false applies an
 * opaque grey with each channel at 75/255. SetThisFrame always applies the grey.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_EnemyHead : MonoBehaviour
    {
        public int OrderIndex;
        [SerializeField]
        UISprite Back;

        public void SetThisFrame(int EnemyID)
        {
           
            Debug.Log("废弃");
            SetState(false);

        }

  
        public void SetState(bool State)
        {
            Back.color = State ? UnityEngine.Color.white : new UnityEngine.Color(75f / 255f, 75f / 255f, 75f / 255f, 1f);
        }

    }
}
