// Stand-in for the PlayFab service (a game's server, not rebuilt): one title held in memory, in
// PlayFab.Internal. The host (example, tests) adds the players and names the signed-in local player;
// sign-in itself is not rebuilt. Each answer is worked out from this state. The App Store receipt
// check is billing: a receipt is unpaid unless a test's own call marked it paid. Game servers are
// builds that the host adds, each version hosted in some regions; a started game runs on localhost
// with a port of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab.Internal
{
    /// <summary>
    /// Keeps the whole title in static collections shared by every call, so players, friendships,
    /// paid receipts, builds and games last until the process ends. Each request method first
    /// resolves the local player through Local. It reports a refused request by throwing Refusal
    /// with a PlayFab error code rather than by building an error result.
    /// </summary>
    public class TitlePlayer
    {
        public string PlayFabId { get; internal set; }
        public string Username, Email, DisplayName;
        public readonly List<string> Tags = new List<string>();
        public readonly Dictionary<string, int> Statistics = new Dictionary<string, int>();

        /// <summary>This player's friends by PlayFab id, with the tags this player gave each.</summary>
        public readonly Dictionary<string, List<string>> Friends = new Dictionary<string, List<string>>();

        /// <summary>The iOS push registration: the device token, and the confirmation message when one was asked for.</summary>
        public string IosDeviceToken, PushConfirmationMessage;
    }

    public static class InMemoryTitle
    {
        static readonly List<TitlePlayer> players = new List<TitlePlayer>();
        static readonly HashSet<string> paidReceipts = new HashSet<string>();
        static readonly List<ServerBuild> builds = new List<ServerBuild>();
        static readonly List<RunningGame> games = new List<RunningGame>();

        class ServerBuild
        {
            public string Version;
            public int MaxPlayers;
            public Region[] Regions;
        }

        class RunningGame
        {
            public GameInfo Info;
            public int Port;
            public string Ticket, Password, Expires;
        }

        /// <summary>The PlayFab id of the signed-in local player; a call with none answers NotAuthenticated.</summary>
        public static string LocalPlayerId { get; set; }

        public static TitlePlayer AddPlayer(string username, string email, string displayName)
        {
            // Ids come from the player count, written as 16 hex digits: the first player gets
            // 0000000000000001 and the tenth 000000000000000A. They are not ids chosen by the
            // service.
            TitlePlayer player = new TitlePlayer { PlayFabId = (players.Count + 1).ToString("X16"), Username = username, Email = email, DisplayName = displayName };
            players.Add(player);
            return player;
        }

        /// <summary>For a test's own call only: the App Store now counts this receipt as paid.</summary>
        public static void MarkReceiptPaid(string receiptData)
        {
            paidReceipts.Add(receiptData);
        }

        /// <summary>Adds a server build of that version, hosted in the given regions, for games of up to maxPlayers.</summary>
        public static void AddServerBuild(string buildVersion, int maxPlayers, params Region[] regions)
        {
            builds.Add(new ServerBuild { Version = buildVersion, MaxPlayers = maxPlayers, Regions = regions });
        }

        internal class Refusal : Exception
        {
            public Refusal(PlayFabErrorCode code) { Code = code; }
            public PlayFabErrorCode Code { get; }
        }

        static TitlePlayer Local()
        {
            return players.Find(p => p.PlayFabId == LocalPlayerId) ?? throw new Refusal(PlayFabErrorCode.NotAuthenticated);
        }

        static TitlePlayer Player(Func<TitlePlayer, bool> match)
        {
            return players.FirstOrDefault(match) ?? throw new Refusal(PlayFabErrorCode.AccountNotFound);
        }

        static List<string> FriendTags(TitlePlayer local, string friendId)
        {
            return friendId != null && local.Friends.TryGetValue(friendId, out List<string> tags) ? tags : throw new Refusal(PlayFabErrorCode.AccountNotFound);
        }

        internal static AddFriendResult AddFriend(AddFriendRequest request)
        {
            TitlePlayer local = Local();
            TitlePlayer friend;
            if (!string.IsNullOrEmpty(request.FriendPlayFabId)) friend = Player(p => p.PlayFabId == request.FriendPlayFabId);
            else if (!string.IsNullOrEmpty(request.FriendUsername)) friend = Player(p => p.Username == request.FriendUsername);
            else if (!string.IsNullOrEmpty(request.FriendEmail)) friend = Player(p => p.Email == request.FriendEmail);
            else if (!string.IsNullOrEmpty(request.FriendTitleDisplayName)) friend = Player(p => p.DisplayName == request.FriendTitleDisplayName);
            else throw new Refusal(PlayFabErrorCode.InvalidParams);
            if (local.Friends.ContainsKey(friend.PlayFabId)) throw new Refusal(PlayFabErrorCode.UsersAlreadyFriends);
            local.Friends[friend.PlayFabId] = new List<string>();
            return new AddFriendResult { Created = true };
        }

        internal static RemoveFriendResult RemoveFriend(RemoveFriendRequest request)
        {
            TitlePlayer local = Local();
            FriendTags(local, request.FriendPlayFabId);
            local.Friends.Remove(request.FriendPlayFabId);
            return new RemoveFriendResult();
        }

        internal static GetFriendsListResult GetFriendsList(GetFriendsListRequest request)
        {
            List<FriendInfo> friends = new List<FriendInfo>();
            foreach (KeyValuePair<string, List<string>> friend in Local().Friends)
            {
                TitlePlayer player = Player(p => p.PlayFabId == friend.Key);
                friends.Add(new FriendInfo { FriendPlayFabId = player.PlayFabId, Username = player.Username, TitleDisplayName = player.DisplayName, Tags = new List<string>(friend.Value) });
            }
            return new GetFriendsListResult { Friends = friends };
        }

        internal static SetFriendTagsResult SetFriendTags(SetFriendTagsRequest request)
        {
            TitlePlayer local = Local();
            FriendTags(local, request.FriendPlayFabId);
            local.Friends[request.FriendPlayFabId] = new List<string>(request.Tags ?? new List<string>());
            return new SetFriendTagsResult();
        }

        internal static GetPlayerTagsResult GetPlayerTags(GetPlayerTagsRequest request)
        {
            Local();
            TitlePlayer player = Player(p => p.PlayFabId == request.PlayFabId);
            List<string> tags = player.Tags.Where(t => string.IsNullOrEmpty(request.Namespace) || t.StartsWith(request.Namespace + ".")).ToList();
            return new GetPlayerTagsResult { PlayFabId = player.PlayFabId, Tags = tags };
        }

        /// <summary>The local player and the friends who have the statistic, highest first, positions from 0.</summary>
        internal static GetLeaderboardResult GetFriendLeaderboard(GetFriendLeaderboardRequest request)
        {
            TitlePlayer local = Local();
            int max = request.MaxResultsCount ?? 0;
            if (max <= 0) max = 10;
            List<TitlePlayer> ranked = players.Where(p => (p == local || local.Friends.ContainsKey(p.PlayFabId)) && p.Statistics.ContainsKey(request.StatisticName ?? ""))
                .OrderByDescending(p => p.Statistics[request.StatisticName]).ToList();
            List<PlayerLeaderboardEntry> entries = new List<PlayerLeaderboardEntry>();
            for (int position = Math.Max(request.StartPosition, 0); position < ranked.Count && entries.Count < Math.Min(max, 100); position++)
                entries.Add(new PlayerLeaderboardEntry { PlayFabId = ranked[position].PlayFabId, DisplayName = ranked[position].DisplayName, StatValue = ranked[position].Statistics[request.StatisticName], Position = position });
            return new GetLeaderboardResult { Leaderboard = entries };
        }

        internal static RegisterForIOSPushNotificationResult RegisterForIOSPushNotification(RegisterForIOSPushNotificationRequest request)
        {
            TitlePlayer local = Local();
            if (string.IsNullOrEmpty(request.DeviceToken)) throw new Refusal(PlayFabErrorCode.InvalidParams);
            local.IosDeviceToken = request.DeviceToken;
            local.PushConfirmationMessage = request.SendPushNotificationConfirmation == true ? request.ConfirmationMessage : null;
            return new RegisterForIOSPushNotificationResult();
        }

        internal static TResult CheckReceipt<TResult>(string receiptData, TResult paid)
        {
            Local();
            if (!paidReceipts.Contains(receiptData)) throw new Refusal(PlayFabErrorCode.InvalidReceipt);
            return paid;
        }

        internal static StartGameResult StartGame(StartGameRequest request)
        {
            TitlePlayer local = Local();
            ServerBuild build = builds.Find(b => b.Version == request.BuildVersion && b.Regions.Contains(request.Region)) ?? throw new Refusal(PlayFabErrorCode.BuildNotFound);
            RunningGame game = new RunningGame
            {
                Info = new GameInfo { Region = request.Region, LobbyID = (games.Count + 1).ToString(), BuildVersion = build.Version, GameMode = request.GameMode, StatisticName = request.StatisticName, MaxPlayers = build.MaxPlayers, PlayerUserIds = new List<string> { local.PlayFabId } },
                Port = 9000 + games.Count,
                Ticket = Guid.NewGuid().ToString("N"),
                Password = Guid.NewGuid().ToString("N").Substring(0, 8),
                Expires = DateTime.UtcNow.AddHours(1).ToString("o")
            };
            games.Add(game);
            return new StartGameResult { LobbyID = game.Info.LobbyID, ServerHostname = "localhost", ServerPort = game.Port, Ticket = game.Ticket, Expires = game.Expires, Password = game.Password };
        }

        internal static CurrentGamesResult GetCurrentGames(CurrentGamesRequest request)
        {
            Local();
            List<GameInfo> found = games.Select(g => g.Info).Where(g => g.Region == request.Region && g.BuildVersion == request.BuildVersion
                && (string.IsNullOrEmpty(request.GameMode) || g.GameMode == request.GameMode)
                && (string.IsNullOrEmpty(request.StatisticName) || g.StatisticName == request.StatisticName))
                .Select(g => new GameInfo { Region = g.Region, LobbyID = g.LobbyID, BuildVersion = g.BuildVersion, GameMode = g.GameMode, StatisticName = g.StatisticName, MaxPlayers = g.MaxPlayers, PlayerUserIds = new List<string>(g.PlayerUserIds) })
                .ToList();
            return new CurrentGamesResult { Games = found, GameCount = found.Count, PlayerCount = found.Sum(g => g.PlayerUserIds.Count) };
        }

        /// <summary>
        /// A lobby id picks that game (GameNotFound error when it has no free slot); otherwise build, mode and region pick
        /// the first game with a free slot, and a reply without a server says GameNotFound when there is none.
        /// </summary>
        internal static MatchmakeResult Matchmake(MatchmakeRequest request)
        {
            TitlePlayer local = Local();
            RunningGame game = games.Find(g => g.Info.PlayerUserIds.Count < g.Info.MaxPlayers && (string.IsNullOrEmpty(request.LobbyId)
                ? g.Info.BuildVersion == request.BuildVersion && g.Info.GameMode == request.GameMode && g.Info.Region == request.Region
                : g.Info.LobbyID == request.LobbyId));
            if (game == null && string.IsNullOrEmpty(request.LobbyId)) return new MatchmakeResult { Status = MatchmakeStatus.GameNotFound };
            if (game == null) throw new Refusal(PlayFabErrorCode.GameNotFound);
            if (!game.Info.PlayerUserIds.Contains(local.PlayFabId)) game.Info.PlayerUserIds.Add(local.PlayFabId);
            return new MatchmakeResult { LobbyID = game.Info.LobbyID, ServerHostname = "localhost", ServerPort = game.Port, Ticket = game.Ticket, Expires = game.Expires, PollWaitTimeMS = 5000, Status = MatchmakeStatus.Complete };
        }

        internal static GameServerRegionsResult GetGameServerRegions(GameServerRegionsRequest request)
        {
            Local();
            List<RegionInfo> regions = builds.Where(b => b.Version == request.BuildVersion).SelectMany(b => b.Regions).Distinct().OrderBy(r => r)
                .Select(r => new RegionInfo { Region = r, Name = r.ToString(), Available = true, PingUrl = "http://localhost/ping/" + r }).ToList();
            return new GameServerRegionsResult { Regions = regions };
        }
    }
}
