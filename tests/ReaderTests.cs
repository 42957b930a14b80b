using System;
using System.Collections.Generic;
using HutongGames.PlayMaker.Actions;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;
using Wrap = WeltaLin.ClientModels;

public class ReaderTests
{
    /// <summary>
    /// Wrappers are ScriptableObjects, so they are made by CreateInstance and then filled.
    /// </summary>
    static T Wrapped<T>(Action<T> fill) where T : ScriptableObject, new()
    {
        T wrapper = ScriptableObject.CreateInstance<T>();
        fill(wrapper);
        return wrapper;
    }

    [Fact]
    public void CombinedInfoFillsEveryOutputAndItsStatisticsFeedTheStatisticReaders()
    {
        // Dates are compared through ToString, so the expected text follows the same culture as
        // the action's output.
        DateTime created = new DateTime(2024, 5, 1);
        UserDataRecord level = new UserDataRecord(), badge = new UserDataRecord();
        VirtualCurrencyRechargeTime energy = new VirtualCurrencyRechargeTime();
        GetPlayerCombinedInfoResultPayload payload = new GetPlayerCombinedInfoResultPayload
        {
            AccountInfo = new UserAccountInfo
            {
                PlayFabId = "A1", Username = "ann", Created = created,
                TitleInfo = new UserTitleInfo { DisplayName = "Ann", Origination = UserOrigination.Steam, isBanned = false },
                PrivateInfo = new UserPrivateAccountInfo { Email = "ann@example.com" },
                SteamInfo = new UserSteamInfo { SteamId = "765", SteamCountry = "DE", SteamCurrency = Currency.EUR, SteamActivationStatus = TitleActivationStatus.ActivatedSteam },
                GoogleInfo = new UserGoogleInfo { GoogleId = "g1", GoogleEmail = "ann@gmail.example", GoogleGender = "f", GoogleLocale = "de" }
            },
            UserInventory = new List<ItemInstance> { new ItemInstance(), new ItemInstance() },
            UserVirtualCurrency = new Dictionary<string, int> { { "GO", 150 }, { "EN", 3 } },
            UserVirtualCurrencyRechargeTimes = new Dictionary<string, VirtualCurrencyRechargeTime> { { "EN", energy } },
            UserData = new Dictionary<string, UserDataRecord> { { "level", level } },
            UserDataVersion = 4,
            UserReadOnlyData = new Dictionary<string, UserDataRecord> { { "badge", badge } },
            UserReadOnlyDataVersion = 2,
            CharacterList = new List<CharacterResult> { new CharacterResult() },
            CharacterInventories = new List<CharacterInventory> { new CharacterInventory() },
            TitleData = new Dictionary<string, string> { { "motd", "Hello" } },
            PlayerStatistics = new List<StatisticValue> { new StatisticValue { StatisticName = "score", Value = 70, Version = 1 }, new StatisticValue { StatisticName = "kills", Value = 9, Version = 3 } }
        };
        PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties action = new PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties();
        action.infoResultPayload.Value = Wrapped<Wrap.GetPlayerCombinedInfoResultPayload>(w => w.getPlayerCombinedInfoResultPayload = payload);
        // The payload has no Facebook info, so this output must keep its prior value rather than
        // be cleared.
        action.facebookInfoID.Value = "unchanged";

        action.OnEnter();

        Assert.True(action.Finished);
        // A bool output becomes "False" through ToString, and the origination enum comes out by
        // its name.
        Assert.Equal(new[] { "A1", "ann", created.ToString(), "Ann", "Steam", "False", "ann@example.com" },
            new[] { action.accountInfoPlayFabID.Value, action.accountInfoUserName.Value, action.accountInfoCreated.Value, action.titleInfoDisplayName.Value, action.titleInfoOrigination.Value, action.titleInfoIsBanned.Value.ToString(), action.privateInfoEmail.Value });
        Assert.Equal(new[] { "765", "DE", "EUR", "ActivatedSteam", "g1", "ann@gmail.example", "f", "de", "unchanged" },
            new[] { action.steamInfoID.Value, action.steamInfoCountry.Value, action.steamInfoCurrency.Value, action.steamInfoActivation.Value, action.googleInfoID.Value, action.googleInfoEmail.Value, action.googleInfoGender.Value, action.googleInfoLocale.Value, action.facebookInfoID.Value });
        // Inventory entries wrap the payload's own objects rather than copies, hence Assert.Same.
        Assert.Same(payload.UserInventory[1], ((Wrap.ItemInstance)action.inventory.Values[1]).itemInstance);
        // Key and value lists are parallel and follow the dictionary's order: GO with 150, EN with
        // 3.
        Assert.Equal(new object[] { "GO", "EN" }, action.VirtualCurrency_Keys.Values);
        Assert.Equal(new object[] { 150, 3 }, action.VirtualCurrency_Values.Values);
        Assert.Equal(new object[] { "EN" }, action.VirtualCurrencyRecharge_Keys.Values);
        Assert.Same(energy, ((Wrap.VirtualCurrencyRechargeTime)action.VirtualCurrencyRecharge_Values.Values[0]).virtualCurrencyRechargeTime);
        Assert.Equal(new object[] { "level" }, action.UserData_Keys.Values);
        Assert.Same(level, ((Wrap.UserDataRecord)action.UserData_Values.Values[0]).userDataRecord);
        Assert.Equal(new object[] { "badge" }, action.UserReadOnlyData_Keys.Values);
        Assert.Same(badge, ((Wrap.UserDataRecord)action.UserReadOnlyData_Values.Values[0]).userDataRecord);
        Assert.Equal(new[] { 4, 2 }, new[] { action.userDataVersion.Value, action.userReadOnlyDataVersion.Value });
        Assert.Same(payload.CharacterList[0], ((Wrap.CharacterResult)action.characterList.Values[0]).characterResult);
        Assert.Same(payload.CharacterInventories[0], ((Wrap.CharacterInventory)action.characterInventories.Values[0]).characterInventory);
        Assert.Equal(new object[] { "motd" }, action.TitleData_Keys.Values);
        Assert.Equal(new object[] { "Hello" }, action.TitleData_Values.Values);

        PVUEActionsClientGetStatisticValuePropertiesFromIndex fromIndex = new PVUEActionsClientGetStatisticValuePropertiesFromIndex();
        // The playerStatistics output feeds the index reader, and index 1 is kills = 9 at version
        // 3.
        fromIndex.statistics.Values = action.playerStatistics.Values;
        fromIndex.index.Value = 1;
        fromIndex.OnEnter();
        Assert.Equal(("kills", 9, 3), (fromIndex.statisticName.Value, fromIndex.value.Value, fromIndex.version.Value));
        // The stored statistic is the same wrapper object, which lets it feed the single reader.
        Assert.Same(action.playerStatistics.Values[1], fromIndex.storeStatistics.Value);

        PVUEActionsClientGetStatisticValueProperties single = new PVUEActionsClientGetStatisticValueProperties();
        single.statistics.Value = fromIndex.storeStatistics.Value;
        single.OnEnter();
        Assert.True(single.Finished);
        Assert.Equal(("kills", 9, 3), (single.statisticName.Value, single.value.Value, single.version.Value));

        // A second run with null isBanned and null recharge times still finishes. Null reads as
        // false, a null dictionary gives empty lists, and other outputs stay filled.
        payload.AccountInfo.TitleInfo.isBanned = null;
        payload.UserVirtualCurrencyRechargeTimes = null;
        action.OnEnter();
        Assert.True(action.Finished);
        Assert.False(action.titleInfoIsBanned.Value);
        Assert.Empty(action.VirtualCurrencyRecharge_Keys.Values);
        Assert.Equal(new object[] { "level" }, action.UserData_Keys.Values);
    }

