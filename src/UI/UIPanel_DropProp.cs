/*
 * Spawns pooled flying prop icons from a world point and tells each icon where it lands. Dropprop
 * converts the start to UI space and spreads the landing points in a ring, and each icon later
 * asks GetPropEndPotion for its final target by prop ID.
 */
using UI.FrameWork;
using UnityEngine;
using SyviTec.PropSystem;
using System.Collections.Generic;
using FrameWorkHelper;


namespace SyviTec.UI
{
    [System.Serializable]
    public class PropID_ToEndPotion
    {
        public int PropID;
        public GameObject EndPostion;
    }

    public class UIPanel_DropProp : UIWindows
    {
        [SerializeField] private GameObject Defalut_EndPostion;
        [SerializeField] private List<PropID_ToEndPotion> propID_ToEndPotions;
        public float Disatance_Prop_Drop_Seat = 0.1f;



        public void Dropprop(List<PropRecorder> propRecorders, Vector3 startPosition)
        {

            Vector3 start = ToolClass.WorldPosionToUIPositon(startPosition);
            List<Vector3> arrivalPositions = CalculateDropPositions(propRecorders.Count, start);


            for (int i = 0; i < propRecorders.Count; i++)
            {
                var Prop = GameObjectPool.Instance.LoadModel<UISprite_DropProp>("DropProp", transform);
                Prop.SetThisFrame(propRecorders[i], start, arrivalPositions[i]);
            }
        }

        private List<Vector3> CalculateDropPositions(int count, Vector3 startPosition)
        {
            List<Vector3> positions = new List<Vector3>();
            // Points sit evenly on a circle of radius Disatance_Prop_Drop_Seat around the start;
            // e.g. count 4 gives 90° steps and offsets (0.1,0), (0,0.1), (-0.1,0), (0,-0.1).
            // Max(1, count) keeps the division defined when count is 0.
            float angleStep = 360f / Mathf.Max(1, count);

            for (int i = 0; i < count; i++)
            {
                float angle = angleStep * i * Mathf.Deg2Rad;

                float targetX = Mathf.Cos(angle) * Disatance_Prop_Drop_Seat;
                float targetY = Mathf.Sin(angle) * Disatance_Prop_Drop_Seat;

                Vector3 target = startPosition + new Vector3(targetX, targetY, 0);
                positions.Add(target);
            }
            return positions;
        }

        public GameObject GetPropEndPotion(int PropID)
        {
            // The first entry with a matching ID wins; an ID with no entry falls back to the
            // default end object.
            foreach (var l in propID_ToEndPotions)
            {
                if (l.PropID == PropID) return l.EndPostion;
            }
            return Defalut_EndPostion;
        }
    }

}
