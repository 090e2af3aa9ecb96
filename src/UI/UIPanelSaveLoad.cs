/*
 * Hosts the save screen with two grids, player slots numbered from 1 and backup slots from 11,
 * showing one at a time. EnterThisPanel stores whether the screen is for a new game or for
 * loading, resets to the player grid and refreshes each slot of the visible grid with that mode.
 * SetVisible slides and fades Tween_GO over 0.2 seconds, with _isVisible and _isAnimating
 * rejecting repeated or overlapping calls.
 */
using FrameWorkHelper;
using System.Collections;
using System.Collections.Generic;
using UI.FrameWork;
using UnityEngine;
using SyviTec.UI;

namespace SyviTec.UI
{
    public class UIPanelSaveLoad : UIWindows
    {
        private bool New;
        private List<UIFrame_SaveLoad> uIFrame_SaveLoadsList;
        [SerializeField] private Transform SaveLoad_MTF;

        private List<UIFrame_Save_BeiYong> uiframe_saveBeiYongList;
        [SerializeField] private Transform BeYongGrid;

        private bool beiyong;
        [SerializeField] private GameObject OpenBeiYong;
        [SerializeField] private GameObject OpenWanJia;

        [SerializeField] private UITexture Tween_GO;
        [SerializeField] private Vector3 Localpotion_Initail;
        [SerializeField] private Vector3 Localpotion_Target;
        [SerializeField] private Color StartColor;
        [SerializeField] private Color EndColor;

        private bool _isVisible = false;
        private bool _isAnimating = false;
        public override void Initial()
        {
            base.Initial();

            uIFrame_SaveLoadsList = new List<UIFrame_SaveLoad>();
            ToolClass.AddChildToList(uIFrame_SaveLoadsList, SaveLoad_MTF);

            for (int i = 0; i < uIFrame_SaveLoadsList.Count; i++)
            {
                // Player slots get 1, 2, 3 and so on in list order; these numbers select save
                // directories.
                uIFrame_SaveLoadsList[i].SetThisFrame(i + 1);
            }

            uiframe_saveBeiYongList = new List<UIFrame_Save_BeiYong>();
            ToolClass.AddChildToList(uiframe_saveBeiYongList, BeYongGrid);

            for (int i = 0; i < uiframe_saveBeiYongList.Count; i++)
            {
                uiframe_saveBeiYongList[i].SetThisFrame(i + 11);
            }
            UIEventListener.Get(OpenBeiYong.gameObject).onClick = (g) => {
                beiyong = true;
                RefreBeiYong();
            };
            UIEventListener.Get(OpenWanJia.gameObject).onClick = (g) => {
                beiyong = false;
                RefreBeiYong();
            };
        }

        internal void EnterThisPanel(bool v)
        {
            SetVisible(true);
            beiyong = false;
            New = v;
            RefreBeiYong();
        }

        private void RefreBeiYong()
        {
            if (beiyong)
            {
                SaveLoad_MTF.gameObject.SetActive(false);
                BeYongGrid.gameObject.SetActive(true);
                foreach (var item in uiframe_saveBeiYongList)
                {
                    item.Refre(New);
                }
            }
            else
            {
                SaveLoad_MTF.gameObject.SetActive(true);
                BeYongGrid.gameObject.SetActive(false);
                foreach (var item in uIFrame_SaveLoadsList)
                {
                    item.Refre(New);
                }
            }
            // Both toggles are hidden when starting a new game, so only player slots receive new
            // games. In load mode the visible toggle leads to the other grid.
            OpenBeiYong.gameObject.SetActive(!New && !beiyong);
            OpenWanJia.gameObject.SetActive(!New && beiyong);
        }

        public override void SetVisible(bool state)
        {
            // Calls that repeat the current state or arrive mid-tween are dropped, not queued, so
            // a hide requested during the show tween leaves the panel shown.
            if (_isVisible == state || _isAnimating) return;
            _isVisible = state;

            // The object must be active before StartCoroutine, as Unity cannot start a coroutine
            // on an inactive object.
            if (state)
                gameObject.SetActive(true);

            StartCoroutine(AnimateUI(state));
        }

        private IEnumerator AnimateUI(bool show)
        {
            _isAnimating = true;

            if (show)
            {
                yield return null; // 等待一帧确保布局更新
                float startTime = Time.time;
                float duration = 0.2f;

                // 弹出动画
                while (Time.time < startTime + duration)
                {
                    // Progress runs on scaled game time; 0.1 seconds in gives 0.5, halfway between
                    // the two poses and colours.
                    float progress = (Time.time - startTime) / duration;
                    Tween_GO.transform.localPosition = Vector3.Lerp(Localpotion_Initail, Localpotion_Target, progress);
                    Tween_GO.color = Color.Lerp(StartColor, EndColor, progress);
                    yield return null;
                }
                // The last loop frame stops short of progress 1, so the exact end pose and colour
                // are set here.
                Tween_GO.transform.localPosition = Localpotion_Target;
                Tween_GO.color = EndColor;
            }
            else
            {
                float startTime = Time.time;
                float duration = 0.2f;

                // 收回动画
                while (Time.time < startTime + duration)
                {
                    float progress = (Time.time - startTime) / duration;
                    Tween_GO.transform.localPosition = Vector3.Lerp(Localpotion_Target, Localpotion_Initail, progress);
                    Tween_GO.color = Color.Lerp(EndColor, StartColor, progress);
                    yield return null;
                }
                Tween_GO.transform.localPosition = Localpotion_Initail;
                Tween_GO.color = StartColor;

                // Deactivating fires OnDisable, which stops this coroutine before the line below
                // runs.
                gameObject.SetActive(false);
            }

            _isAnimating = false;
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            // The flag is cleared here because a stopped coroutine never reaches its own reset.
            // Tween_GO returns to the hidden pose so the next show starts from it.
            _isAnimating = false;
            if (Tween_GO != null)
            {
                Tween_GO.transform.localPosition = Localpotion_Initail;
                Tween_GO.color = StartColor;
            }
        }
    }
}