    [Fact]
    public void PlayerStatisticVersionReadersReadTheFirstAndTheIndexedVersion()
    {
        DateTime activated = new DateTime(2024, 1, 1);
        object[] versions =
        {
            Wrapped<Wrap.PlayerStatisticVersion>(w => w.playerStatisticVersion = new PlayerStatisticVersion { StatisticName = "score", Version = 1, ActivationTime = activated }),
            Wrapped<Wrap.PlayerStatisticVersion>(w => w.playerStatisticVersion = new PlayerStatisticVersion { StatisticName = "score", Version = 2 })
        };
        // The first reader reads element 0 even with index set to 1.
        PVUEActionsClientGetPlayerStatisticVersionProperties first = new PVUEActionsClientGetPlayerStatisticVersionProperties();
        first.playerStatistics.Values = versions;
        first.index.Value = 1;
        first.OnEnter();
        // The unset deactivation time comes out as an empty string.
        Assert.Equal(("score", 1, activated.ToString(), ""), (first.statisticName.Value, first.version.Value, first.activationTime.Value, first.deactivationTime.Value));

        PVUEActionsClientGetPlayerStatisticVersionPropertiesFromIndex indexed = new PVUEActionsClientGetPlayerStatisticVersionPropertiesFromIndex();
        indexed.playerStatistics.Values = versions;
        indexed.index.Value = 1;
        indexed.OnEnter();
        Assert.Equal(2, indexed.version.Value);
        Assert.Same(versions[1], indexed.storeStatistics.Value);
    }

