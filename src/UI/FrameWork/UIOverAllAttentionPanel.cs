/*
 * Shows a confirm/cancel dialog with optional title, content and button captions, each given as a
 * text key that TextHelper resolves. Each call rebinds both buttons: the caller's action runs
 * first if there is one, then the panel hides itself, so either button closes the dialog. A null
 * title or content keeps the text from the previous call. Button captions fall back to the Sure
 * and QuXiao keys.
 */
using UnityEngine;
using System;

namespace UI.FrameWork
{
    public class UIOverAllAttentionPanel : UIWindows
    {
        [SerializeField]
        private UILabel Title;

        [SerializeField]
        private UILabel Content;

        [SerializeField]
        private UILabel SureButtonLabel;
        [SerializeField]
        private UILabel ExitButtonLabel;

        [SerializeField]
        private UIButton SureButton;
        [SerializeField]
        private UIButton ExitButton;

        //专门处理显示需要被玩家注意的内容
        public void EnterThisPanel(string TitleText = null, string ContentText = null, Action SureButtonAction = null, string sureButtonLabel = null, Action ExitButtonAction = null, string exitButtonLabel = null)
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

            // Clearing onClick first drops the handlers from earlier calls; without it, old
            // actions would pile up and run again on later clicks.
            UIEventListener.Get(SureButton.gameObject).onClick = null;

            if (SureButtonAction != null)
            {
                // Added before the hide handler, so the action runs while the panel is still
                // visible.
                UIEventListener.Get(SureButton.gameObject).onClick += (a) =>
                    {
                        SureButtonAction.Invoke();
                    };
            }

            UIEventListener.Get(SureButton.gameObject).onClick += (a) =>
            {
                SetVisible(false);
            };

            if (sureButtonLabel != null)
            {
                SureButtonLabel.text = FrameWorkHelper.TextHelper.GetTureText(sureButtonLabel);
            }
            else
            {
                SureButtonLabel.text = FrameWorkHelper.TextHelper.GetTureText("Sure");

            }


            // Same reset-then-bind order as the confirm button.
            UIEventListener.Get(ExitButton.gameObject).onClick = null;

            if (ExitButtonAction != null)
            {
                UIEventListener.Get(ExitButton.gameObject).onClick += (a) =>
                {
                    ExitButtonAction.Invoke();
                };
            }

            UIEventListener.Get(ExitButton.gameObject).onClick += (a) =>
            {
                SetVisible(false);
            };
            if (exitButtonLabel != null)
            {
                ExitButtonLabel.text = FrameWorkHelper.TextHelper.GetTureText(exitButtonLabel);
            }
            else
            {
				ExitButtonLabel.text = FrameWorkHelper.TextHelper.GetTureText("QuXiao");

			}

		}
    }
}
