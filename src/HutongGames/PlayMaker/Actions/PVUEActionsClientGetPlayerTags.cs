/*
 * Reads the tags on a player's profile, optionally limited to one namespace, as a PlayMaker state
 * action. OnEnter sends the player identifier and namespace through
 * PlayFabClientAPI.GetPlayerTags. On success the player identifier echoed by the service and the
 * tag list are written out and the action finishes. On failure the error is logged and stored, and
 * errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Consume uses of a consumable item. When all uses are consumed, it will be removed from the player's inventory.")]
    public class PVUEActionsClientGetPlayerTags : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Get all tags with a given Namespace (optional) from a player profile."), RequiredField]
        public FsmString playfabID;
        [Tooltip("Optional namespace to filter results by.")]
        public FsmString nameSpace;
        [ActionSection("Response Properties")]
        [Tooltip("Unique PlayFab assigned ID of the user on whom the operation will be performed.")]
        public FsmString thePlayfabID;
        [Tooltip("Canonical tags (including namespace and tag's name) for the requested user.")]
        [ArrayEditor(VariableType.String, "", 0, 0, 65536)]
        public FsmArray tags;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {         
            // nameSpace is sent as it stands; a blank variable sends empty text rather than no
            // namespace.
            GetPlayerTagsRequest request = new GetPlayerTagsRequest
            {
                PlayFabId = playfabID.Value,
                Namespace = nameSpace.Value
            };

            PlayFabClientAPI.GetPlayerTags(request, result =>
            {
                // Holds the identifier the service reports back, which can be compared with the
                // one requested.
                thePlayfabID.Value = result.PlayFabId;
                // ToArray copies the tag list into a new string array, kept in the same order,
                // which the FsmArray stores as its object values.
                tags.Values = result.Tags.ToArray();

                if (log)
                    Debug.Log("PVUELog - Getting Player Tags was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Player Tags (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on this path, so errorEvent's transition decides what
                // happens next.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
