/*
 * Base for map effects. Each one builds its display text from a MapEffectRecorder and applies
 * itself to a map by ID.
 */
using FrameWorkHelper;
using SyviTec.CharacterSystem;

namespace SyviTec.BattleSystem
{
    public abstract class MapEffectMotherClass
    {
        public abstract string GetEffectString(MapEffectRecorder mapEffectRecorder);

        public abstract void Trriger(int MapID, MapEffectRecorder mapEffectRecorder);
    }
}
