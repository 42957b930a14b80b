/*
 * Lists running game server instances that match a region, build version, game mode and statistic,
 * as a PlayMaker state action. OnEnter builds the request from the FSM variables and calls
 * PlayFabClientAPI.GetCurrentGames, whose reply arrives asynchronously. On success each returned
 * game is wrapped in a new ScriptableObject of the project's own GameInfo type, which the alias
 * picks over the PlayFab class of the same name. The wrappers, player count and game count are
 * then written out and the action finishes. On failure the error is logged and stored, and
 * errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using WeltaLin.ClientModels;
using GameInfo = WeltaLin.ClientModels.GameInfo;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Get details about all current running game servers matching the given parameters.")]
    public class PVUEActionsClientGetCurrentGames : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Region to check for game instances.")]
        [ObjectType(typeof(global::Region))]
        public FsmEnum region;
        [Tooltip("Version of build to match against.")]
        public FsmString buildVersion;
        [Tooltip("Game mode to look for (optional).")]
        public FsmString gameMode;
        [Tooltip("Statistic name to find statistic-based matches (optional).")]
        public FsmString statisticName;
        [ActionSection("Response Properties")]
        [Tooltip("Array of games found. (Read Only)")]
        [ArrayEditor(typeof(GameInfo), "", 0, 0, 65536)]
        public FsmArray games;
        [Tooltip("Total number of players across all servers. (Read Only)")]
        public FsmInt playerCount;
        [Tooltip("Number of games running. (Read Only)")]
        public FsmInt gameCount;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {            
            // Region is converted from the editor enum by its number. The three strings go through
            // as they stand, so a blank game mode or statistic is sent as empty text, not left
            // out.
            CurrentGamesRequest request = new CurrentGamesRequest
            {
                Region = (PlayFab.ClientModels.Region)region.Value,
                BuildVersion = buildVersion.Value,
                GameMode = gameMode.Value,
                StatisticName = statisticName.Value
            };

            PlayFabClientAPI.GetCurrentGames(request, result =>
            {
                // The array is sized from the reply, so zero games gives an empty array, which
                // still replaces whatever the variable held before.
                GameInfo[] gameConverted = new GameInfo[result.Games.Count];

                for (int i = 0; i < result.Games.Count; i++)
                {
                    // Each entry gets a fresh wrapper holding the service's record, and order is
                    // kept: three games give wrappers 0, 1 and 2 pointing at Games[0], Games[1]
                    // and Games[2].
                    gameConverted[i] = ScriptableObject.CreateInstance<GameInfo>();
                    gameConverted[i].gameInfo = result.Games[i];
                }
                // Assigning Values swaps in the whole array at once, so readers never see a
                // half-filled list.
                games.Values = gameConverted;
                playerCount.Value = result.PlayerCount;
                gameCount.Value = result.GameCount;

                if (log)
                    Debug.Log("PVUELog - Getting Current Games was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Current Games (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish on this path; the transition on errorEvent decides where the machine
                // goes.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
