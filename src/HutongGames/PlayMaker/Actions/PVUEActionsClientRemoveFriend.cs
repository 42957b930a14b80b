/*
 * Removes one player from the signed-in player's friend list, as a PlayMaker state action. OnEnter
 * sends the friend's identifier through PlayFabClientAPI.RemoveFriend. Success only logs when
 * asked and finishes the action. Failure logs, stores the error and fires errorEvent.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Removes the specified friend from the the user's friend list")]
    public class PVUEActionsClientRemoveFriend : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("PlayFab identifier of the friend account which is to be removed.")]
        public FsmString friendPlayfabID;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {           
            // The identifier is sent unchanged, blank included.
            RemoveFriendRequest request = new RemoveFriendRequest
            {
                FriendPlayFabId = friendPlayfabID.Value
            };

            // The reply carries nothing this action uses, so success only finishes.
            PlayFabClientAPI.RemoveFriend(request, result =>
            {
                if (log)
                    Debug.Log("PVUELog - Removing Friend was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Removing Friend (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called, so the state waits on errorEvent's transition.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
