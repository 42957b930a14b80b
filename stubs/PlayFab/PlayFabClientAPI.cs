// Stand-in for the PlayFab client SDK (PlayFab), not the real SDK: each call in the form that the
// actions use. There is no network: every call is answered by the in-memory title
// (PlayFab.Internal.InMemoryTitle), and both callbacks are called before the call returns.
using System;
using PlayFab.ClientModels;
using PlayFab.Internal;

namespace PlayFab
{
    /// <summary>
    /// Seven codes numbered from zero; the SDK's enum has far more codes with explicit numbers, so
    /// stored or cast values do not match.
    /// </summary>
    public enum PlayFabErrorCode
    {
        InvalidParams,
        NotAuthenticated,
        AccountNotFound,
        UsersAlreadyFriends,
        InvalidReceipt,
        BuildNotFound,
        GameNotFound
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
    }

    public static class PlayFabClientAPI
    {
        /// <summary>
        /// customData is ignored here; the SDK hands it back on the result and the error.
        /// </summary>
        public static void AddFriend(AddFriendRequest request, Action<AddFriendResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.AddFriend(request), resultCallback, errorCallback);

        public static void RemoveFriend(RemoveFriendRequest request, Action<RemoveFriendResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.RemoveFriend(request), resultCallback, errorCallback);

        public static void GetFriendsList(GetFriendsListRequest request, Action<GetFriendsListResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.GetFriendsList(request), resultCallback, errorCallback);

        public static void SetFriendTags(SetFriendTagsRequest request, Action<SetFriendTagsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.SetFriendTags(request), resultCallback, errorCallback);

        public static void GetPlayerTags(GetPlayerTagsRequest request, Action<GetPlayerTagsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.GetPlayerTags(request), resultCallback, errorCallback);

        public static void GetFriendLeaderboard(GetFriendLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.GetFriendLeaderboard(request), resultCallback, errorCallback);

        public static void RegisterForIOSPushNotification(RegisterForIOSPushNotificationRequest request, Action<RegisterForIOSPushNotificationResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.RegisterForIOSPushNotification(request), resultCallback, errorCallback);

        public static void ValidateIOSReceipt(ValidateIOSReceiptRequest request, Action<ValidateIOSReceiptResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.CheckReceipt(request.ReceiptData, new ValidateIOSReceiptResult()), resultCallback, errorCallback);

        public static void RestoreIOSPurchases(RestoreIOSPurchasesRequest request, Action<RestoreIOSPurchasesResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.CheckReceipt(request.ReceiptData, new RestoreIOSPurchasesResult()), resultCallback, errorCallback);

        public static void StartGame(StartGameRequest request, Action<StartGameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.StartGame(request), resultCallback, errorCallback);

        public static void GetCurrentGames(CurrentGamesRequest request, Action<CurrentGamesResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.GetCurrentGames(request), resultCallback, errorCallback);

        public static void Matchmake(MatchmakeRequest request, Action<MatchmakeResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.Matchmake(request), resultCallback, errorCallback);

        public static void GetGameServerRegions(GameServerRegionsRequest request, Action<GameServerRegionsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null)
            => Answer(() => InMemoryTitle.GetGameServerRegions(request), resultCallback, errorCallback);

        static void Answer<TResult>(Func<TResult> call, Action<TResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            TResult result;
            try
            {
                result = call();
            }
            catch (InMemoryTitle.Refusal refusal)
            {
                errorCallback?.Invoke(new PlayFabError { Error = refusal.Code });
                return;
            }
            resultCallback?.Invoke(result);
        }
    }
}
