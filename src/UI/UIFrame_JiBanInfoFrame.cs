/*
 * Shows one bond tier: its required head count with a 人 suffix, its effect text, and whether the
 * current member count reaches that requirement.
 */
using UnityEngine;
using SyviTec.CharacterSystem;

namespace SyviTec.UI
{
    public class UIFrame_JiBanInfoFrame : MonoBehaviour
    {
        [SerializeField]
        UILabel HumandCount;

        [SerializeField]
        GameObject Trriger_GO;

        [SerializeField]
        GameObject Un_Trriger_GO;

        [SerializeField]
        UILabel Effect;

        public void SetThisFrame(int CurTrrigerCount, JiBanData jiBanData)
        {
            gameObject.SetActive(true);
            HumandCount.text = $"{jiBanData.Count}人";
            Effect.text = jiBanData.GetJiBanEffectString();
            // The tier is reached when the current count is at least the tier's Count, e.g. 3 of 3
            // triggers but 2 of 3 does not.
            SetAsTrriger(CurTrrigerCount >= jiBanData.Count);
        }

        void SetAsTrriger(bool state)
        {
            Trriger_GO.SetActive(state);
            Un_Trriger_GO.SetActive(!state);
            // Reached tiers are orange (255,72,0) and others grey (154,154,154), scaled from 0–255
            // to Unity's 0–1 range.
            if (state)
            {
                Effect.color = new Color(255 / 255f, 72 / 255f, 0 / 255f, 1);
            }
            else
            {
                Effect.color = new Color(154 / 255f, 154 / 255f, 154 / 255f, 1);
            }

        }
    }
}
