/*
 * Connects the game to four Steam leaderboards. Initialize creates the call-result objects and
 * starts asynchronous lookups by board name, and the find handlers store the returned board
 * handles in static fields. uploadLeaderBoardScores sends the player's stats to those boards.
 * loadLeaderboardMenu requests three row sets for the board picked in the menu: the top ten, the
 * rows around the player, and friends. Each download handler copies its rows into its own static
 * array for other code to read. Initialize must run before the other calls, since they use the
 * call-result objects and the handles that only the find handlers fill in.
 */
using System;
using Steamworks;
using Microsoft.Xna.Framework.Input;

namespace BloodHockey
{
  static class Leaderboards
  {

    public static void Initialize()
    {
      // Each CallResult binds one handler to whichever Steam API call is later Set on it. The
      // download objects route results into the entry arrays below, one array per handler.
      m_LeaderboardScoreDownloaded = CallResult<LeaderboardScoresDownloaded_t>.Create(onLeaderboardDownloaded);
      DownloadedUser = CallResult<LeaderboardScoresDownloaded_t>.Create(onLeaderboardDownloadedUser);
      DownloadedFriends10 = CallResult<LeaderboardScoresDownloaded_t>.Create(onLeaderboardDownloadedFriends10);
      DownloadedFriendUser = CallResult<LeaderboardScoresDownloaded_t>.Create(onLeaderboardDownloadedFriendsUser);


      // These find objects must exist before FindLeaderBoards calls Set on them, so they are
      // created first and the lookup starts last.
      OnLeaderboardFindResultCallResult_MostWins = CallResult<LeaderboardFindResult_t>.Create(onLeaderboardFound_Mostwins);
      OnLeaderboardFindResultCallResult_MostGoals = CallResult<LeaderboardFindResult_t>.Create(onLeaderboardFound_Mostgoals);
      OnLeaderboardFindResultCallResult_Blowout = CallResult<LeaderboardFindResult_t>.Create(onLeaderboardFound_Blowout);
      OnLeaderboardFindResultCallResult_MostViolent = CallResult<LeaderboardFindResult_t>.Create(onLeaderboardFound_Mostviolent);
     
      
      FindLeaderBoards();
    }

    public static void uploadLeaderBoardScores()
    {
      // Uploads use the board handles stored by the find handlers, and until those lookups return,
      // the handles keep their default value. KeepBest leaves the stored score in place unless the
      // new one is better, so calling this after every game never lowers a player's entry.
      SteamUserStats.UploadLeaderboardScore(MostWins, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, SteamStats.Wins,null,0);
      SteamUserStats.UploadLeaderboardScore(MostGoals, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, SteamStats.Goals,null, 0);
      SteamUserStats.UploadLeaderboardScore(BlowOuts, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, SteamStats.BiggestBlowout, null, 0);

      // The violent-game score is skipped while challenge mode 1 or 3 is on, so games in those
      // modes never reach that board. The other three boards are uploaded in every case.
      if (!GameManager.ChallengeMode1_Enabled && !GameManager.ChallengeMode3_Enabled)
        SteamUserStats.UploadLeaderboardScore(MostViolent, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, SteamStats.MostViolentGame, null, 0);

    }


    /// <summary>
    /// Pending download results; loadLeaderboardMenu sets the first three, one for each row range
    /// it requests.
    /// </summary>
    public static  CallResult<LeaderboardScoresDownloaded_t> m_LeaderboardScoreDownloaded;
    public static CallResult<LeaderboardScoresDownloaded_t> DownloadedUser;
    public static CallResult<LeaderboardScoresDownloaded_t> DownloadedFriends10;
    public static CallResult<LeaderboardScoresDownloaded_t> DownloadedFriendUser;

