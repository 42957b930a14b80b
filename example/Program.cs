// The host's part: builds a scene in code, delivers the engine's messages and key presses, enters
// PlayMaker actions and prints what came back.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using PathologicalGames;
using PlayFab.ClientModels;
using PlayFab.Internal;
using UnityEngine;

static class Program
{
    static void Main()
    {
        // The steps share one scene and the static in-memory title, so their order matters:
        // Friends and GameServers each set LocalPlayerId, and objects made earlier stay in the
        // scene.
        Spawning();
        Capture();
        Navigation();
        Purchase();
        Friends();
        Readers();
        GameServers();
    }

    static void Spawning()
    {
        Console.WriteLine("== Spawn, parent and despawn");
        // The actions below pass "Casings" as poolName; it is kept equal to the name of the object
        // that holds the SpawnPool.
        new GameObject("Casings").AddComponent<SpawnPool>();
        GameObject casing = new GameObject("Casing");
        // The CreateGilz line below calls GetComponent<Animator>() on the shell made from this
        // casing, so the casing carries an Animator.
        casing.AddComponent<Animator>();
        casing.AddComponent<DespawnOnClick>();
        GameObject gun = new GameObject("Gun");
        gun.transform.position = new Vector3(1f, 1f, 0f);
        GameObject ejector = new GameObject("Ejector");
        ejector.transform.position = new Vector3(3f, 0f, 0f);

        CreateObjectParent create = new CreateObjectParent();
        create.gameObject.Value = casing;
        create.parent.Value = gun;
        create.OnEnter();
        Console.WriteLine("CreateObjectParent: " + Describe(create.storeObject.Value) + ", finished " + create.Finished);

        CreateObjectParentPool pooled = new CreateObjectParentPool();
        pooled.gameObject.Value = casing;
        pooled.poolName.Value = "Casings";
        pooled.parent.Value = gun;
        pooled.OnEnter();
        Console.WriteLine("CreateObjectParentPool: " + Describe(pooled.storeObject.Value) + ", finished " + pooled.Finished);

        CreateGilz gilz = new CreateGilz();
        gilz.gameObject.Value = casing;
        gilz.poolName.Value = "Casings";
        gilz.spawnPoint.Value = ejector;
        gilz.parent.Value = gun;
        gilz.parameter.Value = "Eject";
        // Read back below through the hash of "Eject", so parameter and the StringToHash argument
        // must stay the same string.
        gilz.Value.Value = 2;
        gilz.OnEnter();
        GameObject shell = gilz.storeObject.Value;
        Console.WriteLine("CreateGilz: " + Describe(shell) + ", Eject = " + shell.GetComponent<Animator>().GetInteger(Animator.StringToHash("Eject")) + ", finished " + gilz.Finished);

        // Taken before the second OnEnter, which overwrites storeObject; the comparison below then
        // tells reuse from a new object by reference.
        GameObject clicked = pooled.storeObject.Value;
        clicked.SendMessage("OnMouseDown");
        Console.WriteLine("DespawnOnClick: the pooled casing is active after the click: " + clicked.activeSelf);
        pooled.OnEnter();
        Console.WriteLine("CreateObjectParentPool again reuses it: " + (pooled.storeObject.Value == clicked) + ", active " + clicked.activeSelf);
    }

    static void Capture()
    {
        Console.WriteLine("== Transparency capture");
        // 3 by 1 pixels to match scenePicture, a [3,1] array indexed [x, y], so the loop reads
        // scenePicture[x, 0] for x = 0, 1, 2; a wider PNG would overrun it.
        Screen.SetResolution(3, 1, false);
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.scenePicture = new Color[,] { { new Color(1f, 0f, 0f, 1f) }, { new Color(0f, 0.4f, 1f, 0.5f) }, { new Color(0.3f, 0.6f, 0.9f, 0f) } };
        GameObject capturer = new GameObject("Capturer");
        capturer.AddComponent<TransparencyCaptureToFile>();
        // The key is set for the frame before Update is sent, so the capturer sees C during that
        // Update.
        Input.StartFrame(KeyCode.C);
        capturer.SendMessage("Update");
        // The relative name resolves against the current directory; ReadAllBytes throws if no
        // capture.png is there.
        BigGustave.Png png = BigGustave.Png.Open(System.IO.File.ReadAllBytes("capture.png"));
        for (int x = 0; x < png.Width; x++)
            Console.WriteLine("capture.png pixel " + x + ": " + png.GetPixel(x, 0) + " (scene " + camera.scenePicture[x, 0] + ")");
    }

