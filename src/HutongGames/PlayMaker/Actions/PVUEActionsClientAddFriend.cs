/*
 * Adds another player to the signed-in player's friend list as a PlayMaker state action. On
 * entering the state, OnEnter copies the four identifier variables into one request and sends it
 * through PlayFabClientAPI.AddFriend. The reply arrives later through one of two callbacks.
 * Success writes the created flag, optionally logs and finishes the action. Failure always logs,
 * stores the error text and fires errorEvent without finishing.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Adds the PlayFab user, based upon a match against a supplied unique identifier, to the friend list of the local user. At least one of FriendPlayFabId,FriendUsername,FriendEmail, or FriendTitleDisplayName should be initialized.")]
    public class PVUEActionsClientAddFriend : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab identifier of the user to attempt to add to the local user's friend list.")]
        public FsmString friendPlayfabID;
        [Tooltip("PlayFab username of the user to attempt to add to the local user's friend list.")]
        public FsmString friendUserName;
        [Tooltip("Email address of the user to attempt to add to the local user's friend list.")]
        public FsmString friendEmail;
        [Tooltip("Title-specific display name of the user to attempt to add to the local user's friend list.")]
        public FsmString friendTitleDisplayName;
        [ActionSection("Response Properties")]
        [Tooltip("True if the friend request was processed successfully. (Read Only)")]
        public FsmBool created;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {            
            // Empty or null inputs become null, so identifiers left blank are left out of the
            // request rather than sent as empty text; with only friendPlayfabID set, the request
            // carries FriendPlayFabId alone.
            AddFriendRequest request = new AddFriendRequest
            {
                FriendPlayFabId = string.IsNullOrEmpty(friendPlayfabID.Value) ? null : friendPlayfabID.Value,
                FriendUsername = string.IsNullOrEmpty(friendUserName.Value) ? null : friendUserName.Value,
                FriendEmail = string.IsNullOrEmpty(friendEmail.Value) ? null : friendEmail.Value,
                FriendTitleDisplayName = string.IsNullOrEmpty(friendTitleDisplayName.Value) ? null : friendTitleDisplayName.Value
            };

            PlayFabClientAPI.AddFriend(request, result =>
            {
                // Written before Finish so that states entered after this one already see the
                // service's answer.
                created.Value = result.Created;

                if (log)
                    Debug.Log("PVUELog - Adding Friend was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                // This log ignores the log flag. Finish is not called on this path, so the state
                // stays active until the transition bound to errorEvent moves the machine on.
                Debug.Log("PVUELog - There was an error Adding Friend (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
