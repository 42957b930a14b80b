/*
 * Starts a new game server with the given settings and joins the current player to it, as a
 * PlayMaker state action. OnEnter builds a StartGameRequest from the FSM variables and calls
 * PlayFabClientAPI.StartGame. On success the lobby, host, port, ticket, expiry and password are
 * written to the response variables and the action finishes. On failure the error is logged and
 * stored, and errorEvent fires while the state stays active.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Start a new game server with a given configuration, add the current player and return the connection information.")]
    public class PVUEActionsClientStartGame : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Version information for the build of the game server which is to be started."), RequiredField]
        public FsmString buildVersion;
        [Tooltip("The region to associate this server with for match filtering."), RequiredField]
        [ObjectType(typeof(global::Region))]
        public FsmEnum region;
        [Tooltip("The title-defined game mode this server is to be running (defaults to 0 if there is only one mode)."), RequiredField]
        public FsmString gameMode;
        [Tooltip("Player statistic for others to use in finding this game. May be null for no stat-based matching.")]
        public FsmString statisticName;
        [Tooltip("Character to use for stats based matching. Leave null to use account stats.")]
        public FsmString characterID;
        [Tooltip("Custom command line argument when starting game server process.")]
        public FsmString customCommandLine;
        [ActionSection("Response Properties")]
        [Tooltip("Uunique identifier for the lobby of the server started. (Read Only)")]
        public FsmString lobbyID;
        [Tooltip("Server IP address. (Read Only)")]
        public FsmString serverHostName;
        [Tooltip("Port on the server to be used for communication. (Read Only)")]
        public FsmInt serverPort;
        [Tooltip("Unique identifier for the server. (Read Only)")]
        public FsmString ticket;
        [Tooltip("Timestamp for when the server should expire, if applicable. (Read Only)")]
        public FsmString expires;
        [Tooltip("Password required to log into the server. (Read Only)")]
        public FsmString password;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {            
            // Region converts from the editor enum by its number; the string fields are sent as
            // they stand, blanks included.
            StartGameRequest request = new StartGameRequest
            {
                Region = (PlayFab.ClientModels.Region)region.Value,
                BuildVersion = buildVersion.Value,
                GameMode = gameMode.Value,
                StatisticName = statisticName.Value,
                CharacterId = characterID.Value,
                CustomCommandLineData = customCommandLine.Value
            };

            PlayFabClientAPI.StartGame(request, result =>
            {
                // These connection values are written before Finish, so the next state can use
                // them to connect at once.
                lobbyID.Value = result.LobbyID;
                serverHostName.Value = result.ServerHostname;
                serverPort.Value = result.ServerPort.Value;
                // The ticket and expiry are stored as text exactly as returned.
                ticket.Value = result.Ticket;
                expires.Value = result.Expires;
                // A game started without a password gives a null password.
                password.Value = result.Password;

                if (log)
                    Debug.Log("PVUELog - Starting Game was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Starting Game (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // No Finish on this path; errorEvent's transition decides where the machine goes
                // next.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
