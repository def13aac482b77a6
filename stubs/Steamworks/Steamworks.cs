// Stand-in for the Steamworks.NET client library (Steam sign-in, stats, achievements and
// leaderboards), written from the game's callers (SteamManager, SteamStats, Leaderboards,
// GameManager and the other SetAchievement/SetStat/GetAchievement callers). No Steam client
// runs here: Init answers that the client is there, stats, achievements and leaderboards live
// in memory for the run (boards start empty), and results of calls are handed to their
// CallResult<T> / Callback<T> on the next SteamAPI.RunCallbacks().
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public struct SteamAPICall_t
    {
        public ulong m_SteamAPICall;
    }

    public struct SteamLeaderboard_t
    {
        public ulong m_SteamLeaderboard;
    }

    public struct SteamLeaderboardEntries_t
    {
        public ulong m_SteamLeaderboardEntries;
    }

    public struct LeaderboardEntry_t
    {
        public int m_nGlobalRank;
        public int m_nScore;
    }

    public struct LeaderboardFindResult_t
    {
        public SteamLeaderboard_t m_hSteamLeaderboard;
    }

    public struct LeaderboardScoresDownloaded_t
    {
        public SteamLeaderboardEntries_t m_hSteamLeaderboardEntries;
        public int m_cEntryCount;
    }

    public struct UserStatsReceived_t
    {
    }

    public struct UserStatsStored_t
    {
    }

    public struct UserAchievementStored_t
    {
    }

    public enum ELeaderboardDataRequest
    {
        k_ELeaderboardDataRequestGlobal,
        k_ELeaderboardDataRequestGlobalAroundUser,
        k_ELeaderboardDataRequestFriends
    }

    public enum ELeaderboardUploadScoreMethod
    {
        k_ELeaderboardUploadScoreMethodKeepBest = 1
    }

    public struct CGameID
    {
        public CGameID(uint appId)
        {
        }
    }

    public static class SteamUtils
    {
        public static uint GetAppID()
        {
            return 0;
        }
    }

    public static class SteamAPI
    {
        static ulong lastCall = 0;
        // Results of calls made since the last RunCallbacks, by call handle, in order.
        static List<KeyValuePair<ulong, object>> pendingResults = new List<KeyValuePair<ulong, object>>();
        static List<object> pendingCallbacks = new List<object>();
        // Set by CallResult<T>.Set: the handler waiting for each call.
        internal static Dictionary<ulong, Action<object>> waiting = new Dictionary<ulong, Action<object>>();
        // Made by Callback<T>.Create: the handlers for each callback type.
        internal static Dictionary<Type, List<Action<object>>> listeners = new Dictionary<Type, List<Action<object>>>();

        public static bool Init()
        {
            return true;
        }

        public static void RunCallbacks()
        {
            // Take the lists first: anything a handler posts waits for the next call.
            List<KeyValuePair<ulong, object>> results = pendingResults;
            List<object> callbacks = pendingCallbacks;
            pendingResults = new List<KeyValuePair<ulong, object>>();
            pendingCallbacks = new List<object>();

            foreach (KeyValuePair<ulong, object> result in results)
            {
                Action<object> handler;
                if (waiting.TryGetValue(result.Key, out handler))
                {
                    waiting.Remove(result.Key);
                    handler(result.Value);
                }
            }
            foreach (object callback in callbacks)
            {
                List<Action<object>> handlers;
                if (listeners.TryGetValue(callback.GetType(), out handlers))
                    foreach (Action<object> handler in handlers.ToArray())
                        handler(callback);
            }
        }

        internal static SteamAPICall_t PostResult(object result)
        {
            SteamAPICall_t call = new SteamAPICall_t();
            call.m_SteamAPICall = ++lastCall;
            pendingResults.Add(new KeyValuePair<ulong, object>(call.m_SteamAPICall, result));
            return call;
        }

        internal static void PostCallback(object callback)
        {
            pendingCallbacks.Add(callback);
        }
    }

    public sealed class CallResult<T>
    {
        Action<T, bool> func;
        ulong call;

        public static CallResult<T> Create(Action<T, bool> func)
        {
            CallResult<T> result = new CallResult<T>();
            result.func = func;
            return result;
        }

        // Waits for one call; setting a new one drops the old.
        public void Set(SteamAPICall_t hAPICall)
        {
            call = hAPICall.m_SteamAPICall;
            ulong thisCall = call;
            SteamAPI.waiting[thisCall] = delegate(object result)
            {
                if (call == thisCall)
                    func((T)result, false);
            };
        }
    }

    public sealed class Callback<T>
    {
        public static Callback<T> Create(Action<T> func)
        {
            List<Action<object>> handlers;
            if (!SteamAPI.listeners.TryGetValue(typeof(T), out handlers))
            {
                handlers = new List<Action<object>>();
                SteamAPI.listeners[typeof(T)] = handlers;
            }
            handlers.Add(delegate(object callback) { func((T)callback); });
            return new Callback<T>();
        }
    }

    public static class SteamUserStats
    {
        static Dictionary<string, int> stats = new Dictionary<string, int>();
        static Dictionary<string, bool> achievements = new Dictionary<string, bool>();
        static List<string> unstoredAchievements = new List<string>();

        // Leaderboard handles are index + 1 in boardNames. The only user here is the local one,
        // so a board holds at most one entry: the local user's kept score.
        static List<string> boardNames = new List<string>();
        static Dictionary<ulong, int> localScores = new Dictionary<ulong, int>();
        // Downloaded entry lists, handle = index + 1.
        static List<LeaderboardEntry_t[]> downloads = new List<LeaderboardEntry_t[]>();

        public static bool RequestCurrentStats()
        {
            SteamAPI.PostCallback(new UserStatsReceived_t());
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            return stats.TryGetValue(pchName, out pData);
        }

        public static bool SetStat(string pchName, int nData)
        {
            stats[pchName] = nData;
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            return achievements.TryGetValue(pchName, out pbAchieved);
        }

        public static bool SetAchievement(string pchName)
        {
            bool achieved;
            if (!achievements.TryGetValue(pchName, out achieved) || !achieved)
            {
                achievements[pchName] = true;
                unstoredAchievements.Add(pchName);
            }
            return true;
        }

        public static bool StoreStats()
        {
            SteamAPI.PostCallback(new UserStatsStored_t());
            foreach (string name in unstoredAchievements)
                SteamAPI.PostCallback(new UserAchievementStored_t());
            unstoredAchievements.Clear();
            return true;
        }

        public static bool ResetAllStats(bool bAchievementsToo)
        {
            stats.Clear();
            if (bAchievementsToo)
            {
                achievements.Clear();
                unstoredAchievements.Clear();
            }
            return true;
        }

        public static SteamAPICall_t FindLeaderboard(string pchLeaderboardName)
        {
            if (!boardNames.Contains(pchLeaderboardName))
                boardNames.Add(pchLeaderboardName);
            LeaderboardFindResult_t result = new LeaderboardFindResult_t();
            result.m_hSteamLeaderboard.m_SteamLeaderboard = (ulong)(boardNames.IndexOf(pchLeaderboardName) + 1);
            return SteamAPI.PostResult(result);
        }

        public static SteamAPICall_t UploadLeaderboardScore(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardUploadScoreMethod eLeaderboardUploadScoreMethod, int nScore, int[] pScoreDetails, int cScoreDetailsCount)
        {
            // A handle that was never found (e.g. before the find result came) names no board.
            ulong board = hSteamLeaderboard.m_SteamLeaderboard;
            if (board == 0 || board > (ulong)boardNames.Count)
                return new SteamAPICall_t();

            // KeepBest: the board keeps the higher of the old and new score.
            int old;
            if (!localScores.TryGetValue(board, out old) || nScore > old)
                localScores[board] = nScore;
            return new SteamAPICall_t();
        }

        public static SteamAPICall_t DownloadLeaderboardEntries(SteamLeaderboard_t hSteamLeaderboard, ELeaderboardDataRequest eLeaderboardDataRequest, int nRangeStart, int nRangeEnd)
        {
            // Entries ranked by score, highest first (rank 1).
            List<LeaderboardEntry_t> ranked = new List<LeaderboardEntry_t>();
            int score;
            if (localScores.TryGetValue(hSteamLeaderboard.m_SteamLeaderboard, out score))
            {
                LeaderboardEntry_t entry = new LeaderboardEntry_t();
                entry.m_nGlobalRank = 1;
                entry.m_nScore = score;
                ranked.Add(entry);
            }

            // Global takes ranks nRangeStart..nRangeEnd, around-user takes them relative to the
            // user's rank, friends (the local user only) takes them all.
            int first = nRangeStart;
            int last = nRangeEnd;
            if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser)
            {
                int userRank = ranked.Count > 0 ? ranked[0].m_nGlobalRank : 0;
                first = userRank + nRangeStart;
                last = userRank + nRangeEnd;
            }
            else if (eLeaderboardDataRequest == ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends)
            {
                first = 1;
                last = ranked.Count;
            }
            downloads.Add(ranked.FindAll(delegate(LeaderboardEntry_t e) { return e.m_nGlobalRank >= first && e.m_nGlobalRank <= last; }).ToArray());

            LeaderboardScoresDownloaded_t result = new LeaderboardScoresDownloaded_t();
            result.m_hSteamLeaderboardEntries.m_SteamLeaderboardEntries = (ulong)downloads.Count;
            result.m_cEntryCount = downloads[downloads.Count - 1].Length;
            return SteamAPI.PostResult(result);
        }

        public static bool GetDownloadedLeaderboardEntry(SteamLeaderboardEntries_t hSteamLeaderboardEntries, int index, out LeaderboardEntry_t pLeaderboardEntry, int[] pDetails, int cDetailsMax)
        {
            pLeaderboardEntry = new LeaderboardEntry_t();
            ulong handle = hSteamLeaderboardEntries.m_SteamLeaderboardEntries;
            if (handle == 0 || handle > (ulong)downloads.Count || index < 0 || index >= downloads[(int)handle - 1].Length)
                return false;
            pLeaderboardEntry = downloads[(int)handle - 1][index];
            return true;
        }
    }
}
