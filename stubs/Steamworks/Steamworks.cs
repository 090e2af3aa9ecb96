// Stand-in for the Steamworks.NET binding and its SteamManager: a running Steam client for the
// achievements. SetAchievement marks an achievement and prints it the first time
// ("Steam: achievement AC1"); StoreStats stores what was set in SteamAchievements.txt beside the saves.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> set = new HashSet<string>();

        static string StoreFile => Path.Combine(UnityEngine.Application.persistentDataPath, "SteamAchievements.txt");

        static bool Stored(string name) => File.Exists(StoreFile) && File.ReadAllLines(StoreFile).Contains(name);

        public static bool SetAchievement(string pchName)
        {
            if (!Stored(pchName) && set.Add(pchName))
            {
                UnityEngine.Debug.output?.Invoke("Steam: achievement " + pchName);
            }
            return true;
        }

        public static bool StoreStats()
        {
            // SetAchievement keeps only names not stored yet.
            Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
            File.AppendAllLines(StoreFile, set);
            set.Clear();
            return true;
        }
    }
}

public class SteamManager : UnityEngine.MonoBehaviour
{
    public static bool Initialized => true;
}
