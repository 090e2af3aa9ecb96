/*
 * Sets the mouse cursor to CursorTex at Start, with its hotspot at the top-left corner.
 */
using UnityEngine;
namespace UI.FrameWork
{
    public class CursorSet : MonoBehaviour
    {
        [SerializeField]
        private Texture2D CursorTex;
        void Start()
        {
            Cursor.SetCursor(CursorTex, Vector2.zero, CursorMode.Auto);
        }
    }
}