    [Fact]
    public void SharedGroupDataRecordReadersCopyTheRecord()
    {
        DateTime updated = new DateTime(2024, 2, 2);
        object[] records =
        {
            Wrapped<Wrap.SharedGroupDataRecord>(w => w.sharedGroupDataRecord = new SharedGroupDataRecord { Value = "red", LastUpdatedBy = "A1", LastUpdated = updated, Permission = UserDataPermission.Public }),
            Wrapped<Wrap.SharedGroupDataRecord>(w => w.sharedGroupDataRecord = new SharedGroupDataRecord { Value = "blue", LastUpdatedBy = "B2", Permission = UserDataPermission.Private })
        };
        PVUEActionsClientGetSharedGroupDataRecordProperties first = new PVUEActionsClientGetSharedGroupDataRecordProperties();
        first.sharedGroup.Values = records;
        // With no index, the first record is read.
        first.OnEnter();
        Assert.Equal(("red", "A1", updated.ToString(), (Enum)UserDataPermission.Public), (first.value.Value, first.lastUpdatedBy.Value, first.lastUpdated.Value, first.permission.Value));

        PVUEActionsClientGetSharedGroupDataRecordPropertiesFromIndex indexed = new PVUEActionsClientGetSharedGroupDataRecordPropertiesFromIndex();
        indexed.sharedGroups.Values = records;
        indexed.index.Value = 1;
        indexed.OnEnter();
        // The second record has no LastUpdated, so that output is not compared.
        Assert.Equal(("blue", "B2", (Enum)UserDataPermission.Private), (indexed.value.Value, indexed.lastUpdatedBy.Value, indexed.permission.Value));
        Assert.Same(records[1], indexed.storeTheSharedGroup.Value);
    }

    [Fact]
    public void StoreItemReadersPairPricesWithTheirCurrencies()
    {
        // Prices are uint in the model but come out as int: 5, 99 and 89 boxed as int.
        Wrap.StoreItem sword = Wrapped<Wrap.StoreItem>(w => w.storeItem = new StoreItem
        {
            ItemId = "sword",
            VirtualCurrencyPrices = new Dictionary<string, uint> { { "GO", 5 }, { "RM", 99 } },
            RealCurrencyPrices = new Dictionary<string, uint> { { "EUR", 89 } }
        });
        PVUEActionsClientGetStoreItemProperties single = new PVUEActionsClientGetStoreItemProperties();
        single.store.Value = sword;
        single.OnEnter();
        Assert.Equal("sword", single.itemID.Value);
        Assert.Equal(new object[] { "GO", "RM" }, single.VirtualCurrencyPrices_Keys.Values);
        Assert.Equal(new object[] { 5, 99 }, single.VirtualCurrencyPrices_Values.Values);
        Assert.Equal(new object[] { "EUR" }, single.RealCurrencyPrices_Keys.Values);
        Assert.Equal(new object[] { 89 }, single.RealCurrencyPrices_Values.Values);

        Wrap.StoreItem shield = Wrapped<Wrap.StoreItem>(w => w.storeItem = new StoreItem { ItemId = "shield", VirtualCurrencyPrices = new Dictionary<string, uint> { { "GO", 7 } } });
        PVUEActionsClientGetStoreItemPropertiesFromIndex indexed = new PVUEActionsClientGetStoreItemPropertiesFromIndex();
        indexed.store.Values = new object[] { sword, shield };
        // Reading index 0 and then index 1 checks that sword's EUR price does not linger. Shield
        // has no real prices, so those lists end up empty.
        indexed.index.Value = 0;
        indexed.OnEnter();
        indexed.index.Value = 1;
        indexed.OnEnter();
        Assert.Equal(new object[] { 7 }, indexed.VirtualCurrencyPrices_Values.Values);
        Assert.Empty(indexed.RealCurrencyPrices_Keys.Values);
        Assert.Empty(indexed.RealCurrencyPrices_Values.Values);
        Assert.Same(shield, indexed.storeTheStoreItem.Value);

        // The single reader clears old prices the same way.
        single.store.Value = shield;
        single.OnEnter();
        Assert.Empty(single.RealCurrencyPrices_Keys.Values);
        Assert.Empty(single.RealCurrencyPrices_Values.Values);
    }

