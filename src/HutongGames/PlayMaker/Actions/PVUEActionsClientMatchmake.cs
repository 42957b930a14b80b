/*
 * Asks the service for a slot in a game session matching a build, region, game mode, lobby or
 * statistic, as a PlayMaker state action. OnEnter copies every request variable into one
 * MatchmakeRequest and calls PlayFabClientAPI.Matchmake. The reply comes back asynchronously. On
 * success the matched lobby, host, port, ticket, expiry, poll wait and status are written to the
 * response variables and the action finishes. On failure the error is logged and stored, and
 * errorEvent fires without finishing the action.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Attempts to locate a game session matching the given parameters. If the goal is to match the player into a specific active session, only the LobbyId is required. Otherwise, the BuildVersion, GameMode, and Region are all required parameters. Note that parameters specified in the search are required (they are not weighting factors). If a slot is found in a server instance matching the parameters, the slot will be assigned to that player, removing it from the availabe set. In that case, the information on the game session will be returned, otherwise the Status returned will be GameNotFound. Note that EnableQueue is deprecated at this time.")]
    public class PVUEActionsClientMatchmake : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Build version to match against [Note: Required if LobbyId is not specified].")]
        public FsmString buildVersion;
        [Tooltip("Region to match make against [Note: Required if LobbyId is not specified].")]
        [ObjectType(typeof(global::Region))]
        public FsmEnum region;
        [Tooltip("Game mode to match make against [Note: Required if LobbyId is not specified].")]
        public FsmString gameMode;
        [Tooltip("Lobby identifier to match make against (used to select a specific server).")]
        public FsmString lobbyID;
        [Tooltip("Player statistic to use in finding a match. May be null for no stat-based matching.")]
        public FsmString statisticName;
        [Tooltip("Character to use for stats based matching. Leave null to use account stats.")]
        public FsmString characterID;
        [ActionSection("Response Properties")]
        [Tooltip("Unique lobby identifier of the server matched. (Read Only)")]
        public FsmString lobbyIDMatched;
        [Tooltip("IP address of the server. (Read Only)")]
        public FsmString serverHostName;
        [Tooltip("Port number to use for non-http communications with the server. (Read Only)")]
        public FsmInt serverPort;
        [Tooltip("Server authorization ticket (used by RedeemCoupon to validate user insertion into the game). (Read Only)")]
        public FsmString ticket;
        [Tooltip("Timestamp for when the server will expire, if applicable. (Read Only)")]
        public FsmString expires;
        [Tooltip("Time in milliseconds the application is configured to wait on matchmaking results. (Read Only)")]
        public FsmInt pollWaitTime;
        [Tooltip("Result of match making process. (Read Only)")]
        public FsmString status;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {            
            // The cast converts the editor's Region to the backend's by underlying number, not by
            // name. The two Region enums must therefore list their members in the same order with
            // the same values, or a different region is sent.
            MatchmakeRequest request = new MatchmakeRequest
            {
                Region = (PlayFab.ClientModels.Region)region.Value,
                BuildVersion = buildVersion.Value,
                GameMode = gameMode.Value,
                StatisticName = statisticName.Value,
                LobbyId = lobbyID.Value,
                CharacterId = characterID.Value
            };

            // All six fields are always filled, so a region is sent even when only a lobby
            // identifier is meant to pick the server, and blank strings go out as empty text.
            PlayFabClientAPI.Matchmake(request, result =>
            {
                // Lobby, host, ticket and expiry are copied as received, so they stay null when
                // the service returns none.
                lobbyIDMatched.Value = result.LobbyID;
                serverHostName.Value = result.ServerHostname;
                // A reply that found no game carries no port or poll wait time; both then read 0.
                serverPort.Value = result.ServerPort.GetValueOrDefault();
                ticket.Value = result.Ticket;
                expires.Value = result.Expires;
                pollWaitTime.Value = result.PollWaitTimeMS.GetValueOrDefault();
                // The status is kept as the enum member's name, such as GameNotFound, so FSM logic
                // can compare it as a string.
                status.Value = result.Status.ToString();

                // The success path runs even when no game was found; callers should branch on
                // status, not on reaching this point.
                if (log)
                    Debug.Log("PVUELog - Matchmaking was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Matchmaking (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish here; the machine leaves this state only through errorEvent's
                // transition.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
