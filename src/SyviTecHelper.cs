/*
 * Holds map settings and drop tables as serializable data, which are edited as a ScriptableObject
 * asset. Each Drop_Recorder stores a prop ID, a count and a drop chance in parts per thousand.
 * DropOrNot rolls against that chance scaled by a percentage bonus, and DropOrNot_XunBao rolls
 * against it raised by a flat bonus. GetDrop and GetDropByCount turn a record into a PropRecorder.
 * Map_Data picks the enemy ID and the drop list for a PinZhi value: 2 selects JingYing, 3 selects
 * Boss and anything else falls back to LouLou.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.BattleSystem;
using SyviTec.PropSystem;


namespace SyviTec
{
    [System.Serializable]
    public class Drop_Recorder
    {
        public int Prop_ID;
        public int Prop_Nums;
        public int Drop_Percent; //掉落概率

        public Drop_Recorder() { }

        public Drop_Recorder(int _id, int nums, int percent)
        {
            Prop_ID = _id;
            Prop_Nums = nums;
            Drop_Percent = percent;
        }

        // 掉落或不掉落
        public bool DropOrNot(int Addition = 0)
        {
            // Random.Range with int arguments never returns the upper bound, so it yields 0 to
            // 999; a true chance of 1000 always drops, and a chance of 0 or less never does.
            return UnityEngine.Random.Range(0, 1000) < GetTrueDrop(Addition);
        }

        public bool DropOrNot_XunBao(int Addition = 0)
        {
            return UnityEngine.Random.Range(0, 1000) < GetTrueDrop_1(Addition);
        }

        public int GetTrueDrop(int Addition)
        {
            // Percentage bonus. Drop_Percent 200 with Addition 50 gives 200 * 150 / 100 = 300, a
            // 30% chance. The 1f keeps the sum in floating point, so the result is rounded rather
            // than truncated.
            var temp = Mathf.RoundToInt(Drop_Percent * 1f * (Addition + 100) / 100);
            if (temp > 1000)
            {
                temp = 1000;
            }
            return temp;
        }


        public int GetTrueDrop_1(int Addition)
        {
            // Flat bonus in the same per-thousand units, so 200 + 50 = 250. Only the top is
            // clamped; a negative sum simply never passes the roll.
            var temp = Drop_Percent + Addition;
            if (temp > 1000)
            {
                temp = 1000;
            }
            return temp;
        }



        public PropRecorder GetDrop(int CountADD=0)
        {
            // CountADD is added to the configured count, and the drop chance is not consulted
            // here.
            return new PropRecorder(Prop_ID, Prop_Nums+ CountADD);
        }

        public PropRecorder GetDropByCount(long Count)
        {
            // Gives the expected yield of Count rolls without rolling. The long cast keeps the
            // product from overflowing int, and integer division truncates. For example, Prop_Nums
            // 3, Drop_Percent 250 and Count 10 give 7500 / 1000 = 7.
            var Finalnums = ((long)Prop_Nums * Drop_Percent * Count / 1000);
            if (Finalnums > 0)
            {
                return new PropRecorder(Prop_ID, Finalnums);
            }
            else
            {
                // A yield of zero or less returns an empty record with ID 0 rather than null.
                return new PropRecorder(0, 0L);
            }
        }
    }

    [System.Serializable]
    [CreateAssetMenu(fileName = "地图配置文件", menuName = "数据编辑/地图配置文件")]
    public class MapSettingData_Config : ScriptableObject
    {
        public List<Map_Data> map_Datas;
    }

    [System.Serializable]
    public class Map_Data
    {
        public int MapID;
        /// <summary>
        /// Rebuilt on every read from a text key formed from MapID, such as Map_Name_5.
        /// </summary>
        public string Map_Name => FrameWorkHelper.TextHelper.GetTureText($"Map_Name_{MapID}");

        public Sprite Map_Pic;

        public Sprite Map_Pic_S_Color;

        public Sprite Map_Pic_S_WhiteBlack;

        //支持在不同的地图，配置不同的模版id，比如勇士，打不同的怪有不同的掉落
        public int LouLou_ID;

        public int JingYing_ID;

        public int Boss_ID;


        public int BaseRound;

        public double ChengZhangSpeed;

        public List<Drop_Recorder> LouLouDrop;

        public List<Drop_Recorder> JingYingDrop;

        public List<Drop_Recorder> BossDrop;

        public List<MapEffectRecorder> mapEffectRecorders;

        public ShengShouData ShengShouData;

        public List<Drop_Recorder> GetDrop(int PinZhi)
        {
            // PinZhi 2 and 3 select the JingYing and Boss lists; every other value, including 0
            // and any larger number, gets LouLou.
            if (PinZhi == 2)
            {
                return JingYingDrop;
            }
            else if (PinZhi == 3)
            {
                return BossDrop;
            }
            else
            {
                return LouLouDrop;
            }
        }

        /// <summary>
        /// Uses the same PinZhi mapping as GetDrop, so an enemy ID and its drop list always come
        /// from the same tier.
        /// </summary>
        public int GetEnemy(int PinZhi)
        {
            if (PinZhi == 2)
            {
                return JingYing_ID;
            }
            else if (PinZhi == 3)
            {
                return Boss_ID;
            }
            else
            {
                return LouLou_ID;
            }
        }
    }

}
