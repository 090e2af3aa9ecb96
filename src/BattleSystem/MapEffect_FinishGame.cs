/*
 * Translates the effect enum name as a template, filling {0} with Value. Trriger adds Value to
 * TongGuanDianShu in the in-game player setting.
 */
using FrameWorkHelper;
using SyviTec.BattleSystem;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public class MapEffect_FinishGame : MapEffectMotherClass
    {
        public override string GetEffectString(MapEffectRecorder mapEffectRecorder)
        {
            return string.Format(TextHelper.GetTureText(mapEffectRecorder.MapEffectEnum.ToString()), mapEffectRecorder.Value);
        }

        public override void Trriger(int MapID, MapEffectRecorder mapEffectRecorder)
        {
            OverAllData_Controller.PlayerSetting_OnGame.TongGuanDianShu += mapEffectRecorder.Value;

            // Saving right after the addition writes the new total to the settings file straight
            // away.
            PlayerSetting.SaveToFile();
        }
    }
}