    static void Navigation()
    {
        Console.WriteLine("== Tab navigation");
        UnityEngine.EventSystems.EventSystem system = new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        GameObject[] fields = { new GameObject("Name"), new GameObject("Remember me"), new GameObject("Password") };
        for (int i = 0; i < fields.Length; i++)
        {
            // y = 100, 50, 0 for i = 0, 1, 2: Name on top, Password at the bottom.
            fields[i].transform.position = new Vector3(0f, 100f - 50f * i, 0f);
            // The middle field is a plain Selectable, so the printout below takes its "not an
            // input field" branch.
            if (i == 1) fields[i].AddComponent<UnityEngine.UI.Selectable>();
            else fields[i].AddComponent<UnityEngine.UI.InputField>();
        }
        system.firstSelectedGameObject = fields[0];
        GameObject navigator = new GameObject("Navigator");
        navigator.AddComponent<InputNavigator>();
        navigator.SendMessage("Start");
        // Four presses over three fields, so the last press shows what Tab does after Password.
        for (int press = 1; press <= 4; press++)
        {
            Input.StartFrame(KeyCode.Tab);
            navigator.SendMessage("Update");
            GameObject selected = system.currentSelectedGameObject;
            // A selection must exist after every press; a null currentSelectedGameObject would
            // throw here.
            UnityEngine.UI.InputField field = selected.GetComponent<UnityEngine.UI.InputField>();
            Console.WriteLine("Tab " + press + ": " + selected.name + (field == null ? " (not an input field)" : field.isFocused ? " (open for typing)" : " (closed)"));
        }
    }

    static void Purchase()
    {
        Console.WriteLine("== Purchases");
        GameObject shop = new GameObject("Shop");
        PurchaseManager manager = shop.AddComponent<PurchaseManager>();
        PurshaseClick click = shop.AddComponent<PurshaseClick>();
        // Both components sit on Shop, so one SendMessage reaches each; Start goes out before the
        // purchase and LateUpdate after it.
        shop.SendMessage("Start");
        manager.BuyProductID("diamond_small");
        shop.SendMessage("LateUpdate");
        Console.WriteLine("Bought diamond_small: great " + click.great + ", bolFalse " + click.bolFalse + ", bolTrue " + click.bolTrue + ", bolBur " + click.bolBur);
    }

    /// <summary>
    /// One event object shared as every action's errorEvent; Report prints its name from
    /// Fsm.LastEvent.
    /// </summary>
    static readonly FsmEvent failed = new FsmEvent("failed");

    static void Report(string name, FsmStateAction action, FsmString error, string output)
    {
        // LastEvent is null when no event was sent, hence the ?.; the output string is built by
        // the caller even when it is not printed.
        Console.WriteLine(name + ": " + (action.Finished ? output : "error " + error.Value + ", event " + action.Fsm.LastEvent?.Name));
    }

