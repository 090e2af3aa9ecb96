/*
 * SetColor shows this frame's object and tints its label to the given colour.
 */
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIFrame_GuanKa : MonoBehaviour
    {
        [SerializeField]
        UILabel UILabel;
        public void SetColor(Color color)
        {
            gameObject.SetActive(true);
            UILabel.color = color;
        }
    }
}
