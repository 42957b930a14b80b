/*
 * Wraps PlayFab client model values, plus one JSON object, in ScriptableObject classes, so each
 * can be handled as a UnityEngine.Object reference. Every wrapper has the same shape: one private
 * field holding the PlayFab value and a public property that reads and writes it with no checks.
 * Because the field is private and not marked SerializeField, Unity doesn't save it. A wrapper's
 * value therefore lives only in memory and is not stored with any asset.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Internal;

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// This class shares its simple name with PlayFab.ClientModels.CartItem. Inside this
			/// namespace the unqualified name means this wrapper, so the wrapped type has to be
			/// written in full.
			/// </summary>
			public class CartItem : ScriptableObject
			{

				/// <summary>
				/// Holds the type's default until the property is set. Nothing in the wrapper
				/// creates or validates the PlayFab value, so readers must check it before use.
				/// </summary>
				private PlayFab.ClientModels.CartItem _cartItem;
	
				/// <summary>
				/// This is a plain pass-through: setting replaces the held value, and nothing
				/// notifies other holders of this wrapper that it changed.
				/// </summary>
				public PlayFab.ClientModels.CartItem cartItem { get { return _cartItem; } set { _cartItem = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Two wrappers holding the same PlayFab item are still separate Unity objects, so ==
			/// between wrappers compares the wrappers, not what they hold.
			/// </summary>
			public class CatalogItem : ScriptableObject
			{

				private PlayFab.ClientModels.CatalogItem _catalogItem;
	
				public PlayFab.ClientModels.CatalogItem catalogItem { get { return _catalogItem; } set { _catalogItem = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Keeps no link to any CatalogItem wrapper, so the caller is responsible for pairing
			/// bundle info with its catalog entry.
			/// </summary>
			public class CatalogItemBundleInfo : ScriptableObject
			{

				private PlayFab.ClientModels.CatalogItemBundleInfo _catalogItemBundleInfo;
	
				public PlayFab.ClientModels.CatalogItemBundleInfo catalogItemBundleInfo { get { return _catalogItemBundleInfo; } set { _catalogItemBundleInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class CatalogItemConsumableInfo : ScriptableObject
			{

				private PlayFab.ClientModels.CatalogItemConsumableInfo _catalogItemConsumableInfo;
	
				public PlayFab.ClientModels.CatalogItemConsumableInfo catalogItemConsumableInfo { get { return _catalogItemConsumableInfo; } set { _catalogItemConsumableInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class CatalogItemContainerInfo : ScriptableObject
			{

				private PlayFab.ClientModels.CatalogItemContainerInfo _catalogItemContainerInfo;
	
				public PlayFab.ClientModels.CatalogItemContainerInfo catalogItemContainerInfo { get { return _catalogItemContainerInfo; } set { _catalogItemContainerInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Create instances with ScriptableObject.CreateInstance&lt;CharacterInventory&gt;(),
			/// as with every wrapper here, rather than with new.
			/// </summary>
			public class CharacterInventory : ScriptableObject
			{

				private PlayFab.ClientModels.CharacterInventory _characterInventory;
	
				public PlayFab.ClientModels.CharacterInventory characterInventory { get { return _characterInventory; } set { _characterInventory = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// As a Unity object, a wrapper should be released with Object.Destroy when no longer
			/// needed; dropping the C# reference alone is not enough.
			/// </summary>
			public class CharacterLeaderboardEntry : ScriptableObject
			{

				private PlayFab.ClientModels.CharacterLeaderboardEntry _characterLeaderboardEntry;
	
				public PlayFab.ClientModels.CharacterLeaderboardEntry characterLeaderboardEntry { get { return _characterLeaderboardEntry; } set { _characterLeaderboardEntry = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class CharacterResult : ScriptableObject
			{

				private PlayFab.ClientModels.CharacterResult _characterResult;
	
				public PlayFab.ClientModels.CharacterResult characterResult { get { return _characterResult; } set { _characterResult = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class FacebookPlayFabIdPair : ScriptableObject
			{

				private PlayFab.ClientModels.FacebookPlayFabIdPair _facebookPlayFabIdPair;
	
				public PlayFab.ClientModels.FacebookPlayFabIdPair facebookPlayFabIdPair { get { return _facebookPlayFabIdPair; } set { _facebookPlayFabIdPair = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class FriendInfo : ScriptableObject
			{

				private PlayFab.ClientModels.FriendInfo _friendInfo;
	
				public PlayFab.ClientModels.FriendInfo friendInfo { get { return _friendInfo; } set { _friendInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class GameInfo : ScriptableObject
			{

				private PlayFab.ClientModels.GameInfo _gameInfo;
	
				public PlayFab.ClientModels.GameInfo gameInfo { get { return _gameInfo; } set { _gameInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Wraps a request-side model rather than a result. The caller fills in the held value
			/// before passing it to a PlayFab call, because the wrapper itself never sends
			/// anything.
			/// </summary>
			public class GetPlayerCombinedInfoRequestParams : ScriptableObject
			{

				private PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams _getPlayerCombinedInfoRequestParams;
	
				public PlayFab.ClientModels.GetPlayerCombinedInfoRequestParams getPlayerCombinedInfoRequestParams { get { return _getPlayerCombinedInfoRequestParams; } set { _getPlayerCombinedInfoRequestParams = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// The payload's own fields are reached only through this property, because the wrapper
			/// exposes none of them directly.
			/// </summary>
			public class GetPlayerCombinedInfoResultPayload : ScriptableObject
			{

				private PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload _getPlayerCombinedInfoResultPayload;
	
				public PlayFab.ClientModels.GetPlayerCombinedInfoResultPayload getPlayerCombinedInfoResultPayload { get { return _getPlayerCombinedInfoResultPayload; } set { _getPlayerCombinedInfoResultPayload = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class GetSegmentResult : ScriptableObject
			{

				private PlayFab.ClientModels.GetSegmentResult _getSegmentResult;
	
				public PlayFab.ClientModels.GetSegmentResult getSegmentResult { get { return _getSegmentResult; } set { _getSegmentResult = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class ItemInstance : ScriptableObject
			{

				private PlayFab.ClientModels.ItemInstance _itemInstance;
	
				public PlayFab.ClientModels.ItemInstance itemInstance { get { return _itemInstance; } set { _itemInstance = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Like the other request wrapper, this class only stores the value; building and
			/// sending the purchase happens in calling code.
			/// </summary>
			public class ItemPurchaseRequest : ScriptableObject
			{

				private PlayFab.ClientModels.ItemPurchaseRequest _itemPurchaseRequest;
	
				public PlayFab.ClientModels.ItemPurchaseRequest itemPurchaseRequest { get { return _itemPurchaseRequest; } set { _itemPurchaseRequest = value;} }

			}
}

namespace WeltaLin
{
			/// <summary>
			/// This wraps PlayFab.Json.JsonObject and sits in WeltaLin, not in ClientModels. It is
			/// runtime-only and null until assigned.
			/// </summary>
			public class JsonObject : ScriptableObject
			{

				/// <summary>
				/// The type is fully qualified because, inside namespace WeltaLin, the simple name
				/// JsonObject resolves to this wrapper rather than to PlayFab.Json.JsonObject.
				/// </summary>
				private PlayFab.Json.JsonObject _jsonObject;
	
				/// <summary>
				/// A file that imports both PlayFab.Json and WeltaLin, as PVUE_Manager and
				/// PVUE_Images do, has to qualify JsonObject, or the compiler reports an ambiguous
				/// reference.
				/// </summary>
				public PlayFab.Json.JsonObject jsonObject { get { return _jsonObject; } set { _jsonObject = value;} }

			}
}


namespace WeltaLin.ClientModels
{
			public class LogStatement : ScriptableObject
			{

				private PlayFab.ClientModels.LogStatement _logStatement;
	
				public PlayFab.ClientModels.LogStatement logStatement { get { return _logStatement; } set { _logStatement = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class PaymentOption : ScriptableObject
			{

				private PlayFab.ClientModels.PaymentOption _paymentOption;
	
				public PlayFab.ClientModels.PaymentOption paymentOption { get { return _paymentOption; } set { _paymentOption = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class PlayerLeaderboardEntry : ScriptableObject
			{

				private PlayFab.ClientModels.PlayerLeaderboardEntry _playerLeaderboardEntry;
	
				public PlayFab.ClientModels.PlayerLeaderboardEntry playerLeaderboardEntry { get { return _playerLeaderboardEntry; } set { _playerLeaderboardEntry = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class PlayerStatisticVersion : ScriptableObject
			{

				private PlayFab.ClientModels.PlayerStatisticVersion _playerStatisticVersion;
	
				public PlayFab.ClientModels.PlayerStatisticVersion playerStatisticVersion { get { return _playerStatisticVersion; } set { _playerStatisticVersion = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Region and RegionInfo wrap two distinct PlayFab types; the wrappers have no
			/// conversion between them.
			/// </summary>
			public class Region : ScriptableObject
			{

				private PlayFab.ClientModels.Region _region;
	
				public PlayFab.ClientModels.Region region { get { return _region; } set { _region = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class RegionInfo : ScriptableObject
			{

				private PlayFab.ClientModels.RegionInfo _regionInfo;
	
				public PlayFab.ClientModels.RegionInfo regionInfo { get { return _regionInfo; } set { _regionInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class SharedGroupDataRecord : ScriptableObject
			{

				private PlayFab.ClientModels.SharedGroupDataRecord _sharedGroupDataRecord;
	
				public PlayFab.ClientModels.SharedGroupDataRecord sharedGroupDataRecord { get { return _sharedGroupDataRecord; } set { _sharedGroupDataRecord = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// StatisticNameVersion, StatisticUpdate and StatisticValue each wrap a separate type.
			/// None of these wrappers converts to another, so moving data between them happens in
			/// calling code.
			/// </summary>
			public class StatisticNameVersion : ScriptableObject
			{

				private PlayFab.ClientModels.StatisticNameVersion _statisticNameVersion;
	
				public PlayFab.ClientModels.StatisticNameVersion statisticNameVersion { get { return _statisticNameVersion; } set { _statisticNameVersion = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class StatisticUpdate : ScriptableObject
			{

				private PlayFab.ClientModels.StatisticUpdate _statisticUpdate;
	
				public PlayFab.ClientModels.StatisticUpdate statisticUpdate { get { return _statisticUpdate; } set { _statisticUpdate = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class StatisticValue : ScriptableObject
			{

				private PlayFab.ClientModels.StatisticValue _statisticValue;
	
				public PlayFab.ClientModels.StatisticValue statisticValue { get { return _statisticValue; } set { _statisticValue = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// A file importing both PlayFab.ClientModels and WeltaLin.ClientModels must qualify
			/// StoreItem and every other wrapper name here, or the compiler reports it as
			/// ambiguous.
			/// </summary>
			public class StoreItem : ScriptableObject
			{

				private PlayFab.ClientModels.StoreItem _storeItem;
	
				public PlayFab.ClientModels.StoreItem storeItem { get { return _storeItem; } set { _storeItem = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class TitleNewsItem : ScriptableObject
			{

				private PlayFab.ClientModels.TitleNewsItem _titleNewsItem;
	
				public PlayFab.ClientModels.TitleNewsItem titleNewsItem { get { return _titleNewsItem; } set { _titleNewsItem = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Holds a snapshot only. Nothing here re-reads the trade from PlayFab, so its contents
			/// stay as they were when stored.
			/// </summary>
			public class TradeInfo : ScriptableObject
			{

				private PlayFab.ClientModels.TradeInfo _tradeInfo;
	
				public PlayFab.ClientModels.TradeInfo tradeInfo { get { return _tradeInfo; } set { _tradeInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// Reading userAccountInfo before it was ever set yields the field's default rather
			/// than an exception.
			/// </summary>
			public class UserAccountInfo : ScriptableObject
			{

				private PlayFab.ClientModels.UserAccountInfo _userAccountInfo;
	
				public PlayFab.ClientModels.UserAccountInfo userAccountInfo { get { return _userAccountInfo; } set { _userAccountInfo = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			public class UserDataRecord : ScriptableObject
			{

				private PlayFab.ClientModels.UserDataRecord _userDataRecord;
	
				public PlayFab.ClientModels.UserDataRecord userDataRecord { get { return _userDataRecord; } set { _userDataRecord = value;} }

			}
}

namespace WeltaLin.ClientModels
{
			/// <summary>
			/// A new wrapper added to this file follows the same shape: a private field of the
			/// fully qualified PlayFab type and a lower-case property named after it.
			/// </summary>
			public class VirtualCurrencyRechargeTime : ScriptableObject
			{

				private PlayFab.ClientModels.VirtualCurrencyRechargeTime _virtualCurrencyRechargeTime;
	
				public PlayFab.ClientModels.VirtualCurrencyRechargeTime virtualCurrencyRechargeTime { get { return _virtualCurrencyRechargeTime; } set { _virtualCurrencyRechargeTime = value;} }

			}
}
