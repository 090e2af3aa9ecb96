/*
 * Keeps a character's battle properties as a list with one BattleData_Recorder per
 * PropertyTypeEnum value, each holding a double base and a long percent bonus. Writes go through
 * ChangeProprtyValue, which finds the recorder with GetData and calls its ChangeValue. Reads go
 * through GetFinalValue, which may add a bound master's base and percent before GetFinal combines
 * them. For each property, the Percent flag of its config setting decides in both ChangeValue and
 * GetFinal whether the percent bonus is used. Property_Recorder is a separate fixed reading used
 * to compare two values and to give a score.
 */
using System;
using System.Collections.Generic;
using System.Numerics;


namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 属性记录管理器,
    /// </summary>
    [Serializable]
    public class BattleData_Manager
    {
        /// <summary>
        /// 记录表
        /// </summary>
        public List<BattleData_Recorder> battleData_Recorders_List;

        /// <summary>
        /// The parameterless constructor leaves the list empty. One of the Initail methods or
        /// InitailForBattle must fill it before GetData can find anything.
        /// </summary>
        public BattleData_Manager()
        {
            battleData_Recorders_List = new List<BattleData_Recorder>();
        }

        /// <summary>
        /// Replaces any existing list with one zero-based recorder per enum value, so earlier
        /// changes are lost.
        /// </summary>
        public void Initail_NPC()
        {
            battleData_Recorders_List = new List<BattleData_Recorder>();

            foreach (PropertyTypeEnum item in Enum.GetValues(typeof(PropertyTypeEnum)))
            {
                battleData_Recorders_List.Add(new BattleData_Recorder(item, 0));
            }
        }

        /// <summary>
        /// Same as Initail_NPC, except that each base starts at the Initail_Value from that
        /// property's config setting.
        /// </summary>
        public void Initail_SyviTec()
        {
            battleData_Recorders_List = new List<BattleData_Recorder>();

            foreach (PropertyTypeEnum item in Enum.GetValues(typeof(PropertyTypeEnum)))
            {
                battleData_Recorders_List.Add(new BattleData_Recorder(item,
                    ConfigDataControllerCenter.Instance.GetPropertySetting(item).Initail_Value));
            }
        }

        /// <summary>
        /// 战斗前整体数据初始化
        /// </summary>
        public void InitailForBattle(Character character)
        {
            // An unset or empty table is rebuilt with zero values, so the loops below always have
            // one recorder per property.
            if (battleData_Recorders_List == null || battleData_Recorders_List.Count < 1)
            {
                battleData_Recorders_List = new List<BattleData_Recorder>();
                foreach (PropertyTypeEnum item in Enum.GetValues(typeof(PropertyTypeEnum)))
                {
                    battleData_Recorders_List.Add(new BattleData_Recorder(item, 0));
                }
            }

            foreach (var item in battleData_Recorders_List)
            {
                item.Base_Value = item.PercentAddition = 0;
            }

            foreach (var item in battleData_Recorders_List)
            {
                // Reads the character's own table, with the character also passed as the
                // perspective, so a bound SyviTec's values include its master's values. The
                // result is stored as this table's base, with the percent set to 0.
                item.Base_Value = (double) character.BattleData_Manager.GetFinalValue(item.PropertyTypeEnum, character);
            }
        }

        /// <summary>
        /// 获取记录表中的数据
        /// </summary>
        public BattleData_Recorder GetData(PropertyTypeEnum propertyTypeEnum)
        {
            // Linear search that returns the first recorder of that type. If there is none, it
            // logs and returns null.
            foreach (var item in battleData_Recorders_List)
            {
                if (item.PropertyTypeEnum == propertyTypeEnum)
                {
                    return item;
                }
            }

            UnityEngine.Debug.Log("出错,找不到目标属性" + propertyTypeEnum.ToString());
            return null;
        }

        /// <summary>
        /// 对记录表内属性进行改变
        /// </summary>
        public void ChangeProprtyValue(PropertyTypeEnum propertyTypeEnum, double Value, bool percent = false, bool Add = true)
        {
            GetData(propertyTypeEnum).ChangeValue(Value, percent, Add);
        }

        /// <summary>
        /// 获取属性最终数值
        /// </summary>
        public BigInteger GetFinalValue(PropertyTypeEnum propertyTypeEnum, Character character_SyviTec = null)
        {
            //如果该NPC是英灵,则以英灵的视角看最终属性值
            BigInteger Input_Base = new BigInteger();
            // Stays zero, like Input_Base, unless the perspective character is a Character_SyviTec
            // whose Master_ID is not -1.
            long Input_Persent = 0;
            if (character_SyviTec != null && character_SyviTec is Character_SyviTec)
            {
                var CharacterSyviTec = character_SyviTec as Character_SyviTec;
                if (CharacterSyviTec != null && CharacterSyviTec.Master_ID != -1)
                {
                    // The master's recorder contributes its rounded base and its percent, which
                    // GetFinal adds to this table's own base and percent.
                    var temp = (character_SyviTec as Character_SyviTec).GetMasterPropertyFinal(propertyTypeEnum);
                    Input_Base = temp.True_Base_Value;
                    Input_Persent = temp.PercentAddition;
                }
            }

            // Example: own base 100, master base 50, own percent 20 and master percent 10 give
            // (100+50)*(100+20+10)/100 = 195 for a property whose config Percent is false.
            return GetData(propertyTypeEnum).GetFinal(Input_Base, Input_Persent);
        }
    }


    /// <summary>
    /// 战斗属性记录器，用于对每个属性进行计算
    /// </summary>
    [Serializable]
    public class BattleData_Recorder
    {
        public PropertyTypeEnum PropertyTypeEnum;

        public double Base_Value;
        public long PercentAddition;

        public BattleData_Recorder(PropertyTypeEnum Type, double _BaseValue)
        {
            this.PropertyTypeEnum = Type;
            Base_Value = _BaseValue;
        }

        /// <summary>
        /// Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4 before
        /// the cast.
        /// </summary>
        public BigInteger True_Base_Value
        {
            get { return (BigInteger) Math.Round(Base_Value); }
        }

        /// <summary>
        /// 获取最终值
        /// </summary>
        public BigInteger GetFinal(BigInteger OtherBase = new BigInteger(), long LongerPercentAddition = 0)
        {
            // When the property's config Percent flag is set, both percent values are ignored and
            // the sum of bases is floored at 0. For example, 30 plus -50 returns 0.
            if (ConfigDataControllerCenter.Instance.GetPropertySetting(PropertyTypeEnum).Percent)
            {
                BigInteger temp_Value = True_Base_Value + OtherBase;
                if (temp_Value < 0)
                {
                    return 0;
                }
                else
                {
                    return temp_Value;
                }
            }
            else
            {
                // BigInteger division truncates toward zero, so 7*150/100 gives 10. There is no
                // floor at 0 on this path, so a negative base sum can give a negative result.
                return (True_Base_Value + OtherBase) * (100 + PercentAddition + LongerPercentAddition) / 100;
            }
        }

        /// <summary>
        /// With config Percent set, Value always moves Base_Value and the Percent argument is
        /// ignored. Otherwise Percent chooses between Base_Value and PercentAddition, and Add
        /// chooses the sign.
        /// </summary>
        public void ChangeValue(double Value, bool Percent, bool Add = true)
        {
            //当类型为精确运算时
            if (ConfigDataControllerCenter.Instance.GetPropertySetting(PropertyTypeEnum).Percent)
            {
                if (Add)
                {
                    Base_Value += Value;
                }
                else
                {
                    Base_Value -= Value;
                }
            }
            else
            {
                if (Add)
                {
                    if (Percent == false)
                    {
                        Base_Value += Value;
                    }
                    else
                    {
                        // Percent amounts are rounded with banker's rounding before they join the
                        // long, so 12.5 adds 12.
                        PercentAddition += (long) Math.Round(Value);
                    }
                }
                else
                {
                    if (Percent == false)
                    {
                        Base_Value -= Value;
                    }
                    else
                    {
                        PercentAddition -= (long) Math.Round(Value);
                    }
                }
            }
        }
    }

    public struct Property_Recorder
    {
        public PropertyTypeEnum PropertyTypeEnum;
        public long Value;
        public CompareResult CompareResult;
        public bool Percent;


        public Property_Recorder(PropertyTypeEnum ProperType, long PropertyValue, bool _Percent)
        {
            PropertyTypeEnum = ProperType;
            Value = PropertyValue;
            CompareResult = CompareResult.Same;
            Percent = _Percent;
        }

        /// <summary>
        /// Leaves CompareResult untouched when the other reading is of a different property or
        /// Percent kind. Otherwise Up means this Value is larger, so 120 against 100 gives Up.
        /// </summary>
        public void Compare(Property_Recorder property_Recorder)
        {
            if (property_Recorder.PropertyTypeEnum != PropertyTypeEnum) return;
            if (Percent != property_Recorder.Percent)
            {
                return;
            }
            else
            {
                if (Value > property_Recorder.Value)
                {
                    CompareResult = CompareResult.Up;
                }
                else if (Value < property_Recorder.Value)
                {
                    CompareResult = CompareResult.Down;
                }
                else
                {
                    CompareResult = CompareResult.Same;
                }
            }
        }

        /// <summary>
        /// Lucky counts 500 per point, so a Lucky of 3 scores 1500; other properties score their
        /// own value. The long is cast to int, which wraps rather than throws in an unchecked
        /// context.
        /// </summary>
        public int GetPinFen()
        {
            if (PropertyTypeEnum == PropertyTypeEnum.Lucky)
            {
                return ((int) Value) * 500;
            }
            else
            {
                return (int) Value;
            }
        }
    }
}
