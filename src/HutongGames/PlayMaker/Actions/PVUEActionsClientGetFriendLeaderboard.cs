/*
 * Fetches a ranked slice of the current player's friends for one statistic, as a PlayMaker state
 * action. OnEnter builds the request from the FSM variables plus two inspector booleans and calls
 * PlayFabClientAPI.GetFriendLeaderboard. When the reply arrives, each leaderboard row is wrapped
 * in a new ScriptableObject of the project's PlayerLeaderboardEntry type, chosen by the alias over
 * PlayFab's class of the same name. The wrappers are stored in leaderBoard and the action
 * finishes. On failure the error is logged and stored, and errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using WeltaLin.ClientModels;
using PlayerLeaderboardEntry = WeltaLin.ClientModels.PlayerLeaderboardEntry;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves a list of ranked friends of the current player for the given statistic, starting from the indicated point in the leaderboard.")]
    public class PVUEActionsClientGetFriendLeaderboard : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Statistic used to rank friends for this leaderboard."), RequiredField]
        public FsmString statisticName;
        [Tooltip("Position in the leaderboard to start this listing (defaults to the first entry)."), RequiredField]
        public FsmInt startPosition;
        [Tooltip("Maximum number of entries to retrieve. Default 10, maximum 100.")]
        public FsmInt maxResultsCount;
        [ActionSection("Response Properties")]
        [UIHint(UIHint.Variable)]
        [Tooltip("Ordered list of leaderboard entries. (Read Only)")]
        [ArrayEditor(typeof(PlayerLeaderboardEntry), "", 0, 0, 65536)]
        public FsmArray leaderBoard;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public bool includeSteamFriends = true;
        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public bool includeFacebookFriends = true;

        public override void OnEnter()
        {            
            // startPosition and maxResultsCount come from FsmInt, so the request always holds
            // explicit numbers; a count variable left at 0 sends 0 rather than omitting the count.
            // The include flags are plain fields that start as true and cannot be bound to FSM
            // variables.
            GetFriendLeaderboardRequest request = new GetFriendLeaderboardRequest
            {
                StatisticName = statisticName.Value,
                StartPosition = startPosition.Value,
                MaxResultsCount = maxResultsCount.Value,
                IncludeSteamFriends = includeSteamFriends,
                IncludeFacebookFriends = includeFacebookFriends
            };

            PlayFabClientAPI.GetFriendLeaderboard(request, result =>
            {
                // One slot per returned row, so an empty leaderboard produces an empty array that
                // overwrites the previous contents.
                PlayerLeaderboardEntry[] leaderboardConverted = new PlayerLeaderboardEntry[result.Leaderboard.Count];

                for (int i = 0; i < result.Leaderboard.Count; i++)
                {
                    // Rank order from the service is kept: wrapper i always holds Leaderboard[i].
                    leaderboardConverted[i] = ScriptableObject.CreateInstance<PlayerLeaderboardEntry>();
                    leaderboardConverted[i].playerLeaderboardEntry = result.Leaderboard[i];
                }
                // The whole array is replaced in one assignment after all wrappers exist.
                leaderBoard.Values = leaderboardConverted;

                if (log)
                    Debug.Log("PVUELog - Getting Friend Leaderboard was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Friend Leaderboard (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // The state is not finished here; only errorEvent's transition moves the machine
                // on.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
