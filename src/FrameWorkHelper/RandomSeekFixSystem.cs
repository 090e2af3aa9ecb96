/*
 * Deterministic random helpers: each call builds a fresh System.Random from the seed, so equal
 * seeds and arguments return equal lists.
 */
using System.Collections.Generic;

namespace FrameWorkHelper
{
    /// <summary>
    /// 固定种子的随机:同一个种子(如层数)总得到同样的结果
    /// </summary>
    public static class RandomSeekFixSystem
    {
        /// <summary>
        /// Count 个 Min 到 Max(含)之间不重复的整数;范围不够时取完为止
        /// </summary>
        public static List<int> GetFixCountList(int Seed, int Min, int Max, int Count)
        {
            System.Random random = new System.Random(Seed);
            List<int> result = new List<int>();
            // Stops once every value of the range is taken, so Min 1, Max 3, Count 5 returns three
            // values in seed order; Max below Min returns an empty list.
            while (result.Count < Count && result.Count < Max - Min + 1)
            {
                // Next's upper bound is exclusive, hence Max + 1.
                int value = random.Next(Min, Max + 1);
                if (!result.Contains(value))
                {
                    result.Add(value);
                }
            }
            return result;
        }

        /// <summary>
        /// Count 个随机的真假值
        /// </summary>
        public static List<bool> GetFixBoolList(int Seed, int Count)
        {
            System.Random random = new System.Random(Seed);
            List<bool> result = new List<bool>();
            for (int i = 0; i < Count; i++)
            {
                result.Add(random.Next(2) == 0);
            }
            return result;
        }
    }
}
