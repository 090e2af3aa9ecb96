/*
 * Translates the effect enum name as a template, filling {0} with Value. Trriger adds Value to the
 * map's DropAddition_Percent.
 */
using FrameWorkHelper;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class MapEffect_DropPercent : MapEffectMotherClass
    {
        public override string GetEffectString(MapEffectRecorder mapEffectRecorder)
        {
            return string.Format(TextHelper.GetTureText(mapEffectRecorder.MapEffectEnum.ToString()), mapEffectRecorder.Value);
        }

        public override void Trriger(int MapID, MapEffectRecorder mapEffectRecorder)
        {
            // Adds rather than assigns, so every call raises the percentage again.
            OverAllData_Controller.GetMapRecorder(MapID).DropAddition_Percent += mapEffectRecorder.Value;
        }
    }
}
