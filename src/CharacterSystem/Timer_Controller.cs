/*
 * Gathers unscaled time each frame and, once at least PerAdd seconds have built up, passes the
 * whole gathered time times Speed to each character, each map recorder and GameRecorder through
 * AddTimer. For example, 0.35 s gathered with Speed 2 sends 0.7, then the count restarts at 0.
 */
using UnityEngine;
using SyviTec.BattleSystem;

namespace SyviTec.CharacterSystem
{
    public class Timer_Controller : MonoBehaviour
    {

        public float PerAdd = 0.2f;

        public int Speed = 1;

        private float Cul_Time = 0;

        // Update is called once per frame
        void Update()
        {
            Cul_Time += Time.unscaledDeltaTime;
            if (Cul_Time >= PerAdd)
            {
                AddTime(Cul_Time * Speed);
                Cul_Time = 0;
            }
        }

        void AddTime(float Time)
        {
            foreach (var item in OverAllData_Controller.Cha_Dic.Values)
            {
                item.AddTimer(Time);
            }
            foreach (var item in OverAllData_Controller.MapDic.Values)
            {
                item.AddTimer(Time);
            }

            OverAllData_Controller.GameRecorder.AddTimer(Time);
        }
    }
}
