/*
 * Asks which regions host game servers for a given build, as a PlayMaker state action. OnEnter
 * sends the build version and optional title identifier through
 * PlayFabClientAPI.GetGameServerRegions. When the reply arrives, each region record is wrapped in
 * a new ScriptableObject of the project's RegionInfo type, chosen by the alias over PlayFab's
 * class of the same name. The wrappers are stored in regions and the action finishes. On failure
 * the error is logged and stored, and errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using WeltaLin.ClientModels;
using RegionInfo = WeltaLin.ClientModels.RegionInfo;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Get details about the regions hosting game servers matching the given parameters.")]
    public class PVUEActionsClientGetGameServerRegions : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Version of game server for which stats are being requested."), RequiredField]
        public FsmString buildVersion;
        [Tooltip("Unique identifier for the title, found in the Settings > Game Properties section of the PlayFab developer site when a title has been selected.")]
        public FsmString titleID;
        [ActionSection("Response Properties")]
        [Tooltip("Array of regions found matching the request parameters. (Read Only)")]
        [ArrayEditor(typeof(RegionInfo), "", 0, 0, 65536)]
        public FsmArray regions;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {            
            // Both strings are passed unchanged, so a blank titleID goes out as empty text rather
            // than being left out.
            GameServerRegionsRequest request = new GameServerRegionsRequest
            {
                BuildVersion = buildVersion.Value,
                TitleId = titleID.Value
            };

            PlayFabClientAPI.GetGameServerRegions(request, result =>
            {
                // One wrapper per region in the reply; with no regions the result is an empty
                // array that still overwrites the variable.
                RegionInfo[] regionConverted = new RegionInfo[result.Regions.Count];

                for (int i = 0; i < result.Regions.Count; i++)
                {
                    regionConverted[i] = ScriptableObject.CreateInstance<RegionInfo>();
                    regionConverted[i].regionInfo = result.Regions[i];
                }
                regions.Values = regionConverted;                

                if (log)
                    Debug.Log("PVUELog - Getting Game Server Regions was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Game Server Regions (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // The state stays active after an error until errorEvent's transition moves the
                // machine on.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
