using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.Internal;
using Xunit;

public class PlayFabTests
{
    readonly TitlePlayer me, ann, bob;
    readonly FsmEvent failed = new FsmEvent("failed");

    public PlayFabTests()
    {
        // InMemoryTitle is shared across tests, so a per-run suffix keeps these players' names,
        // emails and ids distinct.
        string run = System.Guid.NewGuid().ToString("N");
        me = InMemoryTitle.AddPlayer("me" + run, "me" + run + "@example.com", "Me" + run);
        ann = InMemoryTitle.AddPlayer("ann" + run, "ann" + run + "@example.com", "Ann" + run);
        bob = InMemoryTitle.AddPlayer("bob" + run, "bob" + run + "@example.com", "Bob" + run);
        InMemoryTitle.LocalPlayerId = me.PlayFabId;
    }

    void Befriend(TitlePlayer friend)
    {
        // Writes the friend list directly with no tags, so setup does not depend on the action
        // under test.
        me.Friends[friend.PlayFabId] = new System.Collections.Generic.List<string>();
    }

    /// <summary>
    /// A failure has three signs: the error code is set, the failed event is sent, and the action
    /// does not finish.
    /// </summary>
    void AssertFailed(FsmStateAction action, FsmString error, string code)
    {
        Assert.Equal(code, error.Value);
        Assert.Same(failed, action.Fsm.LastEvent);
        Assert.False(action.Finished);
    }

    [Fact]
    public void AddFriendFindsThePlayerByTheFirstIdentifierGiven()
    {
        PVUEActionsClientAddFriend action = new PVUEActionsClientAddFriend { errorEvent = failed };
        // Username and email name two different players, and only ann is added, so the username is
        // looked up before the email.
        action.friendUserName.Value = ann.Username;
        action.friendEmail.Value = bob.Email;

        action.OnEnter();

        Assert.True(action.Finished && action.created.Value);
        Assert.Equal(new[] { ann.PlayFabId }, me.Friends.Keys);
    }

    [Fact]
    public void AddFriendRefusesMissingUnknownAndExistingFriends()
    {
        Befriend(ann);
        string[] codes = new string[3];
        // An empty name counts as missing (InvalidParams). An unknown name gives AccountNotFound,
        // and an existing friend gives UsersAlreadyFriends.
        string[] names = { "", "nobody-" + System.Guid.NewGuid(), ann.DisplayName };
        for (int i = 0; i < 3; i++)
        {
            PVUEActionsClientAddFriend action = new PVUEActionsClientAddFriend { errorEvent = failed };
            action.friendTitleDisplayName.Value = names[i];
            action.OnEnter();
            Assert.Same(failed, action.Fsm.LastEvent);
            codes[i] = action.error.Value;
        }
        Assert.Equal(new[] { "InvalidParams", "AccountNotFound", "UsersAlreadyFriends" }, codes);

        // A null local player means signed out, and adding is refused even for a valid friend id.
        InMemoryTitle.LocalPlayerId = null;
        PVUEActionsClientAddFriend signedOut = new PVUEActionsClientAddFriend { errorEvent = failed };
        signedOut.friendPlayfabID.Value = bob.PlayFabId;
        signedOut.OnEnter();
        AssertFailed(signedOut, signedOut.error, "NotAuthenticated");
    }

    [Fact]
    public void RemoveFriendTakesTheFriendOffTheList()
    {
        Befriend(ann);
        PVUEActionsClientRemoveFriend action = new PVUEActionsClientRemoveFriend { errorEvent = failed };
        action.friendPlayfabID.Value = ann.PlayFabId;

        action.OnEnter();
        Assert.True(action.Finished);
        Assert.Empty(me.Friends);

        // Once removed, ann is no longer a friend, so a second removal fails with AccountNotFound.
        PVUEActionsClientRemoveFriend again = new PVUEActionsClientRemoveFriend { errorEvent = failed };
        again.friendPlayfabID.Value = ann.PlayFabId;
        again.OnEnter();
        AssertFailed(again, again.error, "AccountNotFound");
    }

