/*
 * Adds Transform extension methods that search a hierarchy depth-first. One finds a descendant by
 * name, and the other collects every descendant that has a given component type into a list the
 * caller supplies.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FrameWorkHelper
{
    /// <summary>
    /// Transform 的扩展方法
    /// 目前封装了
    /// 在子物体中通过名字查找子物体
    /// 递归查找所有子物体中的component 返回结果集
    /// </summary>
    public static class TransformHelper
    {
        /// <summary>
        /// 在子物体中通过名字查找子物体
        /// </summary>
        /// <param name="CurrentTransform"> 当前实例</param>
        public static Transform FindChildByName(this Transform CurrentTransform, string Name)
        {
            // Checks direct children first, then recurses into each child in order. A direct match
            // wins over deeper ones, and null is returned if nothing matches. Find also accepts a
            // path such as "a/b".
            Transform TargetTransform = CurrentTransform.Find(Name);
            if (TargetTransform != null) return TargetTransform;
            for (int i = 0; i < CurrentTransform.childCount; i++)
            {
                TargetTransform = CurrentTransform.GetChild(i).FindChildByName(Name);
                if (TargetTransform != null) return TargetTransform;
            }
            return null;
        }

        /// <summary>
        /// 递归查找所有子物体中的component 返回结果集
        /// </summary>
        /// <param name="CurrentTransform">当前transform</param>
        /// <param name="ResultList">结果集</param>
        public static void FindAllComponentInChilden<T>(this Transform CurrentTransform, List<T> ResultList)
        {
            // The root itself is not checked, and results are appended without clearing the list,
            // each parent before its children.
            for (int i = 0; i < CurrentTransform.childCount; i++)
            {

                if (CurrentTransform.GetChild(i).GetComponent<T>() != null)
                {
                    ResultList.Add(CurrentTransform.GetChild(i).GetComponent<T>());
                }
                FindAllComponentInChilden(CurrentTransform.GetChild(i), ResultList);
            }
        }
    }
}
