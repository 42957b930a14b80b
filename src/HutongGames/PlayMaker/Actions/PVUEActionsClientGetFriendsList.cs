/*
 * Reads the signed-in player's friend list as a PlayMaker state action. OnEnter sends the two
 * include flags through PlayFabClientAPI.GetFriendsList. When the reply arrives, each friend
 * record is wrapped in a new ScriptableObject of the project's FriendInfo type, chosen by the
 * alias over PlayFab's class of the same name, and the wrappers fill the friends array before the
 * action finishes. On failure the error is logged and stored, and errorEvent fires.
 */
using HutongGames.PlayMaker;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using WeltaLin.ClientModels;
using FriendInfo = WeltaLin.ClientModels.FriendInfo;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("P-VUE (PlayFab Visual Unity Extensions) - Client")]
    [Tooltip("Retrieves the current friend list for the local user, constrained to users who have PlayFab accounts. Friends from linked accounts (Facebook, Steam) are also included. You may optionally exclude some linked services' friends.")]
    public class PVUEActionsClientGetFriendsList : FsmStateAction
    {
        [ActionSection("Request Properties")]
        [Tooltip("Indicates whether Steam service friends should be included in the response. Default is true.")]
        public FsmBool includeSteamFriends;
        [Tooltip("Indicates whether Facebook friends should be included in the response. Default is true.")]
        public FsmBool includeFacebookFriends;
        [ActionSection("Response Properties")]
        [Tooltip("Array of friends found. (Read Only)")]
        [ArrayEditor(typeof(FriendInfo), "", 0, 0, 65536)]
        public FsmArray friends;
        [ActionSection("Miscellaneous Properties")]
        [Tooltip("Gets the error string fired.")]
        public FsmString error;
        [Tooltip("Turn on the provide the debug info.")]
        public bool log;
        [Tooltip("Fire this event when a Login error is received.")]
        public FsmEvent errorEvent;

        public override void OnEnter()
        {            
            // Both flags are read from their FSM variables at the moment the state is entered;
            // changes made afterwards do not affect a request already sent.
            GetFriendsListRequest request = new GetFriendsListRequest
            {
                IncludeSteamFriends = includeSteamFriends.Value,
                IncludeFacebookFriends = includeFacebookFriends.Value
            };

            PlayFabClientAPI.GetFriendsList(request, result =>
            {
                // Sized from the reply, so an empty friend list yields an empty array that
                // replaces the old one.
                FriendInfo[] friendConverted = new FriendInfo[result.Friends.Count];

                for (int i = 0; i < result.Friends.Count; i++)
                {
                    // Every call creates new wrappers; entry i wraps Friends[i], keeping the
                    // service's order.
                    friendConverted[i] = ScriptableObject.CreateInstance<FriendInfo>();
                    friendConverted[i].friendInfo = result.Friends[i];
                }
                friends.Values = friendConverted;
                
                if (log)
                    Debug.Log("PVUELog - Getting Friends List was successful (Client)!");

                Finish();
            }, errorCall =>
            {
                Debug.Log("PVUELog - There was an error Getting Friends List (Client)! The error is: '" + errorCall.Error + "'!");
                error.Value = errorCall.Error.ToString();
                // Finish is not called on failure, so leaving the state depends on errorEvent.
                Fsm.Event(errorEvent);
            }, null);
        }
    }
}