    [Fact]
    public void GetFriendsListHoldsFriendInfoWrappers()
    {
        Befriend(ann);
        me.Friends[ann.PlayFabId].Add("team");
        PVUEActionsClientGetFriendsList action = new PVUEActionsClientGetFriendsList { errorEvent = failed };

        action.OnEnter();

        Assert.True(action.Finished);
        // The list holds WeltaLin wrappers around PlayFab FriendInfo, and the tags come from the
        // local player's friend entry.
        PlayFab.ClientModels.FriendInfo friend = Assert.IsType<WeltaLin.ClientModels.FriendInfo>(Assert.Single(action.friends.Values)).friendInfo;
        Assert.Equal(ann.PlayFabId, friend.FriendPlayFabId);
        Assert.Equal(ann.Username, friend.Username);
        Assert.Equal(ann.DisplayName, friend.TitleDisplayName);
        Assert.Equal(new[] { "team" }, friend.Tags);
    }

    [Fact]
    public void SetFriendTagsReplacesTheTagsOfAFriendOnly()
    {
        Befriend(ann);
        me.Friends[ann.PlayFabId].Add("old");
        PVUEActionsClientSetFriendTags action = new PVUEActionsClientSetFriendTags { errorEvent = failed };
        action.friendPlayfabID.Value = ann.PlayFabId;
        // Set replaces rather than appends: "old" must be gone afterwards.
        action.tags.Values = new object[] { "team", "raid" };

        action.OnEnter();
        Assert.True(action.Finished);
        Assert.Equal(new[] { "team", "raid" }, me.Friends[ann.PlayFabId]);

        // bob exists but is not a friend, and that alone gives AccountNotFound.
        PVUEActionsClientSetFriendTags stranger = new PVUEActionsClientSetFriendTags { errorEvent = failed };
        stranger.friendPlayfabID.Value = bob.PlayFabId;
        stranger.OnEnter();
        AssertFailed(stranger, stranger.error, "AccountNotFound");
    }

    [Fact]
    public void GetPlayerTagsFiltersByNamespace()
    {
        // Namespace "title.1" keeps both title.1 tags in their order and drops "title.2.vip".
        ann.Tags.AddRange(new[] { "title.1.vip", "title.1.beta", "title.2.vip" });
        PVUEActionsClientGetPlayerTags action = new PVUEActionsClientGetPlayerTags { errorEvent = failed };
        action.playfabID.Value = ann.PlayFabId;
        action.nameSpace.Value = "title.1";

        action.OnEnter();

        Assert.True(action.Finished);
        Assert.Equal(ann.PlayFabId, action.thePlayfabID.Value);
        Assert.Equal(new object[] { "title.1.vip", "title.1.beta" }, action.tags.Values);

        PVUEActionsClientGetPlayerTags unknown = new PVUEActionsClientGetPlayerTags { errorEvent = failed };
        unknown.playfabID.Value = "no such id";
        unknown.OnEnter();
        AssertFailed(unknown, unknown.error, "AccountNotFound");
    }

    [Fact]
    public void GetFriendLeaderboardRanksTheLocalPlayerAndFriendsWithTheStatistic()
    {
        // me 50, ann 80, bob only "kills", and a stranger with 99 who is no friend. Only ann and
        // me qualify, sorted high to low at 0-based positions.
        Befriend(ann);
        Befriend(bob);
        me.Statistics["score"] = 50;
        ann.Statistics["score"] = 80;
        bob.Statistics["kills"] = 3;
        InMemoryTitle.AddPlayer("stranger", null, null).Statistics["score"] = 99;
        PVUEActionsClientGetFriendLeaderboard action = new PVUEActionsClientGetFriendLeaderboard { errorEvent = failed };
        action.statisticName.Value = "score";

        action.OnEnter();

        Assert.True(action.Finished);
        var entries = action.leaderBoard.Values.Cast<WeltaLin.ClientModels.PlayerLeaderboardEntry>().Select(e => e.playerLeaderboardEntry).ToList();
        Assert.Equal(new[] { ann.PlayFabId, me.PlayFabId }, entries.Select(e => e.PlayFabId));
        Assert.Equal(new[] { 80, 50 }, entries.Select(e => e.StatValue));
        Assert.Equal(new[] { 0, 1 }, entries.Select(e => e.Position));
    }

