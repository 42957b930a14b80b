using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PlayFab.Internal;
using Xunit;

public class GameServerTests
{
    /// <summary>
    /// InMemoryTitle is static, so a build name unique to each test keeps other tests' builds and
    /// games from matching here.
    /// </summary>
    readonly string build = "build-" + System.Guid.NewGuid().ToString("N");
    readonly FsmEvent failed = new FsmEvent("failed");
    readonly TitlePlayer host, guest;

    public GameServerTests()
    {
        host = InMemoryTitle.AddPlayer("host" + build, null, null);
        guest = InMemoryTitle.AddPlayer("guest" + build, null, null);
        // The build is registered only in EUWest and Japan, so a start in USEast is refused below.
        InMemoryTitle.AddServerBuild(build, 2, PlayFab.ClientModels.Region.EUWest, PlayFab.ClientModels.Region.Japan);
        InMemoryTitle.LocalPlayerId = host.PlayFabId;
    }

    PVUEActionsClientStartGame Start(Region region, string mode)
    {
        // The shared failed event lets a refusal be told apart through Fsm.LastEvent.
        PVUEActionsClientStartGame action = new PVUEActionsClientStartGame { errorEvent = failed };
        action.buildVersion.Value = build;
        action.region.Value = region;
        action.gameMode.Value = mode;
        action.OnEnter();
        return action;
    }

    PVUEActionsClientMatchmake Matchmake(string lobby)
    {
        PVUEActionsClientMatchmake action = new PVUEActionsClientMatchmake { errorEvent = failed };
        action.buildVersion.Value = build;
        action.region.Value = Region.Japan;
        action.gameMode.Value = "duel";
        action.lobbyID.Value = lobby;
        action.OnEnter();
        return action;
    }

    [Fact]
    public void StartGameNeedsABuildInThatRegion()
    {
        PVUEActionsClientStartGame started = Start(Region.EUWest, "duel");
        Assert.True(started.Finished);
        Assert.Equal("localhost", started.serverHostName.Value);
        Assert.True(started.serverPort.Value > 0);
        Assert.False(string.IsNullOrEmpty(started.lobbyID.Value) || string.IsNullOrEmpty(started.ticket.Value) || string.IsNullOrEmpty(started.password.Value) || string.IsNullOrEmpty(started.expires.Value));
        // Each started game gets a port of its own.
        Assert.NotEqual(started.serverPort.Value, Start(Region.EUWest, "duel").serverPort.Value);

        PVUEActionsClientStartGame refused = Start(Region.USEast, "duel");
        Assert.False(refused.Finished);
        Assert.Equal("BuildNotFound", refused.error.Value);
        Assert.Same(failed, refused.Fsm.LastEvent);
    }

    [Fact]
    public void GetCurrentGamesListsTheMatchingGamesAndCountsThem()
    {
        // Only the host's and the guest's Japan duel games match. The brawl and the EUWest game
        // are filtered out, leaving 2 games with 1 player each.
        Start(Region.Japan, "duel");
        InMemoryTitle.LocalPlayerId = guest.PlayFabId;
        Start(Region.Japan, "duel");
        Start(Region.Japan, "brawl");
        Start(Region.EUWest, "duel");
        PVUEActionsClientGetCurrentGames action = new PVUEActionsClientGetCurrentGames { errorEvent = failed };
        action.region.Value = Region.Japan;
        action.buildVersion.Value = build;
        action.gameMode.Value = "duel";

        action.OnEnter();

        Assert.True(action.Finished);
        var games = action.games.Values.Cast<WeltaLin.ClientModels.GameInfo>().Select(g => g.gameInfo).ToList();
        Assert.Equal(2, games.Count);
        Assert.All(games, g => Assert.Equal(PlayFab.ClientModels.Region.Japan, g.Region));
        Assert.Equal(new[] { host.PlayFabId, guest.PlayFabId }, games.SelectMany(g => g.PlayerUserIds));
        Assert.Equal((2, 2), (action.gameCount.Value, action.playerCount.Value));
    }

    [Fact]
    public void MatchmakeTakesAFreeSlotByBuildModeAndRegionOrByLobby()
    {
        PVUEActionsClientStartGame started = Start(Region.Japan, "duel");
        InMemoryTitle.LocalPlayerId = guest.PlayFabId;

        // With no lobby, the match is found by build, mode ("duel") and region (Japan).
        PVUEActionsClientMatchmake matched = Matchmake(null);
        Assert.True(matched.Finished);
        Assert.Equal((started.lobbyID.Value, started.serverPort.Value, "Complete"), (matched.lobbyIDMatched.Value, matched.serverPort.Value, matched.status.Value));
        Assert.True(matched.pollWaitTime.Value > 0);

        // When no free slot is found, Matchmake still finishes and reports GameNotFound in status
        // rather than as an error.
        PVUEActionsClientMatchmake none = Matchmake(null);
        Assert.True(none.Finished);
        Assert.Equal(("GameNotFound", 0), (none.status.Value, none.serverPort.Value));

        // A lookup by lobby that finds nothing is an error instead: the action does not finish.
        PVUEActionsClientMatchmake byLobby = Matchmake(started.lobbyID.Value);
        Assert.False(byLobby.Finished);
        Assert.Equal("GameNotFound", byLobby.error.Value);

        PVUEActionsClientStartGame other = Start(Region.EUWest, "brawl");
        InMemoryTitle.LocalPlayerId = host.PlayFabId;
        // A lookup by lobby ignores Matchmake's Japan and "duel": the EUWest brawl game is joined.
        byLobby = Matchmake(other.lobbyID.Value);
        Assert.True(byLobby.Finished);
        Assert.Equal("localhost", byLobby.serverHostName.Value);
        Assert.Equal(other.serverPort.Value, byLobby.serverPort.Value);
    }

    [Fact]
    public void GetGameServerRegionsFeedTheRegionInfoReaders()
    {
        PVUEActionsClientGetGameServerRegions action = new PVUEActionsClientGetGameServerRegions { errorEvent = failed };
        action.buildVersion.Value = build;
        action.OnEnter();
        Assert.True(action.Finished);
        Assert.Equal(2, action.regions.Values.Length);

        PVUEActionsClientGetRegionInfoPropertiesFromIndex fromIndex = new PVUEActionsClientGetRegionInfoPropertiesFromIndex();
        fromIndex.regions.Values = action.regions.Values;
        // Index 1 is Japan, so the regions come back in the order the build was registered with.
        fromIndex.index.Value = 1;
        fromIndex.OnEnter();
        Assert.Equal(((System.Enum)PlayFab.ClientModels.Region.Japan, "Japan", true), (fromIndex.region.Value, fromIndex.name.Value, fromIndex.available.Value));
        Assert.Contains("localhost", fromIndex.pingURL.Value);

        PVUEActionsClientGetRegionInfoProperties single = new PVUEActionsClientGetRegionInfoProperties();
        single.regionFound.Value = fromIndex.storeRegionInfo.Value;
        single.OnEnter();
        Assert.True(single.Finished);
        Assert.Equal(("Japan", fromIndex.pingURL.Value), (single.name.Value, single.pingURL.Value));

        // An unknown build yields an empty region list.
        PVUEActionsClientGetGameServerRegions unknown = new PVUEActionsClientGetGameServerRegions { errorEvent = failed };
        unknown.buildVersion.Value = "no such build";
        unknown.OnEnter();
        Assert.Empty(unknown.regions.Values);
    }
}
