/*
 * Serializable prize pool for draws, keyed by ChouJiangIndex and tagged with a level and a
 * jiangchi index. Drop weights are in thousandths. GetDropIndex rolls against their running sum,
 * Check logs when they do not total 1000, and GetDropByCount collects each drop's result for a
 * count.
 */
using System.Collections.Generic;
using UnityEngine;
using SyviTec.PropSystem;
using FrameWorkHelper;

namespace SyviTec.ChouJiangSystem
{
    [System.Serializable]
    public class ChouJiangData : IIndexID
    {
        public int ChouJiangIndex;
        public int JiangChi_Index;

        public int Level;
        public List<Drop_Recorder> JiangChi;

        public int ID
        {
            get
            {
                return ChouJiangIndex;
            }
            set
            {
                ChouJiangIndex = value;
            }
        }

        /// <summary>
        /// The roll is 0–999. Example: weights 600, 300, 100 and a roll of 650 miss the first
        /// running sum (600) and hit the second (900), giving index 1. If the weights total less
        /// than the roll, the last index is returned; an empty list gives 0.
        /// </summary>
        public int GetDropIndex()
        {
            int Percent =UnityEngine.Random.Range(0,1000);
            int FinalPercent = 0;
            for (int i = 0; i < JiangChi.Count; i++)
            {
                FinalPercent += JiangChi[i].Drop_Percent;
                if(Percent < FinalPercent)
                {
                    return i;
                }
                if(i == JiangChi.Count-1)
                {
                   
                    
                    return i;
                    
                }
                
            }



            return 0;
        }
        public void Check()
        {
            int Count = 0;
            for (int i = 0; i < JiangChi.Count; i++)
            {
                Count += JiangChi[i].Drop_Percent;
               
              
                
            }
            if(Count != 1000)
            {
                Debug.Log(this.ID.ToString() + "概率不对" + Count.ToString());
            }
        }
        public List<PropRecorder> GetDropByCount(long Count)
        {
            List<PropRecorder> ding = new List<PropRecorder>();
            foreach (var item in JiangChi)
            {
                PropRecorder propRecorder = item.GetDropByCount(Count);
                // Results with PropID 0 are left out of the list.
                if (propRecorder.PropID != 0)
                {
                    ding.Add(propRecorder);
                }
            }


            return ding;
        }



       



    }
}
