/*
 * Unlocks the achievement with ID AC1 through Steamworks when this component starts.
 */
using UnityEngine;

namespace FrameWorkHelper
{
    public class ACUnLockSteam : MonoBehaviour
    {
        private void Start()
        {

            UnlockAchievement("AC1");//启动游戏
        }

        public static void UnlockAchievement(string achievementID)
        {
            if (SteamManager.Initialized)
            {
                // Stats are stored only when SetAchievement reports success.
                if (Steamworks.SteamUserStats.SetAchievement(achievementID))
                {
                    Steamworks.SteamUserStats.StoreStats();
                }
            }
            else
            {
                Debug.Log("无法连接到Steam数据库，解锁成就失败,不影响游玩");
            }
        }
    }
}