    static void Friends()
    {
        Console.WriteLine("== PlayFab friends, tags, leaderboard and receipts");
        TitlePlayer me = InMemoryTitle.AddPlayer("vera", "vera@example.com", "Vera");
        TitlePlayer ann = InMemoryTitle.AddPlayer("ann", "ann@example.com", "Ann");
        me.Statistics["score"] = 120;
        ann.Statistics["score"] = 340;
        ann.Tags.Add("title.demo.vip");
        // Set to vera's id before any friend action runs; GameServers later sets it to the
        // guest's.
        InMemoryTitle.LocalPlayerId = me.PlayFabId;

        PVUEActionsClientAddFriend add = new PVUEActionsClientAddFriend { errorEvent = failed };
        add.friendUserName.Value = "ann";
        add.OnEnter();
        Report("AddFriend ann", add, add.error, "created " + add.created.Value);

        PVUEActionsClientSetFriendTags tag = new PVUEActionsClientSetFriendTags { errorEvent = failed };
        tag.friendPlayfabID.Value = ann.PlayFabId;
        tag.tags.Values = new object[] { "team" };
        tag.OnEnter();
        Report("SetFriendTags", tag, tag.error, "done");

        PVUEActionsClientGetFriendsList list = new PVUEActionsClientGetFriendsList { errorEvent = failed };
        list.OnEnter();
        List<string> friends = new List<string>();
        foreach (WeltaLin.ClientModels.FriendInfo f in list.friends.Values)
            friends.Add(f.friendInfo.TitleDisplayName + " [" + string.Join(",", f.friendInfo.Tags) + "]");
        Report("GetFriendsList", list, list.error, string.Join("; ", friends));

        PVUEActionsClientGetFriendLeaderboard board = new PVUEActionsClientGetFriendLeaderboard { errorEvent = failed };
        board.statisticName.Value = "score";
        board.OnEnter();
        List<string> rows = new List<string>();
        foreach (WeltaLin.ClientModels.PlayerLeaderboardEntry e in board.leaderBoard.Values)
            rows.Add(e.playerLeaderboardEntry.Position + ". " + e.playerLeaderboardEntry.DisplayName + " " + e.playerLeaderboardEntry.StatValue);
        Report("GetFriendLeaderboard score", board, board.error, string.Join("; ", rows));

        PVUEActionsClientGetPlayerTags tags = new PVUEActionsClientGetPlayerTags { errorEvent = failed };
        tags.playfabID.Value = ann.PlayFabId;
        tags.OnEnter();
        Report("GetPlayerTags ann", tags, tags.error, string.Join(",", tags.tags.Values));

        PVUEActionsClientAddFriend unknown = new PVUEActionsClientAddFriend { errorEvent = failed };
        // No player was added under the user name "nobody".
        unknown.friendUserName.Value = "nobody";
        unknown.OnEnter();
        Report("AddFriend nobody", unknown, unknown.error, "created " + unknown.created.Value);

        PVUEActionsClientValidateIOSReceipt receipt = new PVUEActionsClientValidateIOSReceipt { errorEvent = failed };
        receipt.receiptData.Value = "MIIT-unpaid";
        receipt.OnEnter();
        Report("ValidateIOSReceipt", receipt, receipt.error, "valid");
    }

    static void Readers()
    {
        Console.WriteLine("== Readers of stored PlayFab models");
        WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload stored = ScriptableObject.CreateInstance<WeltaLin.ClientModels.GetPlayerCombinedInfoResultPayload>();
        stored.getPlayerCombinedInfoResultPayload = new GetPlayerCombinedInfoResultPayload
        {
            AccountInfo = new UserAccountInfo { PlayFabId = "7A1", Username = "vera", TitleInfo = new UserTitleInfo { DisplayName = "Vera" }, GoogleInfo = new UserGoogleInfo { GoogleEmail = "vera@gmail.example" } },
            UserVirtualCurrency = new Dictionary<string, int> { { "GO", 150 } },
            TitleData = new Dictionary<string, string> { { "motd", "Welcome back" } },
            PlayerStatistics = new List<StatisticValue> { new StatisticValue { StatisticName = "score", Value = 120, Version = 2 } }
        };
        PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties info = new PVUEActionsClientGetPlayerCombinedInfoResultPayloadProperties();
        info.infoResultPayload.Value = stored;
        info.OnEnter();
        // Each dictionary above holds one entry, so index 0 is its only element.
        Console.WriteLine("Combined info: " + info.accountInfoUserName.Value + " (" + info.titleInfoDisplayName.Value + "), Google " + info.googleInfoEmail.Value
            + ", currency " + info.VirtualCurrency_Keys.Values[0] + "=" + info.VirtualCurrency_Values.Values[0] + ", title data motd=" + info.TitleData_Values.Values[0]);

        PVUEActionsClientGetStatisticValuePropertiesFromIndex statistic = new PVUEActionsClientGetStatisticValuePropertiesFromIndex();
        // Takes the array that info.OnEnter filled, so it has to run after that call.
        statistic.statistics.Values = info.playerStatistics.Values;
        statistic.OnEnter();
        Console.WriteLine("Statistic 0: " + statistic.statisticName.Value + " = " + statistic.value.Value + " (version " + statistic.version.Value + ")");
        PVUE_Manager manager = ScriptableObject.CreateInstance<PVUE_Manager>();
        PVUE_Manager.images = ScriptableObject.CreateInstance<PVUE_Images>();
        Console.WriteLine("PVUE " + PVUE_Manager.pvueVersion + " assets made: manager " + (manager != null) + ", images " + (PVUE_Manager.images != null));
    }

