/*
 * Stores a learned skill's ID and level; GetShenTong resolves the ID through
 * CharacterHelper.ShenTongDic.
 */
using System;


namespace SyviTec.CharacterSystem
{
    /// <summary>
    /// 神通录制器
    /// </summary>
    [Serializable]
    public class ShenTongRecord
    {
        public int ShenTong_ID;
        public int Level;

        public ShenTong GetShenTong()
        {
            return CharacterHelper.ShenTongDic [this.ShenTong_ID];
        }
    }
}