    [Fact]
    public void GetFriendLeaderboardStartsAtTheStartPositionAndStopsAtTheMaximum()
    {
        // Four friends score 0 to 3, and the local player has no score. Sorted, positions 0 to 3
        // hold 3, 2, 1 and 0; starting at 1 and taking 2 gives positions 1 and 2 with values 2 and
        // 1.
        for (int i = 0; i < 4; i++)
        {
            TitlePlayer friend = InMemoryTitle.AddPlayer("friend" + i + System.Guid.NewGuid(), null, null);
            friend.Statistics["score"] = i;
            Befriend(friend);
        }
        PVUEActionsClientGetFriendLeaderboard action = new PVUEActionsClientGetFriendLeaderboard { errorEvent = failed };
        action.statisticName.Value = "score";
        action.startPosition.Value = 1;
        action.maxResultsCount.Value = 2;

        action.OnEnter();

        var entries = action.leaderBoard.Values.Cast<WeltaLin.ClientModels.PlayerLeaderboardEntry>().Select(e => e.playerLeaderboardEntry);
        Assert.Equal(new[] { 1, 2 }, entries.Select(e => e.Position));
        Assert.Equal(new[] { 2, 1 }, entries.Select(e => e.StatValue));
    }

    [Fact]
    public void RegisterForIOSPushNotificationsRecordsTheTokenAndConfirmation()
    {
        PVUEActionsClientRegisterForIOSPushNotifications action = new PVUEActionsClientRegisterForIOSPushNotifications { errorEvent = failed };
        action.deviceToken.Value = "device-1";
        action.sendConfirmation.Value = true;
        action.confirmationMessage.Value = "Welcome";

        action.OnEnter();
        Assert.True(action.Finished);
        Assert.Equal("device-1", me.IosDeviceToken);
        Assert.Equal("Welcome", me.PushConfirmationMessage);

        // Without a device token, registration fails with InvalidParams.
        PVUEActionsClientRegisterForIOSPushNotifications empty = new PVUEActionsClientRegisterForIOSPushNotifications { errorEvent = failed };
        empty.OnEnter();
        AssertFailed(empty, empty.error, "InvalidParams");
    }

    [Fact]
    public void ValidateIOSReceiptIsRefusedUnlessTheReceiptWasPaid()
    {
        // A fresh receipt per test, because only MarkReceiptPaid makes one valid and the title is
        // shared.
        string receipt = "receipt-" + System.Guid.NewGuid();
        PVUEActionsClientValidateIOSReceipt unpaid = new PVUEActionsClientValidateIOSReceipt { errorEvent = failed };
        unpaid.receiptData.Value = receipt;
        unpaid.OnEnter();
        AssertFailed(unpaid, unpaid.error, "InvalidReceipt");

        InMemoryTitle.MarkReceiptPaid(receipt);
        PVUEActionsClientValidateIOSReceipt paid = new PVUEActionsClientValidateIOSReceipt { errorEvent = failed };
        paid.receiptData.Value = receipt;
        paid.OnEnter();
        Assert.True(paid.Finished);
    }

    [Fact]
    public void RestoreIOSPurchasesIsRefusedUnlessTheReceiptWasPaid()
    {
        // A fresh receipt per test, for the same reason as above.
        string receipt = "receipt-" + System.Guid.NewGuid();
        PVUEActionsClientRestoreIOSPurchases unpaid = new PVUEActionsClientRestoreIOSPurchases { errorEvent = failed };
        unpaid.receiptData.Value = receipt;
        unpaid.OnEnter();
        AssertFailed(unpaid, unpaid.error, "InvalidReceipt");

        InMemoryTitle.MarkReceiptPaid(receipt);
        PVUEActionsClientRestoreIOSPurchases paid = new PVUEActionsClientRestoreIOSPurchases { errorEvent = failed };
        paid.receiptData.Value = receipt;
        paid.OnEnter();
        Assert.True(paid.Finished);
    }
}
