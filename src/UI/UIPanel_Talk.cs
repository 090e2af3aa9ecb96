/*
 * Plays a typewriter-style dialogue line chosen by talk id. EnterThisPanel returns early when
 * DonShowTips is on; otherwise it slides the panel in, loads the localized Talk_ text for the id
 * and starts ShowContent through PlayContent after 0.3 seconds. ShowContent reveals the text one
 * prefix at a time until it is done or skipped. In Update, the first click skips to the full text,
 * and the next click, or holding LeftControl once skipped, hides the panel. SetVisible stops the
 * typing and pairs showing and hiding with the slide tweens.
 */
using FrameWorkHelper;
using System.Collections;
using UI.FrameWork;
using UnityEngine;
using SyviTec.TaskSystem;

namespace SyviTec.UI
{
    public class UIPanel_Talk : UIWindows
    {
        private int CurTalkIndex;
        private string CurrentTalking;
        private bool CanTrriger;
        private bool skin;
        [UnityEngine.SerializeField]
        private UILabel ContentLabel;

        [UnityEngine.SerializeField]
        private GameObject TweenGO;
        [Header("开关动效")]
        [UnityEngine.SerializeField]
        private Vector3 TarGetPosition = new Vector3(16, 0, 0);
        [UnityEngine.SerializeField]
        private Vector3 OriginalPosition = new Vector3(326, 0, 0);
        public void EnterThisPanel(int TalkID)
        {

            if (OverAllData_Controller.PlayerSetting_OnGame.DonShowTips)
            {
                return;
            }

            SetVisible(true);
            CurTalkIndex = TalkID;
            CurrentTalking = string.Format("Talk_{0}", CurTalkIndex).GetTureText();
            // Clicks are ignored until PlayContent sets this after the 0.3 second delay.
            CanTrriger = false;
            ContentLabel.text = "";
            Invoke("PlayContent", 0.3f);

        }
        void Update()
        {
            if (!CanTrriger)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // skin is also the skip flag: the coroutine checks it on every step, and once it
                // is set the loop ends and the full text is written.
                if (!skin)
                {
                    skin = true;
                }
                else
                {
                    DealLiuCheng();
                }
            }
            else if (Input.GetKey(KeyCode.LeftControl) && skin)
            {
                DealLiuCheng();
            }
        }

        public void DealLiuCheng()
        {
            SetVisible(false);
        }

        public void PlayContent()
        {
            CanTrriger = true;
            skin = false;
            StartCoroutine(ShowContent(CurrentTalking));
        }

        public IEnumerator ShowContent(string Content)
        {
            CurrentTalking = Content;
            int i = 1;
            while (!skin)
            {
                // Once i passes the last index, the whole string is used rather than a Substring.
                var temp = (i > CurrentTalking.Length - 1) ? CurrentTalking : CurrentTalking.Substring(0, i);
                // A prefix ending in a backslash or the letter n is lengthened one character at a
                // time; with the text a, backslash, n, b, the step after a shows a, backslash and
                // n together, and the ++i < Length test stops at the end of the text.
                while (CheckContentColor(temp) && ++i < CurrentTalking.Length)
                {
                    temp = CurrentTalking.Substring(0, i);
                }

                ContentLabel.text = temp;

                i++;


                FrameWorkHelper.MonoSingleton<SoundPlayerManager>.Instance.PlayAnotherAfx("打字");

                // Real-time waits keep typing going when timeScale is 0; holding LeftControl cuts
                // each step from 0.08 to 0.01 seconds.
                yield return new WaitForSecondsRealtime(Input.GetKey(KeyCode.LeftControl) ? 0.01f : 0.08f);

                if (ContentLabel.text.Length >= CurrentTalking.Length)
                {
                    skin = true;
                }
            }
            if (skin)
            {
                ContentLabel.text = CurrentTalking;
            }
        }

        public bool CheckContentColor(string Content)
        {
            if (Content.EndsWith("\\"))
            {
                return true;
            }
            if (Content.EndsWith("n"))
            {
                return true;
            }

            return false;
        }

        #region 动画

        public void Open()
        {

            iTween.MoveTo(TweenGO, iTween.Hash(
                  "Position", TarGetPosition,
                  "Time", 0.2f,
                  "IsLocal", true,
                  "ignoretimescale", true));
        }

        public void Close()
        {
            iTween.MoveTo(TweenGO, iTween.Hash(
                "Position", OriginalPosition,
                "Time", 0.2f,
                "IsLocal", true,
                "ignoretimescale", true));

        }

        public override void SetVisible(bool state)
        {
            // Hiding an already inactive panel returns at once, so StopAllCoroutines and the close
            // tween run only when something is shown.
            if (!gameObject.activeInHierarchy && !state)
            {
                return;
            }
            StopAllCoroutines();

            if (state)
            {

                base.SetVisible(state);
                Open();

            }
            else
            {
                Close();
                // The 0.3 passed to base.SetVisible is longer than the 0.2 second Close tween.
                base.SetVisible(false, 0.3f);
            }
        }
        #endregion

    }
}
