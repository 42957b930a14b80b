// Stand-in for the PlayFab client SDK's models (PlayFab.ClientModels, PlayFab.Json), not the real
// SDK: the request and result types of the calls that the actions make, and the model types that
// the WeltaLin wrappers and the readers name, with only the members that the actions read or the
// in-memory title fills. A type that is only wrapped has no members.
using System;
using System.Collections.Generic;

namespace PlayFab.Json
{
    /// <summary>
    /// Empty here; the SDK's JsonObject is a dictionary from string keys to values.
    /// </summary>
    public class JsonObject
    {
    }
}

namespace PlayFab.ClientModels
{
    public enum UserDataPermission { Private, Public }
    public enum TradeStatus { Invalid, Opening, Open, Accepting, Accepted, Filled, Cancelled }
    /// <summary>
    /// UserOrigination and Currency carry fewer members than the SDK's enums, so their numeric
    /// values differ from the SDK's.
    /// </summary>
    public enum UserOrigination { Organic, Steam, Google, Facebook, IOS, Android, GameCenter, CustomId, XboxLive }
    public enum Currency { EUR, GBP, JPY, RUB, USD }
    public enum TitleActivationStatus { None, ActivatedTitleKey, PendingSteam, ActivatedSteam, RevokedSteam }
    public enum Region { USCentral, USEast, EUWest, Singapore, Japan, Brazil, Australia }

    public class AddFriendRequest { public string FriendPlayFabId, FriendUsername, FriendEmail, FriendTitleDisplayName; }
    public class AddFriendResult { public bool Created; }
    public class RemoveFriendRequest { public string FriendPlayFabId; }
    public class RemoveFriendResult { }
    public class GetFriendsListRequest { public bool? IncludeSteamFriends, IncludeFacebookFriends; }
    public class GetFriendsListResult { public List<FriendInfo> Friends; }
    public class SetFriendTagsRequest { public string FriendPlayFabId; public List<string> Tags; }
    public class SetFriendTagsResult { }
    public class GetPlayerTagsRequest { public string PlayFabId, Namespace; }
    public class GetPlayerTagsResult { public string PlayFabId; public List<string> Tags; }
    public class GetFriendLeaderboardRequest { public string StatisticName; public int StartPosition; public int? MaxResultsCount; public bool? IncludeSteamFriends, IncludeFacebookFriends; }
    public class GetLeaderboardResult { public List<PlayerLeaderboardEntry> Leaderboard; }
    public class RegisterForIOSPushNotificationRequest { public string DeviceToken, ConfirmationMessage; public bool? SendPushNotificationConfirmation; }
    public class RegisterForIOSPushNotificationResult { }
    public class ValidateIOSReceiptRequest { public string ReceiptData, CurrencyCode; public int PurchasePrice; }
    public class ValidateIOSReceiptResult { }
    public class RestoreIOSPurchasesRequest { public string ReceiptData; }
    public class RestoreIOSPurchasesResult { }

    public class FriendInfo { public string FriendPlayFabId, Username, TitleDisplayName; public List<string> Tags; }
    public class PlayerLeaderboardEntry { public string PlayFabId, DisplayName; public int StatValue, Position; }