    [Fact]
    public void TitleNewsItemReadersCopyTheNews()
    {
        DateTime posted = new DateTime(2024, 3, 3);
        Wrap.TitleNewsItem news = Wrapped<Wrap.TitleNewsItem>(w => w.titleNewsItem = new TitleNewsItem { Timestamp = posted, NewsId = "n1", Title = "Patch", Body = "Notes" });
        PVUEActionsClientGetTitleNewsItemProperties single = new PVUEActionsClientGetTitleNewsItemProperties();
        single.titleNews.Value = news;
        single.OnEnter();
        Assert.Equal((posted.ToString(), "n1", "Patch", "Notes"), (single.timeStamp.Value, single.newsID.Value, single.title.Value, single.body.Value));

        PVUEActionsClientGetTitleNewsItemPropertiesFromIndex indexed = new PVUEActionsClientGetTitleNewsItemPropertiesFromIndex();
        // The null at index 0 is never read; only index 1 is.
        indexed.titleNews.Values = new object[] { null, news };
        indexed.index.Value = 1;
        indexed.OnEnter();
        Assert.Equal("Patch", indexed.title.Value);
        Assert.Same(news, indexed.storeTitleNews.Value);
    }

    [Fact]
    public void TradeInfoReadersCopyTheTradeAndEmptyTheMissingLists()
    {
        DateTime opened = new DateTime(2024, 4, 4);
        Wrap.TradeInfo trade = Wrapped<Wrap.TradeInfo>(w => w.tradeInfo = new TradeInfo
        {
            Status = TradeStatus.Open, TradeId = "t1", OfferingPlayerId = "A1", OpenedAt = opened,
            OfferedInventoryInstanceIds = new List<string> { "i1" }, OfferedCatalogItemIds = new List<string> { "sword" },
            RequestedCatalogItemIds = new List<string> { "shield" }
        });
        PVUEActionsClientGetTradeInfoProperties single = new PVUEActionsClientGetTradeInfoProperties();
        single.tradeInfo.Value = trade;
        single.OnEnter();
        // The status enum comes out by name, and the unset FilledAt becomes an empty string.
        Assert.Equal(("Open", "t1", "A1", opened.ToString(), ""), (single.status.Value, single.tradeID.Value, single.offeringPlayerID.Value, single.openedAt.Value, single.filledAt.Value));
        Assert.Equal(new object[] { "i1" }, single.offeredInventoryInstanceIds.Values);
        Assert.Equal(new object[] { "sword" }, single.offeredCatalogItemIds.Values);
        Assert.Equal(new object[] { "shield" }, single.requestedCatalogItemIds.Values);
        // Lists missing from the trade become empty lists, not stale or null ones.
        Assert.Empty(single.allowedPlayerIds.Values);
        Assert.Empty(single.acceptedInventoryInstanceIds.Values);

        PVUEActionsClientGetTradeInfoPropertiesFromIndex indexed = new PVUEActionsClientGetTradeInfoPropertiesFromIndex();
        indexed.tradeInfos.Values = new object[] { trade };
        // With the index left at its default, the only trade is read.
        indexed.OnEnter();
        Assert.Equal("t1", indexed.tradeID.Value);
        Assert.Same(trade, indexed.storeTradeInfo.Value);
    }
}
