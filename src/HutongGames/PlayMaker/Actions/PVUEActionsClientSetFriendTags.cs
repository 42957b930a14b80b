/*
 * Replaces the tag list on one entry of the signed-in player's friend list, as a PlayMaker state
 * action. OnEnter copies the FSM array of tags into a list of strings, builds the request with the
 * friend identifier and calls PlayFabClientAPI.SetFriendTags. Success finishes the action. Failure
 * logs, stores the error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Updates the tag list for a specified user in the friend list of the local user.")]
    public class PVUEActionsClientSetFriendTags : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab identifier of the friend account to which the tag(s) should be applied.")]
        public FsmString friendPlayfabID;
        [Tooltip("Array of tags to set on the friend account.")]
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
            // The request takes a List<string>, while FsmArray holds plain objects, so the values
            // are copied across one by one.
            List<string> tagsConverted = new List<string>();

            for (int i = 0; i < tags.Values.Length; i++)
            {
                // The as-cast turns any non-string element into null instead of throwing; values
                // "vip" and "team" become a two-item list in the same order.
                tagsConverted.Add(tags.Values[i] as string);
            }

            // An empty tags array sends an empty list.
            SetFriendTagsRequest request = new SetFriendTagsRequest
            {
                FriendPlayFabId = friendPlayfabID.Value,
                Tags = tagsConverted
            };

            PlayFabClientAPI.SetFriendTags(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Setting Friend Tags was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Setting Friend Tags (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