    public class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo;
        public List<ItemInstance> UserInventory;
        public Dictionary<string, int> UserVirtualCurrency;
        public Dictionary<string, VirtualCurrencyRechargeTime> UserVirtualCurrencyRechargeTimes;
        public Dictionary<string, UserDataRecord> UserData, UserReadOnlyData;
        public uint UserDataVersion, UserReadOnlyDataVersion;
        public List<CharacterResult> CharacterList;
        public List<CharacterInventory> CharacterInventories;
        public Dictionary<string, string> TitleData;
        public List<StatisticValue> PlayerStatistics;
    }

    public class UserAccountInfo
    {
        public string PlayFabId, Username;
        public DateTime Created;
        public UserTitleInfo TitleInfo;
        public UserPrivateAccountInfo PrivateInfo;
        public UserFacebookInfo FacebookInfo;
        public UserSteamInfo SteamInfo;
        public UserGameCenterInfo GameCenterInfo;
        public UserIosDeviceInfo IosDeviceInfo;
        public UserAndroidDeviceInfo AndroidDeviceInfo;
        public UserKongregateInfo KongregateInfo;
        public UserPsnInfo PsnInfo;
        public UserGoogleInfo GoogleInfo;
        public UserXboxInfo XboxInfo;
        public UserCustomIdInfo CustomIdInfo;
    }

    public class UserTitleInfo { public string DisplayName; public UserOrigination? Origination; public DateTime Created; public DateTime? FirstLogin, LastLogin; public bool? isBanned; }
    public class UserPrivateAccountInfo { public string Email; }
    public class UserFacebookInfo { public string FacebookId, FullName; }
    public class UserSteamInfo { public string SteamId, SteamCountry; public Currency? SteamCurrency; public TitleActivationStatus? SteamActivationStatus; }
    public class UserGameCenterInfo { public string GameCenterId; }
    public class UserIosDeviceInfo { public string IosDeviceId; }
    public class UserAndroidDeviceInfo { public string AndroidDeviceId; }
    public class UserKongregateInfo { public string KongregateId, KongregateName; }
    public class UserPsnInfo { public string PsnAccountId, PsnOnlineId; }
    public class UserGoogleInfo { public string GoogleId, GoogleEmail, GoogleGender, GoogleLocale; }
    public class UserXboxInfo { public string XboxUserId; }
    public class UserCustomIdInfo { public string CustomId; }

    public class StatisticValue { public string StatisticName; public int Value; public uint Version; }
    public class PlayerStatisticVersion { public string StatisticName; public uint Version; public DateTime? ScheduledActivationTime, ActivationTime, ScheduledDeactivationTime, DeactivationTime; }
    public class SharedGroupDataRecord { public string Value, LastUpdatedBy; public DateTime LastUpdated; public UserDataPermission Permission; }
    public class StoreItem { public string ItemId; public Dictionary<string, uint> VirtualCurrencyPrices, RealCurrencyPrices; }
    public class TitleNewsItem { public DateTime Timestamp; public string NewsId, Title, Body; }

    public class TradeInfo
    {
        public TradeStatus? Status;
        public string TradeId, OfferingPlayerId, AcceptedPlayerId;
        public List<string> OfferedInventoryInstanceIds, OfferedCatalogItemIds, RequestedCatalogItemIds, AllowedPlayerIds, AcceptedInventoryInstanceIds;
        public DateTime? OpenedAt, FilledAt, CancelledAt, InvalidatedAt;
    }

    /// <summary>
    /// Two statuses only; the SDK's MatchmakeStatus also has Waiting, NoAvailableSlots and
    /// SessionClosed.
    /// </summary>
    public enum MatchmakeStatus { Complete, GameNotFound }

    public class StartGameRequest { public Region Region; public string BuildVersion, GameMode, StatisticName, CharacterId, CustomCommandLineData; }
    public class StartGameResult { public string LobbyID, ServerHostname, Ticket, Expires, Password; public int? ServerPort; }
    public class CurrentGamesRequest { public Region? Region; public string BuildVersion, GameMode, StatisticName; }
    public class CurrentGamesResult { public List<GameInfo> Games; public int PlayerCount, GameCount; }
    public class MatchmakeRequest { public Region? Region; public string BuildVersion, GameMode, StatisticName, LobbyId, CharacterId; }
    public class MatchmakeResult { public string LobbyID, ServerHostname, Ticket, Expires; public int? ServerPort, PollWaitTimeMS; public MatchmakeStatus? Status; }
    public class GameServerRegionsRequest { public string BuildVersion, TitleId; }
    public class GameServerRegionsResult { public List<RegionInfo> Regions; }

    public class RegionInfo { public Region Region; public string Name, PingUrl; public bool Available; }
    public class GameInfo { public Region? Region; public string LobbyID, BuildVersion, GameMode, StatisticName; public int? MaxPlayers; public List<string> PlayerUserIds; }

    public class CartItem { }
    public class CatalogItem { }
    public class CatalogItemBundleInfo { }
    public class CatalogItemConsumableInfo { }
    public class CatalogItemContainerInfo { }
    public class CharacterInventory { }
    public class CharacterLeaderboardEntry { }
    public class CharacterResult { }
    public class FacebookPlayFabIdPair { }
    public class GetPlayerCombinedInfoRequestParams { }
    public class GetSegmentResult { }
    public class ItemInstance { }
    public class ItemPurchaseRequest { }
    public class LogStatement { }
    public class PaymentOption { }
    public class StatisticNameVersion { }
    public class StatisticUpdate { }
    public class UserDataRecord { }
    public class VirtualCurrencyRechargeTime { }
}
