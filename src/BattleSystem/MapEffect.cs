/*
 * Map effects are small handler classes chosen by name at run time. A MapEffectRecorder holds an
 * effect kind and its values, builds the matching MapEffect_ handler from the enum name, and calls
 * its Trriger to change a MapRecorder. The handlers also build a display string from a localized
 * template keyed by the enum name.
 */
using FrameWorkHelper;
using System;
using UnityEngine;
using SyviTec.CharacterSystem;
using SyviTec.PropSystem;
namespace SyviTec.BattleSystem
{
    /// <summary>
    /// 扫荡收益加成
    /// </summary>
    public class MapEffect_SaoDangShouyi : MapEffectMotherClass
    {
        public override string GetEffectString(MapEffectRecorder mapEffectRecorder)
        {
            return string.Format(TextHelper.GetTureText(mapEffectRecorder.MapEffectEnum.ToString()), mapEffectRecorder.Value);
        }
        public override void Trriger(int MapID, MapEffectRecorder mapEffectRecorder)
        {
            MapRecorder mapRecorder = OverAllData_Controller.GetMapRecorder(MapID);
            // Adds to the triggering map's sweep percentage, which MapRecorder.AddTimer reads
            // through GetSaoDangShouYi. Each call stacks, so a value of 20 triggered twice gives
            // 40.
            mapRecorder.SaoDangAddition_Percent += mapEffectRecorder.Value;
        }

    }

    /// <summary>
    /// 扫荡地图解锁
    /// </summary>
    public class MapEffect_SaoDangUnLoad : MapEffectMotherClass
    {
        public override string GetEffectString(MapEffectRecorder mapEffectRecorder)
        {
            return string.Format(TextHelper.GetTureText(mapEffectRecorder.MapEffectEnum.ToString()), mapEffectRecorder.Value);
        }
        public override void Trriger(int MapID, MapEffectRecorder mapEffectRecorder)
        {
            MapRecorder mapRecorder = OverAllData_Controller.GetMapRecorder(MapID);
            mapRecorder.SaoDangOpen = true;
        }

    }
    /// <summary>
    /// 地图解锁
    /// </summary>
    public class MapEffect_UnloadMap : MapEffectMotherClass
    {
        public override string GetEffectString(MapEffectRecorder mapEffectRecorder)
        {
            // The template is filled with the localized name of the map whose ID is Value, not
            // with a number.
            return string.Format(TextHelper.GetTureText(mapEffectRecorder.MapEffectEnum.ToString()) ,
                                    TextHelper.GetTureText(OverAllData_Controller.GetMapRecorder(mapEffectRecorder.Value).Map_Data.Map_Name));
        }
        public override void Trriger(int MapID, MapEffectRecorder mapEffectRecorder)
        {
            // Unlocks the map whose ID is in Value. The MapID passed in, which is the map where
            // the effect fired, is not used here.
            MapRecorder mapRecorder = OverAllData_Controller.GetMapRecorder(mapEffectRecorder.Value);
            mapRecorder.Open = true;
        }

    }

    [Serializable]
    public class MapEffectRecorder
    {
        public int GuanKa;
        public MapEffectEnum MapEffectEnum;
        public int Value;
        public int Value_1;
        public MapEffectMotherClass GetReflectionClass()
        {
            // The class name is built from the enum member's name. For example, UnloadMap resolves
            // to SyviTec.BattleSystem.MapEffect_UnloadMap, so each enum member needs a handler
            // class with exactly that suffix.
            return ReflectionClasstFactory.CreatReflectionClassObject<MapEffectMotherClass>(string.Format("SyviTec.BattleSystem.MapEffect_{0}", MapEffectEnum), true);
        }

        public void TrrigerThisEffect(int MapID)
        {
            GetReflectionClass().Trriger(MapID, this);
        }
    }
}
