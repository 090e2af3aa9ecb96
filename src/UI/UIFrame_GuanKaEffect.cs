/*
 * Shows one stage-effect row of a map: the formatted stage number, the effect text produced by the
 * record's reflection class, and a locked or unlocked marker. A stage counts as unlocked when the
 * map's record lists that stage number in GetPropRoundGet.
 */
using FrameWorkHelper;
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec.UI
{
    public class UIFrame_GuanKaEffect : MonoBehaviour
    {
        [SerializeField] UILabel GuanKaShu;
        [SerializeField] UILabel Effect;

        [SerializeField] GameObject Lock;
        [SerializeField] GameObject Open;

        public void SetThisFrame(int MapIndx,MapEffectRecorder mapEffectRecorder)
        {
            gameObject.SetActive(true);

            GuanKaShu.text = string.Format(TextHelper.GetTureText("GuanKa"), mapEffectRecorder.GuanKa);
            Effect.text = mapEffectRecorder.GetReflectionClass().GetEffectString(mapEffectRecorder);

            // Looks up the map record by MapIndx and checks whether this stage's number appears in
            // its collection.
            bool IsUnLock = OverAllData_Controller.GetMapRecorder(MapIndx).GetPropRoundGet.Contains( mapEffectRecorder.GuanKa);

            SetColor(IsUnLock);
        }

        private void SetColor(bool State)
        {
            // Exactly one of the two markers is visible at any time.
            Lock.SetActive(!State);
            Open.SetActive(State);

        }
    }
}
