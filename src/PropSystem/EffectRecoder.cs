/*
 * Holds one serializable effect entry: an effect kind plus three long parameters and a flag, whose
 * meanings depend on the kind. GetReflectionClass turns the kind into a handler by building the
 * type name SyviTec.PropSystem.PropEffect_<kind> and asking the reflection factory for it, so enum
 * member names must match handler class names. ToEntry reads the three parameters as a battle
 * entry, and CopoyOne copies every field into a new recorder.
 */
using System;

namespace SyviTec.PropSystem
{
    /// <summary>
    /// 效果记录器
    /// </summary>
    [Serializable]
    public class EffectRecoder
    {
        /// <summary>
        /// 效果类型
        /// </summary>
        public EffectNameEnum EffectNameEnum;

        /// <summary>
        /// 参数1
        /// </summary>
        public long Params_1;

        /// <summary>
        /// 参数2
        /// </summary>
        public long Params_2;

        /// <summary>
        /// 参数3
        /// </summary>
        public long Params_3;

        /// <summary>
        /// Extra flag read by the effect handlers, for example to show a percent sign or to apply a
        /// property change as a percentage.
        /// </summary>
        public bool Bool_Value;

        /// <summary>
        /// Parameterless constructor; CopoyOne uses it and then sets every field through an
        /// initializer.
        /// </summary>
        public EffectRecoder()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        public EffectRecoder(EffectNameEnum EffectName, long _Params_1 = 0, long _Params_2 = 0, long _Params_3 = 0, bool value = false)
        {
            EffectNameEnum = EffectName;
            // 第一
            Params_1 = _Params_1;
            // 第二
            Params_2 = _Params_2;
            // 第三
            Params_3 = _Params_3;

            Bool_Value = value;
        }

        /// <summary>
        /// 获取反射结果
        /// </summary>
        public PropEffectMotherClass GetReflectionClass()
        {
            // Example: kind AddMark resolves to SyviTec.PropSystem.PropEffect_AddMark.
            return FrameWorkHelper.ReflectionClasstFactory.CreatReflectionClassObject<PropEffectMotherClass>(string.Format("SyviTec.PropSystem.PropEffect_{0}", EffectNameEnum), true);
        }


        /// <summary>
        /// Params_1 becomes the entry kind, Params_2 the level and Params_3 the stay rounds. Each
        /// long is narrowed to int, so values outside the int range are not kept. A new record is
        /// built on every call.
        /// </summary>
        public SyviTec.BattleSystem.EntryRecord ToEntry()
        {
            return new BattleSystem.EntryRecord() {
                EntryNameEnum = (SyviTec.BattleSystem.EntryNameEnum)(int)Params_1,
                Level = (int)Params_2,
                StayRound = (int)Params_3
            };
        }


        /// <summary>
        /// 生成相同的一个
        /// </summary>
        public EffectRecoder CopoyOne()
        {
            return new EffectRecoder()
            {
                EffectNameEnum = this.EffectNameEnum,
                Params_1 = this.Params_1,
                Params_2 = this.Params_2,
                Params_3 = this.Params_3,
                Bool_Value = this.Bool_Value,
            };
        }


    }
}
