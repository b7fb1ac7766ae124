// The game server's plain stand-in: its answers for mail, friends, events, gift codes, achievements.
using System;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
    private JsonNode _socialConfig;
    private JsonNode SocialConfig => _socialConfig ??= JsonNode.Parse(_config);
    private JsonNode SocialEvents => SocialConfig["events"];
    private static string SocialToday => DateTime.Now.ToString("yyyy-MM-dd");
    private const int SocialPageSize = 10;

    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Social(short code, Body r)
    {
        switch (code)
        {
            case 18: // name filter, userId, list type, page: the player's friends
            {
                string name = r.IntStr();
                JsonArray list = new JsonArray();
                foreach (JsonObject f in SocialFriends(Player(r.Int())))
                {
                    if (((string)f["userBo"]["userName"]).Contains(name)) list.Add(f["userBo"].DeepClone());
                }
                return Json(new JsonObject { ["pageTotal"] = (list.Count + SocialPageSize - 1) / SocialPageSize, ["userList"] = list });
            }
            case 21: // userId, tab (-1: only whether anything is new; 1 system, 2 friends, 3 rewards), page (0 or 1: the first)
            {
                JsonObject p = Player(r.Int());
                int type = r.Int(), page = Math.Max(r.Int(), 1) - 1;
                JsonArray mails = SocialMails(p);
                var tab = mails.Where(m => (int)m["type"] == type).OrderByDescending(m => (int)m["id"]).ToList();
                JsonNode newest = mails.Where(m => (int)m["hasRead"] > 0).OrderByDescending(m => (int)m["id"]).FirstOrDefault();
                JsonArray data = new JsonArray();
                foreach (JsonNode m in tab.Skip(page * SocialPageSize).Take(SocialPageSize)) data.Add(SocialMail(p, m));
                return Json(new JsonObject
                {
                    ["pageTotal"] = (tab.Count + SocialPageSize - 1) / SocialPageSize,
                    ["data"] = data,
                    ["hasNew"] = newest == null ? 0 : (int)newest["type"]
                });
            }
            case 26: // userId: the achievements the player holds (claimed)
            {
                JsonObject p = Player(r.Int());
                JsonArray held = new JsonArray();
                foreach (JsonNode a in SocialConfig["achievement"].AsArray())
                {
                    if (SocialClaimed(p, "achieve" + a["achieId"])) held.Add(new JsonObject { ["userId"] = p["userBo"]["userId"].DeepClone(), ["achieve_id"] = a["achieId"].DeepClone() });
                }
                return Json(new JsonObject { ["userAchieve"] = held });
            }
            case 51: // userId, mail id: read (a reward mail stays new until claimed)
            {
                JsonObject p = Player(r.Int());
                int id = r.Int();
                JsonNode m = SocialMails(p).FirstOrDefault(x => (int)x["id"] == id);
                bool ok = m != null && (int)m["type"] != 3;
                if (ok) m["hasRead"] = 0;
                return Json(new JsonObject { ["result"] = ok ? 1 : 0 });
            }
            case 106: // userId, mail id (0: every reward mail): claim the rewards; result = mails claimed
            {
                JsonObject p = Player(r.Int());
                int id = r.Int(), claimed = 0;
                foreach (JsonNode m in SocialMails(p))
                {
                    if ((int)m["type"] != 3 || (int)m["hasRead"] == 0 || (id != 0 && (int)m["id"] != id)) continue;
                    m["hasRead"] = 0;
                    SocialGrant(p, m["reward"].AsArray());
                    p["mailDate"] = SocialToday;
                    claimed++;
                }
                return Json(new JsonObject { ["result"] = claimed, ["userBo"] = p["userBo"].DeepClone() });
            }
            case 52: // userId: the VIP table and the gold topped up so far
                return Json(new JsonObject { ["needGold"] = SocialInt(Player(r.Int()), "deposit"), ["vipRewardInfo"] = SocialEvents["vip"].DeepClone() });
            case 53: // userId: first top-up gift, 0 nothing topped up, 1 claimable, 2 claimed
                return Json(new JsonObject { ["hasFister"] = SocialFirstState(Player(r.Int())), ["fisterRewardInfo"] = SocialEvents["firstTopUp"].DeepClone() });
            case 54: // userId: cumulative top-up tiers, isSuccess 0 not reached, 1 claimable, 2 claimed
            {
                JsonObject p = Player(r.Int());
                JsonArray tiers = new JsonArray();
                foreach (JsonNode t in SocialEvents["deposit"].AsArray())
                {
                    tiers.Add(new JsonObject { ["id"] = t["id"].DeepClone(), ["deposit"] = t["deposit"].DeepClone(), ["desc"] = t["desc"].DeepClone(), ["isSuccess"] = SocialTierState(p, t) });
                }
                return Json(new JsonObject { ["deposit"] = tiers });
            }
            case 57: // userId: sign-in days (qiandao 1 claimed, 2 claimable, 0 not yet) and achievements (isSua 0, 1 claimable, 2 claimed)
            {
                JsonObject p = Player(r.Int());
                JsonArray days = new JsonArray(), achieves = new JsonArray();
                foreach (JsonNode d in SocialEvents["loginGift"].AsArray())
                {
                    JsonObject day = d.DeepClone().AsObject();
                    day["qiandao"] = SocialDayState(p, (int)d["id"]);
                    days.Add(day);
                }
                foreach (JsonNode a in SocialConfig["achievement"].AsArray())
                {
                    achieves.Add(new JsonObject
                    {
                        ["achieveId"] = a["achieId"].DeepClone(), ["type"] = a["achieType"].DeepClone(), ["achieveType"] = a["achieType"].ToString(),
                        ["achieveTitle"] = a["achieName"].DeepClone(), ["achieveCondition"] = a["condition"].DeepClone(), ["title"] = a["achieDes"].DeepClone(),
                        ["desc"] = a["achieDes"].DeepClone(), ["reward"] = a["reward"].DeepClone(), ["rewardType"] = a["rewardType"].DeepClone(),
                        ["sort"] = a["id"].DeepClone(), ["isSua"] = SocialAchieveState(p, a)
                    });
                }
                return Json(new JsonObject { ["allCount"] = SocialInt(p, "signDays"), ["loginGift"] = days, ["achievementInfo"] = achieves });
            }
            case 58: // userId, kind (1 first top-up, 2 top-up tier, 3 sign-in day, 5 achievement), id: claim once
            {
                JsonObject p = Player(r.Int());
                int kind = r.Int(), id = r.Int();
                JsonArray reward = null;
                if (kind == 1 && SocialFirstState(p) == 1) reward = SocialClaim(p, "first", SocialEvents["firstTopUp"]);
                JsonNode t = SocialEvents["deposit"].AsArray().FirstOrDefault(x => (int)x["id"] == id);
                if (kind == 2 && t != null && SocialTierState(p, t) == 1) reward = SocialClaim(p, "deposit" + id, t["reward"]);
                JsonNode d = SocialEvents["loginGift"].AsArray().FirstOrDefault(x => (int)x["id"] == id);
                if (kind == 3 && d != null && SocialDayState(p, id) == 2)
                {
                    p["signDays"] = id;
                    p["signDate"] = SocialToday;
                    reward = d["reward"].AsArray();
                }
                JsonNode a = SocialConfig["achievement"].AsArray().FirstOrDefault(x => (int)x["achieId"] == id);
                if (kind == 5 && a != null && SocialAchieveState(p, a) == 1)
                    reward = SocialClaim(p, "achieve" + id, new JsonArray(new JsonObject { ["type"] = a["rewardType"].DeepClone(), ["value"] = a["reward"].DeepClone() }));
                if (reward == null) return Json(new JsonObject { ["result"] = 0 });
                SocialGrant(p, reward);
                return Json(new JsonObject { ["result"] = 1, ["userBo"] = p["userBo"].DeepClone() });
            }
            case 59: // userId: today's activity points, the tasks and the three reward bundles
            {
                JsonObject p = Player(r.Int());
                JsonArray tasks = new JsonArray();
                int points = 0;
                foreach (JsonNode t in SocialEvents["liveness"].AsArray())
                {
                    bool done = (string)p[(string)t["task"]] == SocialToday;
                    if (done) points += (int)t["point"];
                    tasks.Add(new JsonObject { ["id"] = t["id"].DeepClone(), ["desc"] = t["desc"].DeepClone(), ["point"] = t["point"].DeepClone(), ["isSuccess"] = done ? 1 : 0 });
                }
                JsonObject reply = new JsonObject { ["dayCount"] = points, ["liveness"] = tasks };
                JsonArray bundles = SocialEvents["dayActivity"].AsArray();
                for (int i = 0; i < bundles.Count; i++) reply["dayActivity" + (i + 1)] = bundles[i].DeepClone();
                return Json(reply);
            }
            case 80: // userId, int-prefixed gift code: redeemed once; the client credits the rewards it is sent
            {
                JsonObject p = Player(r.Int());
                string cdk = r.IntStr().Trim();
                JsonNode c = SocialEvents["giftCodes"].AsArray().FirstOrDefault(x => (string)x["code"] == cdk);
                if (c == null) return Json(new JsonObject { ["result"] = 0, ["msg"] = "兑换码不存在" });
                if (SocialClaimed(p, "code" + cdk)) return Json(new JsonObject { ["result"] = 0, ["msg"] = "兑换码已使用" });
                SocialGrant(p, SocialClaim(p, "code" + cdk, c["reward"]));
                p["codeDate"] = SocialToday;
                return Json(new JsonObject { ["result"] = 1, ["msg"] = "兑换成功", ["reward"] = c["reward"].DeepClone() });
            }
        }
        return null;
    }

    private static int SocialInt(JsonObject p, string key) => p[key] == null ? 0 : (int)p[key];

    private System.Collections.Generic.IEnumerable<JsonObject> SocialFriends(JsonObject p)
    {
        foreach (JsonNode id in p["friends"]?.AsArray() ?? new JsonArray())
        {
            JsonObject f = Player((int)id);
            if (f != null) yield return f;
        }
    }

    // The mailbox, made on first use: a welcome letter, a starter reward and a greeting from each friend.
    private JsonArray SocialMails(JsonObject p)
    {
        if (p["mails"] != null) return p["mails"].AsArray();
        string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        JsonArray mails = new JsonArray
        {
            new JsonObject { ["id"] = 1, ["type"] = 1, ["from"] = 0, ["fromName"] = "系统", ["text"] = "欢迎来到前线，指挥官！", ["date"] = date, ["hasRead"] = 1 },
            new JsonObject { ["id"] = 2, ["type"] = 3, ["from"] = 0, ["fromName"] = "系统", ["text"] = "新兵补给：金砖x50，钞票x1000", ["date"] = date, ["hasRead"] = 1,
                ["reward"] = new JsonArray(new JsonObject { ["type"] = 12, ["value"] = 50 }, new JsonObject { ["type"] = 6, ["value"] = 1000 }) }
        };
        foreach (JsonObject f in SocialFriends(p))
        {
            mails.Add(new JsonObject { ["id"] = mails.Count + 1, ["type"] = 2, ["from"] = f["userBo"]["userId"].DeepClone(), ["fromName"] = f["userBo"]["userName"].DeepClone(), ["text"] = "一起去打僵尸吧！", ["date"] = date, ["hasRead"] = 1 });
        }
        p["mails"] = mails;
        return mails;
    }

    // A mail as GetMessage.ConvertoModel reads it (hasRead > 0: new).
    private JsonObject SocialMail(JsonObject p, JsonNode m)
    {
        JsonObject sender = (int)m["from"] == 0 ? null : Player((int)m["from"]);
        return new JsonObject
        {
            ["id"] = m["id"].DeepClone(), ["message"] = m["text"].DeepClone(), ["toUserId"] = p["userBo"]["userId"].DeepClone(), ["fromUserId"] = m["from"].DeepClone(),
            ["fromUserFid"] = 0, ["toUserName"] = p["userBo"]["userName"].DeepClone(), ["fromUserName"] = m["fromName"].DeepClone(), ["type"] = m["type"].DeepClone(),
            ["date"] = m["date"].DeepClone(), ["iteamId"] = 0, ["hasRead"] = m["hasRead"].DeepClone(), ["userLv"] = sender == null ? 0 : sender["userBo"]["userLv"].DeepClone(),
            ["missionId"] = 0, ["time"] = 0
        };
    }

    private static bool SocialClaimed(JsonObject p, string what) => p["claims"] != null && p["claims"].AsArray().Any(c => (string)c == what);

    private static JsonArray SocialClaim(JsonObject p, string what, JsonNode reward)
    {
        if (p["claims"] == null) p["claims"] = new JsonArray();
        p["claims"].AsArray().Add(what);
        return reward.AsArray();
    }

    // Reward type codes as the panels read them: 6 and 3 cash, 8, 12 and 4 gold.
    private static void SocialGrant(JsonObject p, JsonArray reward)
    {
        JsonNode bo = p["userBo"];
        foreach (JsonNode g in reward)
        {
            int type = (int)g["type"], value = (int)g["value"];
            if (type == 6 || type == 3) bo["userMoney"] = (int)bo["userMoney"] + value;
            if (type == 8 || type == 12 || type == 4) bo["userVRmb"] = (int)bo["userVRmb"] + value;
        }
    }

    private static int SocialFirstState(JsonObject p) => SocialClaimed(p, "first") ? 2 : SocialInt(p, "deposit") > 0 ? 1 : 0;

    private static int SocialTierState(JsonObject p, JsonNode t) => SocialClaimed(p, "deposit" + t["id"]) ? 2 : SocialInt(p, "deposit") >= (int)t["deposit"] ? 1 : 0;

    // Day n of the sign-in run: claimed when n days are signed, claimable as the next day if none was signed today.
    private static int SocialDayState(JsonObject p, int day)
    {
        int signed = SocialInt(p, "signDays");
        return day <= signed ? 1 : day == signed + 1 && (string)p["signDate"] != SocialToday ? 2 : 0;
    }

    // Reached by type: 1 level, 3 stages passed, 4 cash held, 5 gold held (2, kills, the server does not count).
    private static int SocialAchieveState(JsonObject p, JsonNode a)
    {
        if (SocialClaimed(p, "achieve" + a["achieId"])) return 2;
        JsonNode bo = p["userBo"];
        int have = (int)a["achieType"] switch { 1 => (int)bo["userLv"], 3 => (int)bo["userDramaId"] - 1, 4 => (int)bo["userMoney"], 5 => (int)bo["userVRmb"], _ => 0 };
        return have >= (int)a["condition"] ? 1 : 0;
    }
}
