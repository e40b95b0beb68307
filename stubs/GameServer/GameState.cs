// Stand-in for the game's server: what it stores during a run (players, friends, duels, letters,
// sign-in) and its answer to each endpoint the client posts to. Every answer is computed from the
// request and from what earlier requests stored; nothing is kept after the program ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServerStandIn
{
    public class GameState
    {
        // error_code values the client tells apart
        const int ERR_PARAM = 10000;            // 数据无效 (UploadUserInfo), no such player
        const int ERR_NICK_FORMAT = 7002;       // 昵称格式错误
        const int ERR_DRAGON_COIN = 7011;       // 龙鳞币不足 (PvpNet)
        const int ERR_ALREADY_GOT = 7012;       // today's award already taken
        const int ERR_PVP_TIMEOUT = 401;        // the duel is over (PVPManager.OnPvpHeartbeat)
        const int ERR_NOT_ENOUGH = 7013;        // not enough letters / nothing left to exchange
        const int ERR_NO_ORDER = 7014;          // no such paid order
        const int ERR_NO_SUCH_USER = 3101;      // 玩家ID不正确 (AddFriendUIPanel)
        // ExchangeTelSubmitResult
        const int TEL_NUMBER_NOT_IN_SPEC = 2;
        const int TEL_ITEM_NOT_FOUND = 3;
        const int TEL_NOT_ENOUGH = 4;
        const int TEL_CONSUMED = 5;
        // FRIEND_RETURN_ERROR_TYPE
        const int FRIEND_ID_NOT_EXIST = 1;
        const int FRIENDS_OVER_NUM = 2;
        const int ALREADY_INVITED = 3;
        const int ALREADY_FRIENDS = 4;
        const int UPLOAD_LACK_PARAMS = 5;
        const int TARGET_FRIENDS_OVER_NUM = 6;
        const int NOT_IN_INVITE_LIST = 7;
        const int ALREADY_GOT_TODAY_AWARD = 8;
        const int CAN_NOT_ADD_OWN = 9;
        const int NOT_ALREADY_FRIENDS = 10;
        // FRIEND_OPERATION_TYPE
        const int OP_INVITE = 1;
        const int OP_AGREE = 2;
        const int OP_DELETE = 3;
        const int OP_CLEAR = 4;

        const int MAX_FRIENDS = 50;
        const int FRIEND_AWARD_GOLD = 100;      // gold a friend who played today gives
        const int PVP_DAY_AWARD = 50;           // dragon coins given once a day
        const int ROBOT_AFTER_POLLS = 3;        // match polls before a robot opponent is given
        const int HEARTBEAT_INV = 1;            // s between a duel's heartbeats: config 3 in CONFIG_LINES
        const int SIGN_DAYS = 7;

        /// <summary>
        /// Lines "appVersion:resourceVersion" (BundleVersionPreLoader), the newest build's with its
        /// notes after a third ':' (AndroidVersionManager, lines split by a literal "\\n").
        /// </summary>
        public const string AssetBundleVersionConfig = "1.1.0:2:新增每日签到\\n修复已知问题\n1.0.0:1\n1.0:1\n";

        /// <summary>
        /// A 1x1 white PNG: every picture the server keeps (notices, gift bags, share).
        /// </summary>
        public static readonly byte[] Picture = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");

        /// <summary>
        /// ServerConfigType id # value: match and heartbeat intervals (s), share switch|picture,
        /// update prompt, no pay polling or operator pop-ups.
        /// </summary>
        const string CONFIG_LINES = "2#2\n3#1\n5#False\n13#0\n14#0\n15#1|share@pic\n16#false\n17#false\n18#false\n21#false";

        /// <summary>
        /// Duel rooms: id, name, cost (gold, which the client checks and takes), reward, extra
        /// reward, plays needed, time limit (s), speed.
        /// </summary>
        static readonly object[][] ROOMS =
        {
            new object[] { "1", "新手场", 0, 10, 5, 0, 60, "1.0" },
            new object[] { "2", "高手场", 20, 50, 10, 3, 60, "1.2" },
            new object[] { "3", "大师场", 50, 120, 30, 10, 90, "1.5" },
        };

        /// <summary>
        /// Letters exchange rewards: id, reward item id, count, letters it costs, type (0 an item,
        /// 1 phone credit sent to a number), name, times a day.
        /// </summary>
        static readonly object[][] EXCHANGE_REWARDS =
        {
            new object[] { 1, 10001, 1000, 30, 0, "金币", 5 },
            new object[] { 2, 10002, 10, 60, 0, "钻石", 3 },
            new object[] { 3, 10071, 10, 200, 1, "10元话费", 1 },
        };

        /// <summary>
        /// Gift bags: product id, description, picture name, rewards (item id, count, extra).
        /// </summary>
        static readonly object[][] GIFT_BAGS =
        {
            new object[] { 40080, "新手大礼包", "novice", new[] { new[] { 10001, 20000, 0 }, new[] { 10002, 100, 0 }, new[] { 10011, 1, 0 } } },
            new object[] { 40034, "极品月卡", "monthcard", new[] { new[] { 10041, 1, 0 }, new[] { 10002, 60, 0 }, new[] { 10002, 20, 1 } } },
        };

        /// <summary>
        /// Draw wheels: cost in points, then the prizes as item id, count, item id, count...
        /// </summary>
        static readonly int[][] LUCK_DRAW_WHEELS =
        {
            new[] { 10, 10001, 1000, 10002, 10, 10003, 1, 10004, 2, 10013, 2, 10001, 500 },
            new[] { 30, 10001, 5000, 10002, 30, 10003, 3, 10004, 5, 10013, 5, 10006, 1 },
            new[] { 100, 10001, 20000, 10002, 100, 10003, 10, 10014, 1, 10022, 1, 10006, 5 },
        };

        static readonly object[][] GIFT_POPS =
        {
            new object[] { "MainPagePackageA", 100, 2, new[] { "40080", "40034" } },
            new object[] { "ShopGift", 100, 2, new[] { "40034", "40080" } },
            new object[] { "OverGift", 30, 4, new[] { "40080", "40034" } },
            new object[] { "SupermarketPage", 100, 2, new[] { "40080", "40034" } },
            new object[] { "CoinDispPage", 100, 2, new[] { "40080", "40034" } },
            new object[] { "GemDispPage", 100, 2, new[] { "40034", "40080" } },
            new object[] { "MainPage", 100, 2, new[] { "40080", "40034" } },
            new object[] { "GameResultUI", 100, 2, new[] { "40034", "40080" } },
            new object[] { "MainPagePackageB", 100, 2, new[] { "40080", "40034" } },
            new object[] { "MainPagePackageC", 100, 2, new[] { "40034", "40080" } },
            new object[] { "RankPage", 100, 2, new[] { "40080", "40034" } },
        };

        /// <summary>
        /// Sign-in calendar: rewardType, reward, rewardCount a day (rewardType 1: an item and its
        /// count; 2: a reward id).
        /// </summary>
        static readonly int[][] SIGN_REWARDS =
        {
            new[] { 1, 10001, 500 }, new[] { 1, 10003, 1 }, new[] { 1, 10002, 20 }, new[] { 1, 10001, 1000 },
            new[] { 1, 10004, 3 }, new[] { 1, 10002, 30 }, new[] { 2, 70080, 1 },
        };

        class Player
        {
            public string userId;
            public string deviceId;
            public string nick;
            public string headImg = string.Empty;
            public int highScore;
            public int highWeekScore;
            public int scoreWeek;
            public int lastWeekScore;
            public int enlarge = 1;
            public int preDistance;
            public int role;
            public int pet;
            public int dragonCoin;
            public int point;
            public int pvpWin;
            public int pvpNum;
            public int pvpTopScore;
            public int pvpWeekScore;
            public string pvpDayAwardDate;
            public string lastPlayDate;
            public readonly HashSet<string> friends = new HashSet<string>();
            public readonly List<string> invites = new List<string>();
            public readonly Dictionary<string, long> friendAddTime = new Dictionary<string, long>();
            public readonly Dictionary<string, string> friendAwardDate = new Dictionary<string, string>();
            public readonly List<Dictionary<string, object>> pvpLog = new List<Dictionary<string, object>>();
            public Duel duel;
            public int matchPolls;
            public string matchRoom;
            public long matchPollTime;
            public int collect;
            public int collectStatus;
            public readonly Dictionary<int, int> exchangedToday = new Dictionary<int, int>();
            public string exchangeDate;
            public int signCount;
            public int drawTickets;
            public string lastSignDate;
            public long firstLogin;
            public readonly Dictionary<int, int> leagueScore = new Dictionary<int, int>();
            public readonly Dictionary<int, int> leagueAwardStatus = new Dictionary<int, int>();
            public readonly Dictionary<string, string> mailInfo = new Dictionary<string, string>();
            public readonly List<Dictionary<string, object>> orders = new List<Dictionary<string, object>>();
        }

        class Duel
        {
            public string roomId;
            public Player opponent;
            public long startTime;
            public int timeLimit;
            public int myScore;
            public bool myEnd;
            public bool recorded;
            /// <summary>
            /// The player's match poll has been answered with this duel.
            /// </summary>
            public bool delivered;
            /// <summary>
            /// A robot's points a second and the seconds its run lasts; 0 for a real opponent.
            /// </summary>
            public int robotPace;
            public int robotRunTime;
            /// <summary>
            /// The player's heartbeats so far, HEARTBEAT_INV s of the duel each: a robot's clock.
            /// </summary>
            public int heartbeats;
            /// <summary>
            /// The player's duel log row, state "2" until both sides ended.
            /// </summary>
            public Dictionary<string, object> logEntry;
        }

        readonly object m_kLock = new object();
        readonly Dictionary<string, Player> m_kPlayers = new Dictionary<string, Player>();
        readonly Dictionary<string, Player> m_kPlayersByDevice = new Dictionary<string, Player>();
        int m_iNextId = 100001;
        readonly Random m_kRandom = new Random(1);

        public static long Now
        {
            get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        static string Today
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd"); }
        }

        /// <summary>
        /// The phone SDK's sign-in: the player id of this device, a new one on its first sign-in.
        /// </summary>
        public string Login(string deviceId)
        {
            lock (m_kLock)
            {
                Player player;
                if (string.IsNullOrEmpty(deviceId) || !m_kPlayersByDevice.TryGetValue(deviceId, out player))
                {
                    player = NewPlayer();
                    player.deviceId = deviceId;
                    if (!string.IsNullOrEmpty(deviceId))
                    {
                        m_kPlayersByDevice[deviceId] = player;
                    }
                }
                return player.userId;
            }
        }

        Player NewPlayer()
        {
            Player player = new Player();
            player.userId = (m_iNextId++).ToString();
            player.nick = "玩家" + player.userId;
            player.firstLogin = Now;
            m_kPlayers[player.userId] = player;
            return player;
        }

        /// <summary>
        /// The answer to endpoint path, or null for an endpoint the server does not have.
        /// </summary>
        public Dictionary<string, object> Handle(string path, Dictionary<string, string> request)
        {
            lock (m_kLock)
            {
                Player player = null;
                string userId;
                if (request.TryGetValue("userId", out userId))
                {
                    m_kPlayers.TryGetValue(userId, out player);
                }
                switch (path)
                {
                    case "game/readConfig": return ReadConfig();
                    case "game/getNotice": return GetNotice();
                    case "game/readGiftConfig": return ReadGiftConfig();
                    case "game/getGiftPopConf": return GetGiftPopConf();
                    case "game/getNormalActConfig": return GetNormalActConfig();
                    case "game/readPvpStyleConfig": return Ok("1");
                    case "game/getPvpRoomConfig": return GetPvpRoomConfig();
                    case "game/getLeagueConfig": return GetLeagueConfig();
                    case "exchange/readCollectExchangeAct": return ReadCollectExchangeAct(player);
                }
                if (player == null)
                {
                    return Error(ERR_PARAM, "no such player");
                }
                switch (path)
                {
                    case "game/userData": return UserData(player);
                    case "game/updateUserData": return UpdateUserData(player, request);
                    case "game/updateSnsData": return UpdateSnsData(player, request);
                    case "game/getLeagueRank": return GetLeagueRank(player);
                    case "game/receiveLeagueAward": return ReceiveLeagueAward(player);
                    case "pvp/randUser": return RandUser(player, request);
                    case "pvp/heart": return Heart(player, request);
                    case "pvp/logList": return Ok(player.pvpLog.Cast<object>().Reverse().ToList());
                    case "pvp/pvpShopping": return PvpShopping(player, request);
                    case "pvp/updatePvpDayAward": return PvpDayAward(player);
                    case "pvp/getLuckDrawConfig": return GetLuckDrawConfig(player);
                    case "friend/getFriends": return GetFriends(player);
                    case "friend/getFriendsRank": return GetFriendsRank(player);
                    case "friend/makeFriend": return MakeFriend(player, request);
                    case "friend/searchUser": return SearchUser(player, request);
                    case "friend/setFriendAward": return SetFriendAward(player, request);
                    case "exchange/getRemainNum": return GetRemainNum(player, request);
                    case "exchange/submit": return SubmitExchange(player, request);
                    case "exchange/submitTel": return SubmitTel(player, request);
                    case "recharge/getRechargeAwardList": return Ok(player.orders.Cast<object>().ToList());
                    case "recharge/getRechargeAward": return GetRechargeAward(player, request);
                    case "user/setUserInfo": return SetUserInfo(player, request);
                    case "award/readEveryDayLoginInfo": return ReadSignInfo(player);
                    case "award/getAward": return GetSignAward(player, request);
                    case "rank/getRankList": return GetRankList(player, request);
                    case "draw/getDrawActConfig": return GetDrawActConfig(player);
                    case "draw/drawReward": return DrawReward(player, request);
                }
                return null;
            }
        }

        static Dictionary<string, object> Ok(object data)
        {
            return new Dictionary<string, object>
            {
                { "ret", 0 }, { "error_code", 0 }, { "msg", "success" }, { "server_time", Now }, { "data", data },
            };
        }

        static Dictionary<string, object> Error(int errorCode, string msg)
        {
            return new Dictionary<string, object>
            {
                { "ret", 1 }, { "error_code", errorCode }, { "msg", msg }, { "server_time", Now },
            };
        }

        static int Int(Dictionary<string, string> request, string key)
        {
            string text;
            double value;
            if (request.TryGetValue(key, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return (int)value;
            }
            return 0;
        }

        static string Str(Dictionary<string, string> request, string key)
        {
            string text;
            return request.TryGetValue(key, out text) ? text : string.Empty;
        }

        /// <summary>
        /// Monday 0:00 of this week: the start of the league and of the week's scores.
        /// </summary>
        static DateTime WeekStart
        {
            get
            {
                DateTime today = DateTime.Now.Date;
                return today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            }
        }

        static int WeekId
        {
            get { return (int)(WeekStart - new DateTime(2015, 1, 5)).TotalDays / 7 + 1; }
        }

        static long Stamp(DateTime local)
        {
            return new DateTimeOffset(local).ToUnixTimeSeconds();
        }

        static Dictionary<string, object> ReadConfig()
        {
            List<object> common = new List<object>
            {
                new Dictionary<string, object> { { "kind", 1 }, { "content", new List<object>() } },
                new Dictionary<string, object> { { "kind", 2 }, { "content", new List<object> { new Dictionary<string, object> { { "buyGift", 1 }, { "poor", 1 }, { "buyRole", 1 } } } } },
                new Dictionary<string, object> { { "kind", 3 }, { "content", new List<object> { new Dictionary<string, object> { { "descDispArea", new List<object>() } } } } },
                new Dictionary<string, object> { { "kind", 4 }, { "content", new List<object>() } },
                new Dictionary<string, object> { { "kind", 5 }, { "content", new List<object>() } },
            };
            return Ok(new Dictionary<string, object> { { "config", CONFIG_LINES }, { "commonConfig", common } });
        }

        /// <summary>
        /// This week's notice.
        /// </summary>
        static Dictionary<string, object> GetNotice()
        {
            Dictionary<string, object> config = new Dictionary<string, object>
            {
                { "id", WeekId }, { "title", "公告" }, { "content", "欢迎来到游戏！" },
                { "startTime", Stamp(WeekStart) }, { "endTime", Stamp(WeekStart.AddDays(7)) - 1 },
                { "imgOperate", string.Empty }, { "imgUrl", "notice/banner.png" }, { "operateType", "close" },
                { "buttonDesc", "确定" }, { "hotArea", "0" },
            };
            return Ok(new Dictionary<string, object> { { "config", config } });
        }

        /// <summary>
        /// The letters activity of this week (ActivityManager).
        /// </summary>
        static Dictionary<string, object> GetNormalActConfig()
        {
            Dictionary<string, object> config = new Dictionary<string, object>
            {
                { "startTime", Stamp(WeekStart) }, { "endTime", Stamp(WeekStart.AddDays(7)) - 1 },
                { "activityId", WeekId }, { "activityType", 1 }, { "frequency", 3 },
            };
            return Ok(new Dictionary<string, object> { { "config", config } });
        }

        /// <summary>
        /// The gift bags on sale (product id of the product table, pictures, rewards).
        /// </summary>
        static Dictionary<string, object> ReadGiftConfig()
        {
            List<object> bags = new List<object>();
            foreach (object[] bag in GIFT_BAGS)
            {
                string name = (string)bag[2];
                bags.Add(new Dictionary<string, object>
                {
                    { "productID", bag[0] }, { "descr", bag[1] }, { "imgUrl", "gift/" + name + "_bg.png" },
                    { "imgUrlMedium", "gift/" + name + "_bg_m.png" }, { "imgUrlLow", "gift/" + name + "_bg_l.png" },
                    { "buttonDesc", "立即购买" }, { "buttonUrl", "gift/" + name + "_btn.png" }, { "bannerUrl", "gift/" + name + "_banner.png" },
                    { "rewardList", ((int[][])bag[3]).Select(r => (object)new Dictionary<string, object> { { "itemId", r[0] }, { "itemNum", r[1] }, { "isExtra", r[2] } }).ToList() },
                });
            }
            return Ok(bags);
        }

        /// <summary>
        /// Where gift bags pop up: page or window name, chance in percent, rule (ePopupType: 2 in
        /// order, 4 at random), product ids.
        /// </summary>
        static Dictionary<string, object> GetGiftPopConf()
        {
            Dictionary<string, object> popArea = new Dictionary<string, object>();
            foreach (object[] pop in GIFT_POPS)
            {
                popArea[(string)pop[0]] = new Dictionary<string, object>
                {
                    { "popPro", pop[1] }, { "popRule", pop[2] }, { "hotArea", "0" }, { "itemList", ((string[])pop[3]).Cast<object>().ToList() },
                };
            }
            return Ok(new Dictionary<string, object> { { "popArea", popArea }, { "standard", 1 } });
        }

        static Dictionary<string, object> GetPvpRoomConfig()
        {
            List<object> rooms = new List<object>();
            foreach (object[] room in ROOMS)
            {
                rooms.Add(new Dictionary<string, object>
                {
                    { "roomId", room[0] }, { "roomName", room[1] }, { "title", room[1] + "周末加赏" },
                    { "cost", room[2].ToString() }, { "reward", room[3].ToString() }, { "exterReward", room[4].ToString() },
                    { "playTimes", room[5].ToString() }, { "timeLimit", room[6].ToString() }, { "speedMulti", room[7] },
                    { "startTime", Stamp(WeekStart.AddDays(5)).ToString() }, { "endTime", (Stamp(WeekStart.AddDays(7)) - 1).ToString() },
                    { "imgUrl", "pvp/room" + room[0] + ".png" },
                });
            }
            return Ok(new Dictionary<string, object> { { "roomList", rooms } });
        }

        static object[] Room(string roomId)
        {
            return ROOMS.FirstOrDefault(r => (string)r[0] == roomId);
        }

        Dictionary<string, object> UserData(Player player)
        {
            CheckWeek(player);
            Dictionary<string, object> pvpData = new Dictionary<string, object>
            {
                { "dayAward", player.pvpDayAwardDate == Today ? 1 : 0 }, { "win", player.pvpWin }, { "num", player.pvpNum },
                { "topScore", player.pvpTopScore }, { "weekScore", player.pvpWeekScore },
            };
            return Ok(new Dictionary<string, object>
            {
                { "dragonCoin", player.dragonCoin }, { "pvpData", pvpData }, { "grade", Grade(player) },
                { "character", player.role }, { "point", player.point }, { "headImg", player.headImg }, { "nick", player.nick },
            });
        }

        /// <summary>
        /// 1 for every 10 duels won.
        /// </summary>
        static int Grade(Player player)
        {
            return 1 + player.pvpWin / 10;
        }

        /// <summary>
        /// A new week clears the week's scores.
        /// </summary>
        static void CheckWeek(Player player)
        {
            if (player.scoreWeek != WeekId)
            {
                player.lastWeekScore = player.scoreWeek == WeekId - 1 ? player.highWeekScore : 0;
                player.scoreWeek = WeekId;
                player.highWeekScore = 0;
                player.pvpWeekScore = 0;
            }
        }

        /// <summary>
        /// A finished run: score, distance, character, pet and collected red packets (league).
        /// </summary>
        Dictionary<string, object> UpdateUserData(Player player, Dictionary<string, string> request)
        {
            CheckWeek(player);
            int score = Int(request, "score");
            player.highScore = Math.Max(player.highScore, score);
            player.highWeekScore = Math.Max(player.highWeekScore, score);
            if (request.ContainsKey("distance"))
            {
                player.preDistance = Int(request, "distance");
            }
            if (request.ContainsKey("character"))
            {
                player.role = Int(request, "character");
            }
            if (request.ContainsKey("pet"))
            {
                player.pet = Int(request, "pet");
            }
            if (request.ContainsKey("enlarge"))
            {
                player.enlarge = Int(request, "enlarge");
            }
            player.lastPlayDate = Today;
            int league;
            player.leagueScore.TryGetValue(WeekId, out league);
            player.leagueScore[WeekId] = league + Int(request, "redPocket");
            return Ok(new Dictionary<string, object> { { "highScore", player.highScore }, { "highWeekScore", player.highWeekScore } });
        }

        /// <summary>
        /// New nickname (1 to 12 characters, no spaces) and head picture.
        /// </summary>
        Dictionary<string, object> UpdateSnsData(Player player, Dictionary<string, string> request)
        {
            string nick = Str(request, "nick").Trim();
            if (nick.Length == 0 || nick.Length > 12 || nick.Contains(" "))
            {
                return Error(ERR_NICK_FORMAT, "nick format");
            }
            player.nick = nick;
            if (request.ContainsKey("headImg"))
            {
                player.headImg = Str(request, "headImg");
            }
            return Ok(new Dictionary<string, object> { { "nick", player.nick }, { "headImg", player.headImg } });
        }

        /// <summary>
        /// The weekly league: from Monday 0:00 to Sunday 22:00, rewards taken until midnight.
        /// </summary>
        static Dictionary<string, object> GetLeagueConfig()
        {
            List<object> awards = new List<object>
            {
                new Dictionary<string, object> { { "rewardStartNum", 1 }, { "rewardEndNum", 1 }, { "entity", 0 }, { "rewardId", "30001" }, { "rewardDesc", "冠军礼包" } },
                new Dictionary<string, object> { { "rewardStartNum", 2 }, { "rewardEndNum", 10 }, { "entity", 0 }, { "rewardId", "30002" }, { "rewardDesc", "前十礼包" } },
                new Dictionary<string, object> { { "rewardStartNum", 11 }, { "rewardEndNum", 100 }, { "entity", 0 }, { "rewardId", "30003" }, { "rewardDesc", "参与礼包" } },
            };
            Dictionary<string, object> conf = new Dictionary<string, object>
            {
                { "ActivityHelp", "收集红包参加联赛\\n按收集数量排名领奖" }, { "ActivityStartTime", Stamp(WeekStart) },
                { "ActivityEndTime", Stamp(WeekStart.AddDays(6).AddHours(22)) }, { "RewardEndTime", 7200 },
                { "ActivityID", WeekId }, { "activityType", 1 }, { "collectItem", 23002 }, { "frequency", 500 },
                { "lowerLimit", 3 }, { "upperLimit", 5 }, { "AwardList", awards },
            };
            return Ok(new Dictionary<string, object> { { "conf", conf } });
        }

        List<Player> LeagueRanking(int activityId)
        {
            return m_kPlayers.Values.Where(p => p.leagueScore.ContainsKey(activityId))
                .OrderByDescending(p => p.leagueScore[activityId]).ThenBy(p => p.userId, StringComparer.Ordinal).ToList();
        }

        static Dictionary<string, object> LeagueEntry(Player player, int rank, int score)
        {
            return new Dictionary<string, object>
            {
                { "userId", player.userId }, { "nick", player.nick }, { "headImg", player.headImg }, { "score", score },
                { "rank", rank }, { "role_id", player.role }, { "role_level", 1 }, { "pet_id", player.pet }, { "pet_level", 1 },
            };
        }

        Dictionary<string, object> GetLeagueRank(Player player)
        {
            int week = WeekId;
            List<Player> ranking = LeagueRanking(week);
            List<object> rank = new List<object>();
            for (int i = 0; i < ranking.Count && i < 100; i++)
            {
                rank.Add(LeagueEntry(ranking[i], i + 1, ranking[i].leagueScore[week]));
            }
            int myIndex = ranking.IndexOf(player);
            Dictionary<string, object> myself = LeagueEntry(player, myIndex + 1, myIndex < 0 ? 0 : player.leagueScore[week]);
            return Ok(new Dictionary<string, object> { { "rank", rank }, { "myself", myself }, { "status", LeagueStatus(player, ranking) } });
        }

        /// <summary>
        /// The player's league prize (LeaguePrizeStatus): 5 while the league runs; after it: 7 for
        /// a player who took no part, 0 for a place with no prize, 1 for a prize to take, 3 taken.
        /// </summary>
        Dictionary<string, object> LeagueStatus(Player player, List<Player> ranking)
        {
            int week = WeekId;
            int myRank = ranking.IndexOf(player) + 1;
            int status;
            string rewardId = myRank == 1 ? "30001" : (myRank > 1 && myRank <= 10 ? "30002" : (myRank > 10 && myRank <= 100 ? "30003" : string.Empty));
            if (Now < Stamp(WeekStart.AddDays(6).AddHours(22)))
            {
                status = 5;
            }
            else if (myRank == 0)
            {
                status = 7;
            }
            else if (rewardId.Length == 0)
            {
                status = 0;
            }
            else if (!player.leagueAwardStatus.TryGetValue(week, out status))
            {
                status = 1;
            }
            return new Dictionary<string, object>
            {
                { "entity", 0 }, { "rewardId", rewardId }, { "status", status }, { "myRank", myRank }, { "ActivityID", week },
            };
        }

        Dictionary<string, object> ReceiveLeagueAward(Player player)
        {
            Dictionary<string, object> status = LeagueStatus(player, LeagueRanking(WeekId));
            if ((int)status["status"] != 1)
            {
                return Ok("False");
            }
            player.leagueAwardStatus[WeekId] = 3;
            return Ok("True");
        }

        static Dictionary<string, object> RankEntry(Player player, int rank, int score)
        {
            return new Dictionary<string, object>
            {
                { "rank", rank }, { "score", score }, { "nick", player.nick }, { "role", player.role }, { "enlarge", player.enlarge },
            };
        }

        /// <summary>
        /// The season (week) ranking by best score of the week: count rows from start, the
        /// player's row (rank 0 off the board), the two rows either side of it, the season's end;
        /// with lastSeason=1 also last week's ranking and row.
        /// </summary>
        Dictionary<string, object> GetRankList(Player player, Dictionary<string, string> request)
        {
            foreach (Player other in m_kPlayers.Values)
            {
                CheckWeek(other);
            }
            List<Player> ranking = m_kPlayers.Values.Where(p => p.highWeekScore > 0)
                .OrderByDescending(p => p.highWeekScore).ThenBy(p => p.userId, StringComparer.Ordinal).ToList();
            int start = Math.Max(0, Int(request, "start"));
            int count = Math.Max(0, Int(request, "count"));
            List<object> rank = new List<object>();
            for (int i = start; i < ranking.Count && i < start + count; i++)
            {
                rank.Add(RankEntry(ranking[i], i + 1, ranking[i].highWeekScore));
            }
            int myIndex = ranking.IndexOf(player);
            List<object> range = new List<object>();
            for (int i = Math.Max(0, myIndex - 2); myIndex >= 0 && i < ranking.Count && i <= myIndex + 2; i++)
            {
                range.Add(RankEntry(ranking[i], i + 1, ranking[i].highWeekScore));
            }
            Dictionary<string, object> data = new Dictionary<string, object>
            {
                { "rank", rank }, { "myself", RankEntry(player, myIndex + 1, player.highWeekScore) }, { "range", range },
                { "seasonEnd", Stamp(WeekStart.AddDays(7)) },
            };
            if (Int(request, "lastSeason") == 1)
            {
                List<Player> last = m_kPlayers.Values.Where(p => p.lastWeekScore > 0)
                    .OrderByDescending(p => p.lastWeekScore).ThenBy(p => p.userId, StringComparer.Ordinal).ToList();
                List<object> lastRank = new List<object>();
                for (int i = start; i < last.Count && i < start + count; i++)
                {
                    lastRank.Add(RankEntry(last[i], i + 1, last[i].lastWeekScore));
                }
                data["lastRank"] = lastRank;
                data["lastMyself"] = RankEntry(player, last.IndexOf(player) + 1, player.lastWeekScore);
            }
            return Ok(data);
        }

        static Dictionary<string, object> MatchEntry(Player other, string roomId, int dragonCoin)
        {
            return new Dictionary<string, object>
            {
                { "userId", other.userId }, { "nick", other.nick }, { "headImg", other.headImg }, { "character", other.role },
                { "pet", other.pet }, { "type", roomId }, { "dragonCoin", dragonCoin }, { "enlarge", 1 },
            };
        }

        /// <summary>
        /// One matching poll: a player polling the same room is the opponent; after a few polls
        /// with nobody a robot is.
        /// </summary>
        Dictionary<string, object> RandUser(Player player, Dictionary<string, string> request)
        {
            string roomId = Str(request, "type");
            object[] room = Room(roomId);
            if (room == null)
            {
                return Error(ERR_PARAM, "no such room");
            }
            if (request.ContainsKey("character"))
            {
                player.role = Int(request, "character");
            }
            if (request.ContainsKey("pet"))
            {
                player.pet = Int(request, "pet");
            }
            long now = Now;
            if (player.duel != null && !player.duel.delivered)
            {
                // matched by the other player's poll
                player.duel.delivered = true;
                return Ok(MatchEntry(player.duel.opponent, player.duel.roomId, player.dragonCoin));
            }
            if (player.matchRoom != roomId)
            {
                player.matchRoom = roomId;
                player.matchPolls = 0;
            }
            player.matchPolls++;
            player.matchPollTime = now;
            Player other = m_kPlayers.Values.FirstOrDefault(p => p != player && p.matchRoom == roomId && now - p.matchPollTime <= 10);
            if (other == null && player.matchPolls <= ROBOT_AFTER_POLLS)
            {
                int online = m_kPlayers.Values.Count(p => p.matchRoom != null && now - p.matchPollTime <= 10);
                return Ok(new Dictionary<string, object> { { "code", 1 }, { "online", online } });
            }
            bool robot = other == null;
            if (robot)
            {
                other = NewPlayer();
                other.role = player.role;
                other.pet = player.pet;
            }
            StartDuel(player, other, room, now, robot);
            return Ok(MatchEntry(other, roomId, player.dragonCoin));
        }

        void StartDuel(Player player, Player other, object[] room, long now, bool robot)
        {
            player.duel = new Duel { roomId = (string)room[0], opponent = other, startTime = now, timeLimit = (int)room[6], delivered = true };
            player.matchRoom = null;
            if (robot)
            {
                player.duel.robotPace = 40 + m_kRandom.Next(40);
                player.duel.robotRunTime = 1 + m_kRandom.Next((int)room[6]);
                return;
            }
            other.duel = new Duel { roomId = (string)room[0], opponent = player, startTime = now, timeLimit = (int)room[6] };
            other.matchRoom = null;
        }

        /// <summary>
        /// The duel's score exchange: my score in, the opponent's out. After the time limit (and a
        /// few seconds' grace) the duel is over (401). The end of both sides records the result; a
        /// robot's run is known from the start, so its result is recorded when the player ends.
        /// </summary>
        Dictionary<string, object> Heart(Player player, Dictionary<string, string> request)
        {
            Duel duel = player.duel;
            long now = Now;
            if (duel == null || duel.recorded || now - duel.startTime > duel.timeLimit + 10)
            {
                return Error(ERR_PVP_TIMEOUT, "pvp over");
            }
            duel.myScore = Int(request, "score");
            duel.myEnd = duel.myEnd || Int(request, "end") == 1;
            int hisScore;
            bool hisEnd;
            int hisFinal;
            if (duel.robotPace > 0)
            {
                // a robot runs the time it was given, on the duel's clock, then falls
                int run = Math.Min(++duel.heartbeats * HEARTBEAT_INV, duel.robotRunTime);
                hisEnd = run == duel.robotRunTime;
                hisScore = run * duel.robotPace;
                hisFinal = duel.robotRunTime * duel.robotPace;
            }
            else
            {
                Duel his = duel.opponent.duel;
                hisScore = his != null ? his.myScore : 0;
                hisEnd = his == null || his.myEnd || now - duel.startTime >= duel.timeLimit;
                hisFinal = hisScore;
            }
            if (duel.myEnd && duel.logEntry == null)
            {
                Record(player, duel);
            }
            if (duel.myEnd && (hisEnd || duel.robotPace > 0))
            {
                Settle(player, duel, hisFinal);
                Duel his = duel.opponent.duel;
                if (duel.robotPace == 0 && his != null && his.opponent == player && his.logEntry != null)
                {
                    Settle(duel.opponent, his, duel.myScore);
                }
            }
            return Ok(new Dictionary<string, object>
            {
                { "dragonCoin", player.dragonCoin }, { "myScore", duel.myScore }, { "hisScore", hisScore }, { "end", hisEnd ? 1 : 0 },
            });
        }

        /// <summary>
        /// The player ended: the duel goes in the player's log, state "2" (being settled).
        /// </summary>
        void Record(Player player, Duel duel)
        {
            CheckWeek(player);
            player.pvpNum++;
            player.pvpTopScore = Math.Max(player.pvpTopScore, duel.myScore);
            player.pvpWeekScore = Math.Max(player.pvpWeekScore, duel.myScore);
            duel.logEntry = new Dictionary<string, object>
            {
                { "state", "2" }, { "userId", duel.opponent.userId }, { "nick", duel.opponent.nick },
                { "headImg", duel.opponent.headImg }, { "dragonCoin", duel.opponent.dragonCoin }, { "character", duel.opponent.role },
            };
            player.pvpLog.Add(duel.logEntry);
        }

        /// <summary>
        /// Both sides ended: the log row becomes "0" won or "1" lost (a tie loses); the winner gets
        /// the room's reward in points.
        /// </summary>
        void Settle(Player player, Duel duel, int hisScore)
        {
            if (duel.recorded)
            {
                return;
            }
            duel.recorded = true;
            bool win = duel.myScore > hisScore;
            if (win)
            {
                player.pvpWin++;
                player.point += (int)Room(duel.roomId)[3];
            }
            duel.logEntry["state"] = win ? "0" : "1";
        }

        Dictionary<string, object> PvpShopping(Player player, Dictionary<string, string> request)
        {
            int cost = Int(request, "decDragonCoin");
            if (cost < 0 || player.dragonCoin < cost)
            {
                return Error(ERR_DRAGON_COIN, "dragon coin");
            }
            player.dragonCoin -= cost;
            return Ok(new Dictionary<string, object> { { "dragonCoin", player.dragonCoin }, { "pvpShopId", Int(request, "pvpShopId") } });
        }

        Dictionary<string, object> PvpDayAward(Player player)
        {
            if (player.pvpDayAwardDate == Today)
            {
                return Error(ERR_ALREADY_GOT, "already got");
            }
            player.pvpDayAwardDate = Today;
            player.dragonCoin += PVP_DAY_AWARD;
            return Ok(new Dictionary<string, object> { { "dragonCoin", player.dragonCoin }, { "award", PVP_DAY_AWARD } });
        }

        /// <summary>
        /// The three draw wheels of the points shop (cost in points, prizes) and the player's
        /// dragon coins.
        /// </summary>
        static Dictionary<string, object> GetLuckDrawConfig(Player player)
        {
            List<object> wheels = new List<object>();
            for (int i = 0; i < LUCK_DRAW_WHEELS.Length; i++)
            {
                int[] wheel = LUCK_DRAW_WHEELS[i];
                List<object> prizes = new List<object>();
                for (int j = 1; j + 1 < wheel.Length; j += 2)
                {
                    prizes.Add(new Dictionary<string, object> { { "reward", wheel[j] }, { "count", wheel[j + 1] } });
                }
                wheels.Add(new Dictionary<string, object> { { "id", i + 1 }, { "cost", wheel[0] }, { "rewardList", prizes } });
            }
            return Ok(new Dictionary<string, object> { { "dragonCoin", player.dragonCoin }, { "config", wheels } });
        }

        Dictionary<string, object> UserEntry(Player other)
        {
            CheckWeek(other);
            return new Dictionary<string, object>
            {
                { "userId", other.userId }, { "nick", other.nick }, { "headImg", other.headImg }, { "highScore", other.highScore },
                { "highWeekScore", other.highWeekScore }, { "role", other.role }, { "pet", other.pet }, { "preDistance", other.preDistance },
            };
        }

        /// <summary>
        /// A friend row; status 1 when the friend played today and its gold is not taken yet.
        /// </summary>
        Dictionary<string, object> FriendEntry(Player player, Player other)
        {
            Dictionary<string, object> entry = UserEntry(other);
            entry.Remove("highScore");
            entry.Remove("highWeekScore");
            string awardDate;
            player.friendAwardDate.TryGetValue(other.userId, out awardDate);
            int status = awardDate == Today ? 2 : (other.lastPlayDate == Today ? 1 : 0);
            long addTime;
            player.friendAddTime.TryGetValue(other.userId, out addTime);
            entry["topScore"] = other.highScore;
            entry["curDistance"] = 0;
            entry["status"] = status;
            entry["rewardCount"] = status == 0 ? 0 : FRIEND_AWARD_GOLD;
            entry["location"] = string.Empty;
            entry["addTime"] = addTime;
            return entry;
        }

        Dictionary<string, object> GetFriends(Player player)
        {
            List<object> friends = player.friends.Select(id => (object)FriendEntry(player, m_kPlayers[id])).ToList();
            List<object> invites = player.invites.Select(id => (object)FriendEntry(player, m_kPlayers[id])).ToList();
            return Ok(new Dictionary<string, object> { { "friends", friends }, { "invites", invites } });
        }

        Dictionary<string, object> GetFriendsRank(Player player)
        {
            List<Player> all = player.friends.Select(id => m_kPlayers[id]).Concat(new[] { player })
                .OrderByDescending(p => p.highScore).ThenBy(p => p.userId, StringComparer.Ordinal).ToList();
            List<object> rank = new List<object>();
            for (int i = 0; i < all.Count; i++)
            {
                Dictionary<string, object> entry = UserEntry(all[i]);
                entry["rank"] = i + 1;
                rank.Add(entry);
            }
            return Ok(rank);
        }

        Dictionary<string, object> MakeFriend(Player player, Dictionary<string, string> request)
        {
            int type = Int(request, "type");
            if (type == OP_CLEAR)
            {
                player.invites.Clear();
                return Ok(string.Empty);
            }
            string targetId = Str(request, "targetId");
            if (targetId.Length == 0 || type == 0)
            {
                return Error(UPLOAD_LACK_PARAMS, "lack params");
            }
            Player target;
            if (!m_kPlayers.TryGetValue(targetId, out target))
            {
                return Error(FRIEND_ID_NOT_EXIST, "no such player");
            }
            if (target == player)
            {
                return Error(CAN_NOT_ADD_OWN, "own id");
            }
            switch (type)
            {
                case OP_INVITE:
                    if (player.friends.Contains(targetId))
                    {
                        return Error(ALREADY_FRIENDS, "already friends");
                    }
                    if (target.invites.Contains(player.userId))
                    {
                        return Error(ALREADY_INVITED, "already invited");
                    }
                    if (player.friends.Count >= MAX_FRIENDS)
                    {
                        return Error(FRIENDS_OVER_NUM, "friends over num");
                    }
                    if (target.friends.Count >= MAX_FRIENDS)
                    {
                        return Error(TARGET_FRIENDS_OVER_NUM, "target friends over num");
                    }
                    target.invites.Add(player.userId);
                    return Ok(string.Empty);
                case OP_AGREE:
                    if (!player.invites.Contains(targetId))
                    {
                        return Error(NOT_IN_INVITE_LIST, "not invited");
                    }
                    if (player.friends.Count >= MAX_FRIENDS)
                    {
                        return Error(FRIENDS_OVER_NUM, "friends over num");
                    }
                    if (target.friends.Count >= MAX_FRIENDS)
                    {
                        return Error(TARGET_FRIENDS_OVER_NUM, "target friends over num");
                    }
                    player.invites.Remove(targetId);
                    target.invites.Remove(player.userId);
                    player.friends.Add(targetId);
                    target.friends.Add(player.userId);
                    player.friendAddTime[targetId] = Now;
                    target.friendAddTime[player.userId] = Now;
                    return Ok(string.Empty);
                case OP_DELETE:
                    if (!player.friends.Remove(targetId))
                    {
                        return Error(NOT_ALREADY_FRIENDS, "not friends");
                    }
                    target.friends.Remove(player.userId);
                    return Ok(string.Empty);
            }
            return Error(UPLOAD_LACK_PARAMS, "no such operation");
        }

        /// <summary>
        /// The players of the ids in targetId (separated by ','), other than the asker.
        /// </summary>
        Dictionary<string, object> SearchUser(Player player, Dictionary<string, string> request)
        {
            List<object> found = new List<object>();
            foreach (string id in Str(request, "targetId").Split(','))
            {
                Player other;
                if (m_kPlayers.TryGetValue(id.Trim(), out other) && other != player)
                {
                    found.Add(UserEntry(other));
                }
            }
            if (found.Count == 0)
            {
                return Error(ERR_NO_SUCH_USER, "no such player");
            }
            return Ok(found);
        }

        Dictionary<string, object> SetFriendAward(Player player, Dictionary<string, string> request)
        {
            string targetId = Str(request, "targetId");
            if (!player.friends.Contains(targetId))
            {
                return Error(NOT_ALREADY_FRIENDS, "not friends");
            }
            string date;
            if (player.friendAwardDate.TryGetValue(targetId, out date) && date == Today)
            {
                return Error(ALREADY_GOT_TODAY_AWARD, "already got");
            }
            player.friendAwardDate[targetId] = Today;
            return Ok(new Dictionary<string, object> { { "targetId", targetId }, { "rewardCount", FRIEND_AWARD_GOLD } });
        }

        static Dictionary<string, object> CollectInfo(Player player)
        {
            return new Dictionary<string, object> { { "uid", player.userId }, { "collect", player.collect }, { "status", player.collectStatus } };
        }

        /// <summary>
        /// The letters exchange of this week and the player's letters.
        /// </summary>
        static Dictionary<string, object> ReadCollectExchangeAct(Player player)
        {
            List<object> rewards = EXCHANGE_REWARDS.Select(r => (object)new Dictionary<string, object>
            {
                { "rewardId", r[0] }, { "reward", r[1] }, { "rewardCount", r[2] }, { "exchange", r[3] }, { "rewardType", r[4] }, { "rewardName", r[5] },
            }).ToList();
            Dictionary<string, object> list = new Dictionary<string, object>
            {
                { "id", WeekId }, { "content", "收集字母兑换奖励" }, { "startTime", Stamp(WeekStart) },
                { "endTime", Stamp(WeekStart.AddDays(7)) - 1 }, { "rewardList", rewards },
            };
            Dictionary<string, object> data = new Dictionary<string, object> { { "list", list } };
            if (player != null)
            {
                data["userInfo"] = CollectInfo(player);
            }
            return Ok(data);
        }

        /// <summary>
        /// type 1 adds collect letters, type 2 spends them, type 0 changes nothing. The first
        /// letters from a run set status 1 (the welfare draw is used).
        /// </summary>
        Dictionary<string, object> SubmitExchange(Player player, Dictionary<string, string> request)
        {
            int type = Int(request, "type");
            int collect = Int(request, "collect");
            if (type == 2)
            {
                if (player.collect < collect)
                {
                    return Error(ERR_NOT_ENOUGH, "not enough");
                }
                player.collect -= collect;
            }
            else if (type == 1)
            {
                player.collect += collect;
                if (Int(request, "source") == 1)
                {
                    player.collectStatus = 1;
                }
            }
            return Ok(CollectInfo(player));
        }

        object[] ExchangeReward(int rewardId)
        {
            return EXCHANGE_REWARDS.FirstOrDefault(r => (int)r[0] == rewardId);
        }

        int ExchangedToday(Player player, int rewardId)
        {
            if (player.exchangeDate != Today)
            {
                player.exchangeDate = Today;
                player.exchangedToday.Clear();
            }
            int count;
            player.exchangedToday.TryGetValue(rewardId, out count);
            return count;
        }

        /// <summary>
        /// How many more times today reward itemId may be exchanged: remain counts the letters
        /// too, remainSum only the daily limit.
        /// </summary>
        Dictionary<string, object> GetRemainNum(Player player, Dictionary<string, string> request)
        {
            object[] reward = ExchangeReward(Int(request, "itemId"));
            if (reward == null)
            {
                return Error(ERR_PARAM, "no such reward");
            }
            int remainSum = Math.Max(0, (int)reward[6] - ExchangedToday(player, (int)reward[0]));
            int remain = Math.Min(remainSum, player.collect / (int)reward[3]);
            return Ok(new Dictionary<string, object> { { "remainSum", remainSum }, { "remain", remain } });
        }

        /// <summary>
        /// Exchanges a phone-credit reward for the number in tel: its letters are spent.
        /// </summary>
        Dictionary<string, object> SubmitTel(Player player, Dictionary<string, string> request)
        {
            object[] reward = ExchangeReward(Int(request, "itemId"));
            string tel = Str(request, "tel");
            if (reward == null)
            {
                return Error(TEL_ITEM_NOT_FOUND, "no such reward");
            }
            if (tel.Length != 11 || !tel.All(char.IsDigit))
            {
                return Error(TEL_NUMBER_NOT_IN_SPEC, "bad phone number");
            }
            int done = ExchangedToday(player, (int)reward[0]);
            if (done >= (int)reward[6])
            {
                return Error(TEL_CONSUMED, "none left today");
            }
            if (player.collect < (int)reward[3])
            {
                return Error(TEL_NOT_ENOUGH, "not enough");
            }
            player.collect -= (int)reward[3];
            player.exchangedToday[(int)reward[0]] = done + 1;
            return Ok(CollectInfo(player));
        }

        /// <summary>
        /// Takes the reward of a paid order (none is paid: the billing stand-in never pays).
        /// </summary>
        Dictionary<string, object> GetRechargeAward(Player player, Dictionary<string, string> request)
        {
            string orderId = Str(request, "orderId");
            Dictionary<string, object> order = player.orders.FirstOrDefault(o => (string)o["orderId"] == orderId);
            if (order == null || (int)order["status"] == 1)
            {
                return Error(ERR_NO_ORDER, "no such order");
            }
            order["status"] = 1;
            return Ok(orderId);
        }

        Dictionary<string, object> SetUserInfo(Player player, Dictionary<string, string> request)
        {
            string name = Str(request, "name");
            string address = Str(request, "address");
            if (name.Length == 0 || address.Length == 0)
            {
                return Error(ERR_PARAM, "lack params");
            }
            player.mailInfo["name"] = name;
            player.mailInfo["phone"] = Str(request, "phone");
            player.mailInfo["address"] = address;
            return Ok(string.Empty);
        }

        /// <summary>
        /// The seven-day sign-in: loginDay is today's day of the round (1 to 7), canGet 1 while
        /// today's reward is not taken; samsara counts the rounds done.
        /// </summary>
        Dictionary<string, object> ReadSignInfo(Player player)
        {
            List<object> conf = new List<object>();
            for (int i = 0; i < SIGN_DAYS; i++)
            {
                conf.Add(new Dictionary<string, object>
                {
                    { "day", i + 1 }, { "rewardType", SIGN_REWARDS[i][0] }, { "reward", SIGN_REWARDS[i][1] },
                    { "rewardCount", SIGN_REWARDS[i][2] }, { "label", "第" + (i + 1) + "天" }, { "spare", 70101 },
                });
            }
            bool signedToday = player.lastSignDate == Today;
            int daysBefore = signedToday ? player.signCount - 1 : player.signCount;
            return Ok(new Dictionary<string, object>
            {
                { "loginDay", daysBefore % SIGN_DAYS + 1 }, { "samsara", daysBefore / SIGN_DAYS },
                { "canGet", signedToday ? 0 : 1 }, { "conf", conf },
            });
        }

        /// <summary>
        /// Takes today's reward; awardCount must be today's day of the round.
        /// </summary>
        Dictionary<string, object> GetSignAward(Player player, Dictionary<string, string> request)
        {
            if (player.lastSignDate == Today)
            {
                return Error(ERR_ALREADY_GOT, "already signed");
            }
            if (Int(request, "awardCount") != player.signCount % SIGN_DAYS + 1)
            {
                return Error(ERR_PARAM, "wrong day");
            }
            player.lastSignDate = Today;
            player.signCount++;
            return Ok(new Dictionary<string, object> { { "dragonCoin", player.dragonCoin }, { "point", player.point } });
        }

        /// <summary>
        /// The lottery tickets the player holds, as the client reports them (LotteryMgr.UploadTicketNum).
        /// </summary>
        Dictionary<string, object> DrawReward(Player player, Dictionary<string, string> request)
        {
            player.drawTickets = Int(request, "ticketNum");
            return Ok(new Dictionary<string, object> { { "ticketNum", player.drawTickets } });
        }

        /// <summary>
        /// The lottery of this week; a new player draws free for 3 days from the first sign-in.
        /// </summary>
        static Dictionary<string, object> GetDrawActConfig(Player player)
        {
            Dictionary<string, object> config = new Dictionary<string, object>
            {
                { "id", WeekId }, { "startTime", Stamp(WeekStart) }, { "endTime", Stamp(WeekStart.AddDays(7)) - 1 },
                { "buyButton", "购买" }, { "packageButton", "礼包" }, { "packageDesc", "抽奖券礼包" }, { "freeDay", 3 },
                { "hotArea", 0 }, { "buttonConfirm", 1 },
            };
            Dictionary<string, object> userInfo = new Dictionary<string, object>
            {
                { "firstLogin", player.firstLogin }, { "freeEnd", player.firstLogin + 3 * 86400 },
            };
            return Ok(new Dictionary<string, object> { { "config", config }, { "userInfo", userInfo } });
        }
    }
}
