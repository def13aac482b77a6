/*
 * Starts the Steam API once and runs its callbacks every frame. If Init fails, isSteamRunning
 * stays false, and both the stats and leaderboard setup and the callback pumping are skipped.
 */
using System;
using Steamworks;

namespace BloodHockey
{
    static class SteamManager
    {
        public static CGameID AppID;
        public static bool isSteamRunning = false;
        public static String steamUserName = "";


        public static void start()
        {
            isSteamRunning = SteamAPI.Init();
            if (isSteamRunning)
            {
                 // The app ID is read only after Init has succeeded.
                 AppID = new CGameID(SteamUtils.GetAppID());

                SteamStats.Initialize();
                Leaderboards.Initialize();
            }

        }
        public static void Update()
        {
            if (isSteamRunning)
            {
                SteamAPI.RunCallbacks();
            }
        }
    }
}
