/*
 * Shows a pop-up when character 1's combat value rises. Update polls GetZhanLi about five times a
 * second in unscaled time. CulZhanLi compares the result with CurZhanLi, the value already
 * counted, and CurZhanLi_Record, the last value that started a pop-up. A rise runs a count from
 * zero to the gain over TimeCul seconds, then shows the exact gain and fades out after
 * DealyHideTime. A drop only lowers the stored values.
 */
using FrameWorkHelper;
using System.Collections;
using System.Numerics;
using UI.FrameWork;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_ZhanLi : UIWindows
    {
        [SerializeField] private BigInteger CurZhanLi;
        [SerializeField] private BigInteger NowZhanLi;
        [SerializeField] private BigInteger CurZhanLi_Record;
        [SerializeField] private BigInteger Addition_Value;

        [SerializeField] private bool Addition_Ing;
        public float TimeCul;
        public float DealyHideTime;
        public float FadeTime;
        [SerializeField] private float TimeCul_Use;

        [SerializeField] private UITexture Tween_GO;
        [SerializeField] private UILabel UILabel_CurZhanLi;
        [SerializeField] private UILabel UILabel_AddZhanLi;

        private float Time_Refresh = 0f;
        private void Start()
        {
            if (OverAllData_Controller.Cha_Dic.ContainsKey(1))
            {
                CurZhanLi = NowZhanLi = OverAllData_Controller.Cha_Dic[1].GetZhanLi();
            }
            Addition_Value = 0;
            Tween_GO.color = Color.clear;
            Addition_Ing = false;
        }
        private void CulZhanLi()
        {
            if (!OverAllData_Controller.Cha_Dic.ContainsKey(1))
                return;
            BigInteger zhanli = OverAllData_Controller.Cha_Dic[1].GetZhanLi();
            // A drop resets all three values and returns, so the next rise is measured from the
            // lower total.
            if (zhanli < NowZhanLi)
            {
                NowZhanLi = zhanli;
                CurZhanLi = NowZhanLi;
                CurZhanLi_Record = NowZhanLi;
                return;
            }
            else
            {
                NowZhanLi = zhanli;
            }

            // The record check stops repeat polls of one total from restarting the count. A
            // further rise restarts it from CurZhanLi: with 1000 counted, a rise to 1500, then to
            // 1800 midway, restarts toward +800.
            if (NowZhanLi > CurZhanLi && CurZhanLi_Record != NowZhanLi)
            {
                CurZhanLi_Record = NowZhanLi;
                UILabel_CurZhanLi.text = ToolClass.TranslateNumsToSuoXie(NowZhanLi);
                TimeCul_Use = 0;
                Addition_Ing = true;
                SetIng(true);
            }
            else if (NowZhanLi < CurZhanLi)
            {
                CurZhanLi_Record = NowZhanLi;
            }
        }

        private void Update()
        {
            Time_Refresh += Time.unscaledDeltaTime;
            if (Time_Refresh > 0.2f)
            {
                Time_Refresh = 0;
                CulZhanLi();
            }
            if (Addition_Ing)
            {
                TimeCul_Use += Time.unscaledDeltaTime;
                // For example, TimeCul 1, a gain of 500 and TimeCul_Use 0.4 give progress 0.4 and
                // an Addition_Value of 200.
                if (TimeCul_Use <= TimeCul)
                {
                    float progress = TimeCul_Use / TimeCul;
                    GetFianel(NowZhanLi, CurZhanLi, progress);
                    UILabel_AddZhanLi.text = '+' + ToolClass.TranslateNumsToSuoXie(Addition_Value);
                }
                else
                {
                    // The exact BigInteger gain replaces the float-based count, so no rounding
                    // stays on screen.
                    Addition_Value = NowZhanLi - CurZhanLi;
                    UILabel_AddZhanLi.text = '+' + ToolClass.TranslateNumsToSuoXie(Addition_Value);
                    CurZhanLi = NowZhanLi;
                    SetIng(false);
                }
            }
        }

        public void GetFianel(BigInteger NowZhanLi, BigInteger CurZhanLi, float progress)
        {
            // The parameters shadow the fields, and Update passes the fields. A gain beyond float
            // range converts to infinity, and then the exact gain is used without counting.
            float diff = (float)(NowZhanLi - CurZhanLi);
            if (float.IsInfinity(diff) || float.IsNaN(diff))
            {
                Addition_Value = NowZhanLi - CurZhanLi;
                return;
            }
            // A float keeps about seven significant digits, so counted values are approximate for
            // large gains. The cast back to BigInteger drops the fraction.
            float clampedProgress = Mathf.Clamp01(progress);
            float result = Mathf.Lerp(0, diff, clampedProgress);
            if (float.IsInfinity(result) || float.IsNaN(result))
            {
                Addition_Value = NowZhanLi - CurZhanLi;
                return;
            }
            Addition_Value = (BigInteger)result;
        }
        private void SetIng(bool State)
        {
            // Stopping coroutines cancels a pending fade, so a new gain keeps the pop-up fully
            // visible.
            StopAllCoroutines();
            Addition_Ing = State;
            if (State)
            {
                Tween_GO.color = Color.white;
            }
            else
            {
                StartCoroutine(FadeOutAnimation());
            }
        }
        private IEnumerator FadeOutAnimation()
        {
            yield return new WaitForSecondsRealtime(DealyHideTime);

            float elapsedTime = 0f;
            Color startColor = Tween_GO.color;

            // The colour's RGB at fade start is kept and only alpha falls from 1 to 0. A FadeTime
            // of 0 goes straight to transparent.
            while (elapsedTime < FadeTime)
            {
                float newAlpha = Mathf.Lerp(1f, 0f, elapsedTime / FadeTime);
                Tween_GO.color = new Color(startColor.r, startColor.g, startColor.b, newAlpha);

                elapsedTime += Time.unscaledDeltaTime; // 使用 unscaledDeltaTime 确保在游戏暂停时也能继续
                yield return null;
            }

            Tween_GO.color = Color.clear; // 确保颜色完全透明
        }
        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