    /// <summary>
    /// currentLeaderboard values 0 to 3 pick Most wins, Most goals, Biggest blowout or Most
    /// violent. Any other value starts no download, and the arrays keep their last contents. Each
    /// branch starts three downloads that complete independently and in any order.
    /// </summary>
    public static void loadLeaderboardMenu()
    {
      if (MenuManager.currentLeaderboard == 0)
      {
        SteamAPICall_t handle = SteamUserStats.DownloadLeaderboardEntries(MostWins, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, 1, 10);
        m_LeaderboardScoreDownloaded.Set(handle);
        // The range -4 to 5 around the user asks for four rows above the player and five below, so
        // up to ten rows with the player among them.
        SteamAPICall_t handle2 = SteamUserStats.DownloadLeaderboardEntries(MostWins, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -4, 5);
        DownloadedUser.Set(handle2);
        SteamAPICall_t handle3 = SteamUserStats.DownloadLeaderboardEntries(MostWins, ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends, 1, 10);
        DownloadedFriends10.Set(handle3);
      }
      else if (MenuManager.currentLeaderboard == 1)
      {
        SteamAPICall_t handle = SteamUserStats.DownloadLeaderboardEntries(MostGoals, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, 1, 10);
        m_LeaderboardScoreDownloaded.Set(handle);
        SteamAPICall_t handle2 = SteamUserStats.DownloadLeaderboardEntries(MostGoals, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -4, 5);
        DownloadedUser.Set(handle2);
        SteamAPICall_t handle3 = SteamUserStats.DownloadLeaderboardEntries(MostGoals, ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends, 1, 10);
        DownloadedFriends10.Set(handle3);
      }
      else if (MenuManager.currentLeaderboard == 2)
      {
        SteamAPICall_t handle = SteamUserStats.DownloadLeaderboardEntries(BlowOuts, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, 1, 10);
        m_LeaderboardScoreDownloaded.Set(handle);
        SteamAPICall_t handle2 = SteamUserStats.DownloadLeaderboardEntries(BlowOuts, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -4, 5);
        DownloadedUser.Set(handle2);
        SteamAPICall_t handle3 = SteamUserStats.DownloadLeaderboardEntries(BlowOuts, ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends, 1, 10);
        DownloadedFriends10.Set(handle3);
      }
      else if (MenuManager.currentLeaderboard == 3)
      {
        SteamAPICall_t handle = SteamUserStats.DownloadLeaderboardEntries(MostViolent, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobal, 1, 10);
        m_LeaderboardScoreDownloaded.Set(handle);
        SteamAPICall_t handle2 = SteamUserStats.DownloadLeaderboardEntries(MostViolent, ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser, -4, 5);
        DownloadedUser.Set(handle2);
        SteamAPICall_t handle3 = SteamUserStats.DownloadLeaderboardEntries(MostViolent, ELeaderboardDataRequest.k_ELeaderboardDataRequestFriends, 1, 10);
        DownloadedFriends10.Set(handle3);
      }
     

     

    }


    public static CallResult<LeaderboardFindResult_t> OnLeaderboardFindResultCallResult_MostWins;
    public static CallResult<LeaderboardFindResult_t> OnLeaderboardFindResultCallResult_MostGoals;
    public static CallResult<LeaderboardFindResult_t> OnLeaderboardFindResultCallResult_Blowout;
    public static CallResult<LeaderboardFindResult_t> OnLeaderboardFindResultCallResult_MostViolent;


    /// <summary>
    /// Looks the boards up by their Steam names. Results arrive later through the handlers at the
    /// end of the class, so the handle fields stay unset until then.
    /// </summary>
    public static void FindLeaderBoards()
    {
      SteamAPICall_t k_Most_wins = SteamUserStats.FindLeaderboard("Most_wins");
      OnLeaderboardFindResultCallResult_MostWins.Set(k_Most_wins);
      SteamAPICall_t k_Most_goals = SteamUserStats.FindLeaderboard("Most_goals");
      OnLeaderboardFindResultCallResult_MostGoals.Set(k_Most_goals);
      SteamAPICall_t k_Blowout = SteamUserStats.FindLeaderboard("Biggest_blowout_new1"); 
      OnLeaderboardFindResultCallResult_Blowout.Set(k_Blowout);
      SteamAPICall_t k_ViolentGame = SteamUserStats.FindLeaderboard("Most_violent_game_new2"); 
      OnLeaderboardFindResultCallResult_MostViolent.Set(k_ViolentGame);
    }

    //SteamLeaderboards
    public static SteamLeaderboard_t MostWins;
    public static SteamLeaderboard_t MostGoals;
    public static SteamLeaderboard_t BlowOuts;
    public static SteamLeaderboard_t MostViolent;

    /// <summary>
    /// Handles to the downloaded row sets, one per download kind; the rows are read out of them
    /// with GetDownloadedLeaderboardEntry.
    /// </summary>
    public static SteamLeaderboardEntries_t leaderboardEntries;
    public static SteamLeaderboardEntries_t leaderboardEntriesUser;
    public static SteamLeaderboardEntries_t leaderboardEntriesFriends10;
    public static SteamLeaderboardEntries_t leaderboardEntriesFriendsUser;

