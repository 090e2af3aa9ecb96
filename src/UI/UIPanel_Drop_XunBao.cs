/*
 * Spawns pooled drop sprites for a list of props and spreads their end points evenly on a circle
 * around an offset start. Dropprop shifts the start by PositionRefire, gets one end point per prop
 * from CalculateDropPositions, and hands each sprite its record, start and end. Spawned sprites
 * are remembered so that OnDisable can call EndMove on those still active in the hierarchy.
 */
using System.Collections.Generic;
using FrameWorkHelper;
using UnityEngine;

namespace SyviTec.UI
{
    public class UIPanel_Drop_XunBao : global::UI.FrameWork.UIWindows
    {
        [SerializeField]
        GameObject Defalut_EndPostion;

        /// <summary>
        /// Radius of the circle of end points, added directly to the start position's x and y.
        /// </summary>
        public float Disatance_Prop_Drop_Seat = 0.1f;

        [SerializeField]
        Vector3 PositionRefire = new Vector3(-40, 160, 0);

       List<UISprite_DropProp_XunBao> uISprite_DropProp_XunBaos;

        public override void Initial()
        {
            base.Initial();
            uISprite_DropProp_XunBaos = new List<UISprite_DropProp_XunBao>();
        }

        public void Dropprop(List<SyviTec.PropSystem.PropRecorder> propRecorders,Vector3 startPosition)
        {
            Vector3 startvec = startPosition + (Vector3)PositionRefire;
            List<Vector3> vector3s = CalculateDropPositions(propRecorders.Count, startvec);
            for (int i = 0; i < propRecorders.Count; i++)
            {
                var DropGameobject = MonoSingleton<GameObjectPool>.Instance.LoadModel<UISprite_DropProp_XunBao>("DropProp_1", this.transform);
                // The Contains check keeps each pooled object listed once, even when the pool
                // returns an object used in an earlier drop.
                if (!uISprite_DropProp_XunBaos.Contains(DropGameobject))
                {
                    uISprite_DropProp_XunBaos.Add(DropGameobject);
                }
                DropGameobject.SetThisFrame(propRecorders[i], startvec, vector3s[i]);
            }

        }


        List<Vector3> CalculateDropPositions(int count, Vector3 startPosition)
        {
            List<Vector3> dropPositions = new List<Vector3>();

            // Example: a count of 4 gives a 90 degree step, so the points sit at 0, 90, 180 and
            // 270 degrees. Max(1, count) avoids dividing by zero when the count is 0; the loop
            // then adds nothing and an empty list is returned.
            float angleStep = 360f / Mathf.Max(1, count);

            for (int i = 0; i < count; i++)
            {
                float angle = angleStep * i * Mathf.Deg2Rad;

                float offsetX = Mathf.Cos(angle) * Disatance_Prop_Drop_Seat;
                float offsetY = Mathf.Sin(angle) * Disatance_Prop_Drop_Seat;

                Vector3 endPosition = startPosition + new Vector3(offsetX, offsetY, 0);
                dropPositions.Add(endPosition);
            }

            return dropPositions;
        }

        public GameObject GetPropEndPotion()
        {
            return Defalut_EndPostion;
        }

        void OnDisable()
        {
            foreach (var item in uISprite_DropProp_XunBaos)
            {
                if (item.gameObject.activeInHierarchy)
                {
                    item.EndMove();
                }
            }
        }
    }
}
