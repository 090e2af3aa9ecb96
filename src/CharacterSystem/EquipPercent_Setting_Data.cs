/*
 * Keeps per-quality forging settings in a ScriptableObject asset and turns them into quality
 * weights for a given level. EquipLevel_PercentTable gives each configured quality one weight
 * slot. On construction it fills the slots from the highest quality down out of a pool of 1000.
 * GetPinZhi then rolls a quality against those weights, and slot i holds quality i + 1.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UnityEngine;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 炼器配置文件
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = "炼器配置文件", menuName = "数据编辑/炼器配置文件")]
    public class EquipPercent_Setting_Data_Config : ScriptableObject
    {
        public List<EquipPercent_Setting_Data> equipPercent_Setting_Datas_List;
    }

    [Serializable]
    public class EquipPercent_Setting_Data
    {
        public int PinZhi;
        /// <summary>
        /// Weight accrues only above this level; PercentLevelAdd is the weight gained for each
        /// level past it.
        /// </summary>
        public int Initail_Level;
        public int PercentLevelAdd;
    }

    [Serializable]
    public class EquipLevel_PercentTable : IIndexID
    {
        public EquipLevel_PercentTable(int _Level)
        {
            Level = _Level;
            Percent = new int[ConfigDataControllerCenter.Instance.EquipPercent_Setting_Data_Config_Dic.Count];
            GeneratePercent(Level);
        }
        public int Level;
        public int[] Percent;

        public int ID { get => Level; set => Level = value; }

        /// <summary>
        /// 控制台输出字符串
        /// </summary>
        /// <returns></returns>
        public string CheckString()
        {
            string s = string.Format("等级是({0}**)", Level);
            for (int i = 0; i < Percent.Length; i++)
            {
                s += string.Format("(品质为{0})概率是{1}", i + 1, Percent[i]);
            }
            s += string.Format("总额是{0}", Percent.CulSum());
            return s;
        }

        /// <summary>
        /// Higher qualities claim weight first, and each claim is clipped to what remains of 1000;
        /// the loop stops at 1000, leaving lower qualities at 0. At level 20, take quality 3 (start
        /// 10, +5) and quality 2 (start 0, +100): quality 3 gets 50, quality 2 wants 2000 but gets
        /// 950, and quality 1 is skipped.
        /// </summary>
        void GeneratePercent(int Level)
        {
            //根据等级分配每个品质的概率（权重）
            for (int i = Percent.Length - 1; i >= 0; i--)
            {
                int Sum = Percent.CulSum();
                if (Sum == 1000)
                {
                    break;
                }
                int InitialLevel = ConfigDataControllerCenter.Instance.GetEquip_SetttingData(i + 1).Initail_Level;
                if (InitialLevel < Level)
                {
                    //应该增加的权重
                    int XiangChaLevel = (Level - InitialLevel) * ConfigDataControllerCenter.Instance.GetEquip_SetttingData(i + 1).PercentLevelAdd;

                    //接下去算一下假如加上去了还有多少剩余权重
                    int YuSheng = 1000 - Sum;
                    if (YuSheng <= XiangChaLevel)
                    {
                        XiangChaLevel = YuSheng;
                    }

                    Percent[i] = XiangChaLevel;
                }
            }

        }


        /// <summary>
        /// 根据权重获取品质
        /// </summary>
        /// <returns></returns>
        public int GetPinZhi()
        {
            // Rolls 1–1000 against running totals: weights [0, 950, 50] map rolls 1–950 to quality
            // 2 and 951–1000 to quality 3. If the weights sum to less than 1000, rolls past the
            // sum fall through to the highest quality.
            int Rand = UnityEngine.Random.Range(1, 1001);
            int MinValue = 0;
            for (int i = 0; i < Percent.Length; i++)
            {
                MinValue += Percent[i];
                if (Rand <= MinValue)
                {
                    return i + 1;
                }
            }
            return Percent.Length;
        }
    }
}
