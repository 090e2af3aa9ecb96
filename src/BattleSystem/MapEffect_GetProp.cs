/*
 * Value selects the prop and Value_1 is the amount. The text fills {0} with that prop's PropName
 * and {1} with Value_1.
 */
using FrameWorkHelper;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class MapEffect_GetProp : MapEffectMotherClass
    {
        public override string GetEffectString(MapEffectRecorder mapEffectRecorder)
        {
            return string.Format(TextHelper.GetTureText(mapEffectRecorder.MapEffectEnum.ToString()), OverAllData_Controller.GetProp(mapEffectRecorder.Value).PropName, mapEffectRecorder.Value_1);
        }

        public override void Trriger(int MapID, MapEffectRecorder mapEffectRecorder)
        {
            // Value_1 is cast to long before GameRecorder.ChangeProp receives it together with the
            // prop chosen by Value.
            OverAllData_Controller.GameRecorder.ChangeProp(mapEffectRecorder.Value, (long)mapEffectRecorder.Value_1, true, true);
        }
    }
}