    static void GameServers()
    {
        Console.WriteLine("== Game servers");
        InMemoryTitle.AddServerBuild("1.0", 4, PlayFab.ClientModels.Region.EUWest, PlayFab.ClientModels.Region.USEast);
        TitlePlayer guest = InMemoryTitle.AddPlayer("guest", null, "Guest");

        // Two enums named Region are in play: the action fields take the global one,
        // AddServerBuild takes PlayFab.ClientModels.Region. Japan is not among the build's
        // regions.
        foreach (global::Region where in new[] { global::Region.EUWest, global::Region.Japan })
        {
            PVUEActionsClientStartGame start = new PVUEActionsClientStartGame { errorEvent = failed };
            start.buildVersion.Value = "1.0";
            start.region.Value = where;
            start.gameMode.Value = "duel";
            start.OnEnter();
            Report("StartGame " + where, start, start.error, "lobby " + start.lobbyID.Value + " at " + start.serverHostName.Value + ":" + start.serverPort.Value + ", expires " + start.expires.Value);
        }

        InMemoryTitle.LocalPlayerId = guest.PlayFabId;
        PVUEActionsClientMatchmake match = new PVUEActionsClientMatchmake { errorEvent = failed };
        match.buildVersion.Value = "1.0";
        match.region.Value = global::Region.EUWest;
        match.gameMode.Value = "duel";
        match.OnEnter();
        Report("Matchmake duel EUWest", match, match.error, match.status.Value + ", lobby " + match.lobbyIDMatched.Value + " at " + match.serverHostName.Value + ":" + match.serverPort.Value + ", poll " + match.pollWaitTime.Value + " ms");
        match.gameMode.Value = "brawl";
        match.OnEnter();
        Report("Matchmake brawl EUWest", match, match.error, match.status.Value + ", port " + match.serverPort.Value);

        PVUEActionsClientGetCurrentGames current = new PVUEActionsClientGetCurrentGames { errorEvent = failed };
        current.region.Value = global::Region.EUWest;
        current.buildVersion.Value = "1.0";
        current.OnEnter();
        // The output string is built before Report checks Finished, so games.Values[0] needs at
        // least one game even on failure; an empty list throws here instead of printing the error.
        Report("GetCurrentGames EUWest", current, current.error, current.gameCount.Value + " game(s), " + current.playerCount.Value + " player(s), first lobby " + ((WeltaLin.ClientModels.GameInfo)current.games.Values[0]).gameInfo.LobbyID);

        PVUEActionsClientGetGameServerRegions regions = new PVUEActionsClientGetGameServerRegions { errorEvent = failed };
        regions.buildVersion.Value = "1.0";
        regions.OnEnter();
        Report("GetGameServerRegions 1.0", regions, regions.error, regions.regions.Values.Length + " region(s)");
        PVUEActionsClientGetRegionInfoPropertiesFromIndex region = new PVUEActionsClientGetRegionInfoPropertiesFromIndex();
        region.regions.Values = regions.regions.Values;
        // One reader is reused, with index moved over every region that GetGameServerRegions
        // returned.
        for (int i = 0; i < regions.regions.Values.Length; i++)
        {
            region.index.Value = i;
            region.OnEnter();
            Console.WriteLine("Region " + i + ": " + region.region.Value + ", " + region.name.Value + ", available " + region.available.Value + ", ping " + region.pingURL.Value);
        }
    }

    static string Describe(GameObject go)
    {
        return go.name + " under " + (go.transform.parent == null ? "the root" : go.transform.parent.gameObject.name) + " at " + go.transform.position + ", scale " + go.transform.localScale;
    }
}