    /// <summary>
    /// Each array is cleared and then written from index 0 up to the count of its latest download,
    /// so slots past that count hold default entries.
    /// </summary>
    public static LeaderboardEntry_t[] entriesGlobal10 = new LeaderboardEntry_t[1000];
    public static LeaderboardEntry_t[] entriesGlobalUser = new LeaderboardEntry_t[1000];
    public static LeaderboardEntry_t[] entriesFriends10 = new LeaderboardEntry_t[1000];
    public static LeaderboardEntry_t[] entriesFriendUser = new LeaderboardEntry_t[1000];

    public static int entryCount = 0;

    public static void onLeaderboardDownloaded(LeaderboardScoresDownloaded_t pCallback, bool success)
    {
      leaderboardEntries = pCallback.m_hSteamLeaderboardEntries;
      // Each list is emptied before it is filled, so a shorter download leaves no entries of the
      // one before it. entryCount is shared: it holds only the size of the latest download. The
      // success flag is not checked.
      entryCount = pCallback.m_cEntryCount;
      Array.Clear(entriesGlobal10);
      for (int i = 0; i < entryCount; i++)
      {
        SteamUserStats.GetDownloadedLeaderboardEntry(leaderboardEntries, i, out entriesGlobal10[i], null, 0);
      }
    }
    /// <summary>
    /// Same steps as onLeaderboardDownloaded, writing the rows around the player into
    /// entriesGlobalUser and overwriting the shared entryCount.
    /// </summary>
    public static void onLeaderboardDownloadedUser(LeaderboardScoresDownloaded_t pCallback, bool success)
    {
      leaderboardEntriesUser = pCallback.m_hSteamLeaderboardEntries;
      entryCount = pCallback.m_cEntryCount;
      Array.Clear(entriesGlobalUser);
      for (int i = 0; i < entryCount; i++)
      {
        SteamUserStats.GetDownloadedLeaderboardEntry(leaderboardEntriesUser, i, out entriesGlobalUser[i], null, 0);
      }


    }
    /// <summary>
    /// Same steps again for the friends download, filling entriesFriends10.
    /// </summary>
    public static void onLeaderboardDownloadedFriends10(LeaderboardScoresDownloaded_t pCallback, bool success)
    {
      leaderboardEntriesFriends10 = pCallback.m_hSteamLeaderboardEntries;
      entryCount = pCallback.m_cEntryCount;
      Array.Clear(entriesFriends10);
      for (int i = 0; i < entryCount; i++)
      {
        SteamUserStats.GetDownloadedLeaderboardEntry(leaderboardEntriesFriends10, i, out entriesFriends10[i], null, 0);
      }

    }
    /// <summary>
    /// Same steps for the friends-around-user result, filling entriesFriendUser from its own
    /// handle.
    /// </summary>
    public static void onLeaderboardDownloadedFriendsUser(LeaderboardScoresDownloaded_t pCallback, bool success)
    {
      leaderboardEntriesFriendsUser = pCallback.m_hSteamLeaderboardEntries;
      entryCount = pCallback.m_cEntryCount;
      Array.Clear(entriesFriendUser);
      for (int i = 0; i < entryCount; i++)
      {
        SteamUserStats.GetDownloadedLeaderboardEntry(leaderboardEntriesFriendsUser, i, out entriesFriendUser[i], null, 0);
      }
    }

    /// <summary>
    /// Stores the handle from Steam's find result. The upload and download methods above read these
    /// fields on every call, so they only reach the right board after this has run.
    /// </summary>
    public static void onLeaderboardFound_Mostwins(LeaderboardFindResult_t pCallback, bool success)
    {
      MostWins = pCallback.m_hSteamLeaderboard;
    }
    public static void onLeaderboardFound_Mostgoals(LeaderboardFindResult_t pCallback, bool success)
    {
      MostGoals = pCallback.m_hSteamLeaderboard;
    }
    public static void onLeaderboardFound_Blowout(LeaderboardFindResult_t pCallback, bool success)
    {
      BlowOuts = pCallback.m_hSteamLeaderboard;
    }
    public static void onLeaderboardFound_Mostviolent(LeaderboardFindResult_t pCallback, bool success)
    {
      MostViolent = pCallback.m_hSteamLeaderboard;
    }

  }
}
