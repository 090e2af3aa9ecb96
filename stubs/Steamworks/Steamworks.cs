// Stand-in for the Steamworks.NET binding and its SteamManager: there is no Steam client here, so
// SteamManager.Initialized is false and the stats calls report failure.
namespace Steamworks
{
    public static class SteamUserStats
    {
        public static bool SetAchievement(string pchName) => false;

        public static bool StoreStats() => false;
    }
}

public class SteamManager : UnityEngine.MonoBehaviour
{
    public static bool Initialized => false;
}
