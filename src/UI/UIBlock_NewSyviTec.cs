/*
 * Shows a head frame for one SyviTec index inside a scale tween and closes it on a left mouse
 * press. SetVisible(true) activates through the base class and scales TweenGO from TarGetPosition
 * up to OriginalPosition over 0.25 s, ignoring time scale. SetVisible(false) shrinks it back over
 * 0.15 s and hides through the base class with 0.16. When a nonzero TalkIndex was passed in, it
 * then opens UIPanel_Talk. The OK flag gates the mouse check in Update, so one close doesn't
 * repeat.
 */
using UnityEngine;
using UI.FrameWork;
using FrameWorkHelper;
namespace SyviTec.UI
{
    public class UIBlock_NewSyviTec : UIWindows
    {
        int Cur_SyviTec_Index;
        [SerializeField]
        UIFrame_SyviTecHeadFrame_Base UIFrame_SyviTecHeadFrame_Base;
        int TalkIndex;
        [Header("开关动效")]
        [SerializeField]
        Vector3 TarGetPosition = new Vector3(0.01f, 0.01f, 0.01f);
        [SerializeField]
        Vector3 OriginalPosition = new Vector3(1f, 1f, 1f);
        [SerializeField]
        GameObject TweenGO;
        /// <summary>
        /// Set true in Open and again by DealOK, cleared when hiding; Update only reacts while it
        /// is true.
        /// </summary>
        bool OK;
        public void EnterThisPanel(int Index, int _TalkIndex = 0)
        {
            TalkIndex = _TalkIndex;
            Cur_SyviTec_Index = Index;

            UIFrame_SyviTecHeadFrame_Base.SetThisFrame(Cur_SyviTec_Index);
            SetVisible(true);
        }
        public void Open()
        {
            OK = true;
            TweenGO.transform.localScale = TarGetPosition;
            // iTween invokes DealOK by name when the tween completes, so the method must keep that
            // name.
            iTween.ScaleTo(TweenGO, iTween.Hash("scale", OriginalPosition, "Time", 0.25f, "IsLocal", true, "ignoretimescale", true, "oncomplete", "DealOK"));
        }
        public void Close()
        {
            iTween.ScaleTo(TweenGO, iTween.Hash("scale", TarGetPosition, "Time", 0.15f, "IsLocal", true, "ignoretimescale", true));
        }
        public override void SetVisible(bool state)
        {
            // Hiding an already inactive block returns early, so the close tween and the talk
            // panel don't run a second time.
            if (!gameObject.activeInHierarchy && !state)
            {
                return;
            }
            StopAllCoroutines();
            if (state)
            {
                base.SetVisible(true);
                Open();
            }
            else
            {
                OK = false;
                Close();
                // The 0.16 handed to the base class is just above the 0.15 tween time set in
                // Close.
                base.SetVisible(false, 0.16f);
                // TalkIndex defaults to 0, so callers that pass no talk index get no follow-up
                // talk panel.
                if (TalkIndex != 0)
                {
                    MonoSingleton<UIManager>.Instance.GetUIWindows<UIPanel_Talk>().EnterThisPanel(TalkIndex);
                }
            }
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
        void DealOK()
        {
            OK = true;
        }
        private void Update()
        {
            if (OK && Input.GetMouseButton(0))
            {
                SetVisible(false);
            }
        }
    }
}
