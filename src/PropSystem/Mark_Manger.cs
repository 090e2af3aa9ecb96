/*
 * Keeps one counter per mark in a list of MarkRecorder entries. GetMaekRecord adds a zero-count
 * record whenever no entry matches, so even a plain read through GetMakeCount creates the mark.
 * Both reading and adding reset a negative count to int.MaxValue - 1.
 */
using System;
using System.Collections.Generic;

namespace SyviTec.PropSystem
{
    /// <summary>
    /// 标记记录
    /// </summary>
    [Serializable]
    public class MarkRecorder
    {
        public Mark_Enum Mark_Enum;
        /// <summary>
        /// Starts at zero.
        /// </summary>
        public int Count;

        public MarkRecorder(Mark_Enum mark_Enum)
        {
            Mark_Enum = mark_Enum;
        }
    }

    /// <summary>
    /// 标记管理器
    /// </summary>
    [Serializable]
    public class Mark_Manger
    {
        public List<MarkRecorder> markRecorders;

        public Mark_Manger()
        {
            markRecorders = new List<MarkRecorder>();
        }
        /// <summary>
        /// 获取标记记录
        /// </summary>
        public MarkRecorder GetMaekRecord(Mark_Enum mark_Enum)
        {
            // Linear scan; the first record with a matching mark is returned.
            foreach (MarkRecorder markRecorder in markRecorders)
            {
                if (markRecorder.Mark_Enum == mark_Enum) { 
                    return markRecorder;
                }
            }
            // 找不到就说明是新的，创建
            markRecorders.Add(new MarkRecorder(mark_Enum));
            // The recursive call finds the record just appended, so it ends after one more scan.
            return GetMaekRecord(mark_Enum);
        }

        /// <summary>
        /// 获取次数
        /// </summary>
        public int GetMakeCount(Mark_Enum mark_Enum)
        {
            int num = GetMaekRecord(mark_Enum).Count;
            // A negative count is rewritten to int.MaxValue - 1, but this call still returns the
            // value read before the rewrite.
            if (num > int.MaxValue || num<0)
            {
                GetMaekRecord(mark_Enum).Count = int.MaxValue - 1;
            }
            return num;
        }

        /// <summary>
        /// 增加标记
        /// </summary>
        public void AddMake(Mark_Enum mark_Enum, int Value = 1)
        {
            // int addition wraps in the default unchecked context: a count of int.MaxValue plus 1
            // turns negative, and the check below then sets int.MaxValue - 1. A negative Value
            // that takes the count below zero is caught by the same check.
            GetMaekRecord(mark_Enum).Count += Value;
            int num = GetMaekRecord(mark_Enum).Count;
            if (num > int.MaxValue || num < 0)
            {
                GetMaekRecord(mark_Enum).Count = int.MaxValue -1;
            }
        }
    }
}
