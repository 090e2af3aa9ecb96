/*
 * Describes one lineup bond: its type, a list of thresholds each paired with an effect, and its
 * display text keys. GetCount counts how many nonzero slots of a ZhenRongData carry this bond's
 * type, according to the config center's YuLingIndex_Dic. TrrigerEffect uses that count to pick
 * the effect of the highest threshold reached. GetNextCount gives the next threshold to aim for.
 * GetJiBanEffectString builds the colour-tagged list of every threshold's effect for display.
 */
using FrameWorkHelper;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using SyviTec.PropSystem;

namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 英灵羁绊配置表
    /// </summary>
    [Serializable]
    public class ZhenRong_JiBan : IIndexID
    {
        public List<JiBanData> jiBanDatas;
        public int _id;
        public int ID { get => _id; set => _id = value; }
        public String GetName
        {
            get
            {
                // The text key is built from ID; ID 3 gives "JiBan_Name_3", and GetMinName
                // likewise gives "JiBan_MinName_3".
                return FrameWorkHelper.TextHelper.GetTureText(String.Format("JiBan_Name_{0}", ID));
            }
        }

        public String GetMinName
        {
            get
            {
                return FrameWorkHelper.TextHelper.GetTureText(String.Format("JiBan_MinName_{0}", ID));
            }
        }
        public SyviTecTypeEnum SyviTecTypeEnum;
        public ZhenRongJiBanTypeEnum ZhenRongJiBanTypeEnum;

        public virtual int GetCount(ZhenRongData zhenRongData)
        {
            int GetCount = 0;
            // Slots holding 0 are skipped as empty. Any other value is used as a key into
            // YuLingIndex_Dic, so it must be present there.
            for (int i = 0; i < zhenRongData.ZhenRong.Length; i++)
            {
                if (zhenRongData.ZhenRong[i] != 0)
                {
                    if (ConfigDataControllerCenter.Instance.YuLingIndex_Dic[zhenRongData.ZhenRong[i]].ZhenRongJiBanTypeEnum.Contains(ZhenRongJiBanTypeEnum))
                    {
                        GetCount += 1;
                    }
                }
            }
            return GetCount;
        }

        /// <summary>
        /// Returns the first Count greater than CurCount in list order, so jiBanDatas is expected
        /// to be in ascending Count order. With thresholds 2, 4, 6 and CurCount 3 it returns 4.
        /// With CurCount 6 it returns 6, since no threshold is larger.
        /// </summary>
        public int GetNextCount(int CurCount)
        {
            for (int i = 0; i < jiBanDatas.Count; i++)
            {
                if (jiBanDatas[i].Count > CurCount)
                {
                    return jiBanDatas[i].Count;
                }
            }
            return CurCount;
        }

        public virtual EffectRecoder TrrigerEffect(ZhenRongData zhenRongData)
        {
            int GetCount = this.GetCount(zhenRongData);
            // Walks down from the current count so that the highest reached threshold wins. With
            // thresholds 2 and 4 and a count of 5, i=5 finds nothing, then i=4 matches and that
            // effect is returned. A count of zero, or one below every threshold, yields null.
            for (int i = GetCount; i > 0; i--)
            {
                foreach (var item in this.jiBanDatas)
                {
                    if (item.Count == i)
                    {
                        return item.EffectRecoder;
                    }
                }
            }
            return null;
        }

        public String GetJiBanEffectString(int Count)
        {
            // Every line starts in the first hex tag. The entry whose Count equals the argument is
            // wrapped in the second tag, and the first tag is restored after it. Lines are joined
            // with a newline, with none after the last.
            string JieSuoCount = "[9A9A9A]";
            for (int i = 0; i < jiBanDatas.Count; i++)
            {
                if (jiBanDatas[i].Count == Count)
                {
                    JieSuoCount += "[D48E45]";
                }
                JieSuoCount+=jiBanDatas[i].GetJiBanEffectString();
                if (jiBanDatas[i].Count == Count)
                {
                    JieSuoCount += "[9A9A9A]";
                }
                if (i != jiBanDatas.Count - 1)
                {
                    JieSuoCount += "\n";
                }
            }
            return JieSuoCount;
        }
    }
    [Serializable]
    public class JiBanData
    {
        public int Count;
        public EffectRecoder EffectRecoder;

        public JiBanData(int _count, EffectRecoder effectRecoders)
        {
            Count = _count;
            EffectRecoder = effectRecoders;
        }
        public String GetJiBanEffectString()
        {
            // The effect's reflection class formats this record's text.
            return EffectRecoder.GetReflectionClass().GetUseEffect(EffectRecoder);
        }


    }

}
