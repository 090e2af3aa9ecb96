/*
 * Extension helpers over lists and arrays: two in-place sorts built on LINQ's stable ordering,
 * minimum and maximum pickers that share one linear scan in Pick, and small index, clamping and
 * sum helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FrameWorkHelper
{
    /// <summary>
    /// 列表与数组的排序、取最值等扩展方法
    /// </summary>
    public static class ArrayHelper
    {
        /// <summary>
        /// 按键从小到大原地排序(最大的排在最后);排序是稳定的,键相同时保持原来的先后.
        /// </summary>
        public static void OrderByMax<T, TKey>(this List<T> List, Func<T, TKey> Key)
        {
            // The sorted copy is put back into the same list object, so every holder of this
            // reference sees the new order.
            List<T> sorted = List.OrderBy(Key).ToList();
            List.Clear();
            List.AddRange(sorted);
        }

        /// <summary>
        /// 按键从大到小原地排序(最小的排在最后);排序是稳定的,键相同时保持原来的先后.
        /// </summary>
        public static void OrderByMin<T, TKey>(this List<T> List, Func<T, TKey> Key)
        {
            List<T> sorted = List.OrderByDescending(Key).ToList();
            List.Clear();
            List.AddRange(sorted);
        }

        /// <summary>
        /// 键最大的元素;相同时取靠前的,空列表返回默认值.
        /// </summary>
        public static T GetMax<T, TKey>(this List<T> List, Func<T, TKey> Key)
        {
            return Pick(List, Key, 1);
        }

        /// <summary>
        /// 键最小的元素;相同时取靠前的,空列表返回默认值.
        /// </summary>
        public static T GetMin<T, TKey>(this List<T> List, Func<T, TKey> Key)
        {
            return Pick(List, Key, -1);
        }

        /// <summary>
        /// 最大的键值本身;空列表返回默认值.
        /// </summary>
        public static TKey GetMaxByMax<T, TKey>(this List<T> List, Func<T, TKey> Key)
        {
            // The guard is needed because Enumerable.Max throws on an empty sequence of value-type
            // keys.
            return List.Count == 0 ? default : List.Max(Key);
        }

        private static T Pick<T, TKey>(List<T> List, Func<T, TKey> Key, int Sign)
        {
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            T best = default;
            TKey bestKey = default;
            for (int i = 0; i < List.Count; i++)
            {
                TKey key = Key(List[i]);
                // The first element is taken unconditionally; after that only a strictly better
                // key replaces it, and Sign -1 flips each comparison for GetMin. Ties keep the
                // earlier element: keys 3, 5, 5 with Sign 1 keep the second element.
                if (i == 0 || comparer.Compare(key, bestKey) * Sign > 0)
                {
                    best = List[i];
                    bestKey = key;
                }
            }
            return best;
        }

        /// <summary>
        /// 下标是否在列表范围内
        /// </summary>
        public static bool ContainIndex<T>(this List<T> List, int Index)
        {
            return Index >= 0 && Index < List.Count;
        }

        /// <summary>
        /// 按顺序取第 Index 个;超出范围时取最后(或最前)一个.
        /// </summary>
        public static T GetOrder<T>(this List<T> List, int Index)
        {
            // Clamps into 0..Count-1: with 3 items, Index 7 reads item 2 and Index -1 reads item
            // 0.
            return List[Math.Max(0, Math.Min(Index, List.Count - 1))];
        }

        /// <summary>
        /// 求和
        /// </summary>
        public static int CulSum(this int[] Array)
        {
            // Enumerable.Sum over int runs checked, so a total beyond int range throws
            // OverflowException instead of wrapping.
            return Array.Sum();
        }
    }
}
