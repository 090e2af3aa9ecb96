/*
 * Shows a one-button notice whose button, bound once in Initial, hides the panel. Title and
 * content are text keys that TextHelper resolves, and each keeps its previous text when null. The
 * button caption falls back to the Sure key.
 */
using UnityEngine;

namespace UI.FrameWork
{
    public class UIOverAllTipsPanel : UIWindows
    {
        [SerializeField]
        private UILabel Title;

        [SerializeField]
        private UILabel Content;

        [SerializeField]
        private UILabel SureButtonLabel;

        [SerializeField]
        private UIButton SureButton;

        public override void Initial()
        {
            UIEventListener.Get(SureButton.gameObject).onClick = (a) =>
            {
                SetVisible(false);
            };
        }

        //专门处理显示需要被玩家注意的内容，
        public void EnterThisPanel(string TitleText = null, string ContentText = null, string sureButtonLabel = null)
        {
            SetVisible(true);

            if (TitleText != null)
            {
                Title.text = FrameWorkHelper.TextHelper.GetTureText(TitleText);
            }

            if (ContentText != null)
            {
                Content.text = FrameWorkHelper.TextHelper.GetTureText(ContentText);
            }

            if (sureButtonLabel != null)
            {
                // Unlike the title and content, a caption passed in is shown as given and is not
                // looked up as a text key.
                SureButtonLabel.text = sureButtonLabel;
            }
            else
            {
                SureButtonLabel.text = FrameWorkHelper.TextHelper.GetTureText("Sure");

            }

        }
    }
}
