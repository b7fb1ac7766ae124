// The game server's plain stand-in: its answers for sweep, arena, team challenge and territory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
    private const int ModesTeamTime = 24 * 3600;   // a team has a day to play its three stages
    private const int ModesAttackTime = 3600;      // an attack on a territory stays open an hour
    private JsonNode _modesConfig;
    private JsonNode ModesConfig => _modesConfig ??= JsonNode.Parse(_config);

    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    // A refused request gets an empty body: its DealMSG then leaves result false, as for no answer.
    private string Modes(short code, Body r)
    {
        switch (code)
        {
            case 127: // user, stage queue: sweep a cleared stage for stamina, one sweep off fireTime
            {
                JsonObject p = Player(r.Int());
                JsonObject stage = ModesFind("gameInfoList", "queue", r.Int());
                if (p == null || stage == null) return string.Empty;
                JsonObject ub = p["userBo"].AsObject();
                int cost = (int)ModesConfig["systemConfig"]["gameCostPower"];
                if ((int)stage["queue"] >= (int)ub["userDramaId"] || (int)ub["userPower"] < cost || (int)ub["fireTime"] < 1) return string.Empty;
                ub["userPower"] = (int)ub["userPower"] - cost;
                ub["fireTime"] = (int)ub["fireTime"] - 1;
                int parts = 0;
                foreach (JsonNode w in ModesConfig["reward"].AsArray().Where(w => (int)w["rewardId"] == (int)stage["rewardId"]))
                {
                    int num = (int)w["rewardNum"];
                    switch ((int)w["rewardType"])
                    {
                        case 3: ModesExp(ub, num); break;
                        case 4: ub["userMoney"] = (int)ub["userMoney"] + num; break;
                        case 9: // a part, by its chance in percent, kept as a running sum so the rate is exact
                        {
                            JsonObject luck = (JsonObject)(p["sweepLuck"] ??= new JsonObject());
                            string key = w["id"].ToString();
                            int sum = (int?)luck[key] ?? 0, got = 0;
                            for (sum += int.Parse((string)w["rewardProa"]); sum >= 100; sum -= 100) got += num;
                            luck[key] = sum;
                            if (got == 0) break;
                            int debris = (int)w["itemId"];
                            JsonArray owned = (JsonArray)(p["userDebris"] ??= new JsonArray());
                            JsonNode d = owned.FirstOrDefault(x => (int)x["debrisId"] == debris);
                            if (d == null) owned.Add(new JsonObject { ["debrisId"] = debris, ["count"] = got });
                            else d["count"] = (int)d["count"] + got;
                            if (debris == 1) parts += got; // HadSaoDang credits the count to part 1
                            break;
                        }
                    }
                }
                return Json(new JsonObject { ["count"] = parts, ["userBo"] = ub.DeepClone() });
            }
            case 103: // user, type (1 refresh, 2 enter): the arena ranking and the seconds left in the week's season
            {
                r.Int();
                List<JsonObject> rows = ModesRanking();
                JsonArray top = new JsonArray();
                for (int i = 0; i < rows.Count; i++)
                {
                    top.Add(new JsonObject { ["rank"] = i + 1, ["userId"] = rows[i]["userId"].DeepClone(), ["userName"] = rows[i]["userName"].DeepClone(), ["userLv"] = rows[i]["userLv"].DeepClone() });
                }
                DateTime now = DateTime.Now;
                int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 6) % 7 + 1; // the season ends next Monday 0:00
                return Json(new JsonObject { ["lastTime"] = (int)(now.Date.AddDays(days) - now).TotalSeconds, ["topList"] = top });
            }
            case 301: // user, page: the teams the player sits in
            {
                int me = r.Int();
                JsonArray list = new JsonArray();
                foreach (JsonNode t in ModesTeams().Where(t => ModesSeat(t, me) != null))
                {
                    list.Add(new JsonObject { ["id"] = t["id"].DeepClone(), ["missionId"] = t["missionId"].DeepClone(), ["time"] = ModesLeft(t), ["status"] = ModesTeamStatus(t, me) });
                }
                return Json(new JsonObject { ["teamInfoList"] = list });
            }
            case 302: // user, empty seats, friend already seated: that many players matched by level
            {
                int me = r.Int(), num = r.Int(), friend = r.Int();
                JsonObject p = Player(me);
                if (p == null) return string.Empty;
                int lv = (int)p["userBo"]["userLv"];
                JsonArray list = new JsonArray();
                foreach (JsonObject a in ModesArena().Where(a => (int)a["userId"] != me && (int)a["userId"] != friend).OrderBy(a => Math.Abs((int)a["userLv"] - lv)).ThenBy(a => (int)a["userId"]).Take(num))
                {
                    list.Add(ModesUser((int)a["userId"]));
                }
                return Json(new JsonObject { ["teamUserList"] = list });
            }
            case 303: // user, mission (city): the seats of the player's team on it, userDramaId holding the seat's stage
            {
                int me = r.Int(), mission = r.Int();
                JsonArray list = new JsonArray();
                JsonNode team = ModesTeams().LastOrDefault(t => (int)t["missionId"] == mission && ModesSeat(t, me) != null);
                if (team != null) foreach (JsonNode s in team["seats"].AsArray())
                {
                    JsonObject u = ModesUser((int)s["userId"]);
                    u["userDramaId"] = s["queue"].DeepClone();
                    list.Add(u);
                }
                return Json(new JsonObject { ["teamUserList"] = list });
            }
            case 602: // user: the player's territories and the one the map opens on
            {
                JsonObject p = Player(r.Int());
                if (p == null) return string.Empty;
                JsonArray list = new JsonArray();
                foreach (JsonNode t in ModesLands(p)) list.Add(ModesLand(p, (int)t["id"]));
                return Json(new JsonObject { ["initTerritory"] = ModesLands(p)[0]["id"].DeepClone(), ["UserTerritoryList"] = list });
            }
            case 603: // user, territory: an attack starts on a territory the player does not hold
            {
                JsonObject p = Player(r.Int());
                int id = r.Int();
                if (p == null || ModesFind("territoryList", "id", id) == null) return string.Empty;
                JsonNode own = ModesLands(p).FirstOrDefault(t => (int)t["id"] == id);
                if (own != null && (int)own["status"] == 5) return string.Empty;
                if (own == null) ModesLands(p).Add(own = new JsonObject { ["id"] = id });
                own["status"] = 2;
                own["difficulty"] = ModesFind("territoryList", "id", id)["difficulty"].DeepClone();
                own["since"] = ModesNow();
                return Json(new JsonObject { ["result"] = 1, ["territoryInfo"] = ModesLand(p, id) });
            }
            case 605: // user, territory: its detail as this player sees it
            {
                JsonObject p = Player(r.Int());
                int id = r.Int();
                if (p == null || ModesFind("territoryList", "id", id) == null) return string.Empty;
                return Json(new JsonObject { ["territoryDetail"] = ModesLand(p, id) });
            }
            case 606: // user, territory: a held territory goes up one level for its payGold in gold
            {
                JsonObject p = Player(r.Int());
                int id = r.Int();
                JsonNode own = p == null ? null : ModesLands(p).FirstOrDefault(t => (int)t["id"] == id && (int)t["status"] == 5);
                if (own == null) return string.Empty;
                JsonObject ub = p["userBo"].AsObject();
                int cost = (int)ModesLand(p, id)["payGold"];
                if ((int)ub["userVRmb"] < cost) return string.Empty;
                ub["userVRmb"] = (int)ub["userVRmb"] - cost;
                own["difficulty"] = (int)own["difficulty"] + 1;
                return Json(new JsonObject { ["territoryInfo"] = ModesLand(p, id), ["userBo"] = ub.DeepClone() });
            }
        }
        return null;
    }

    // Msgs 10 and 11 of the other modes, as the missions area reads them (id: the stage, or the city of a team).
    // Arena: msg 10 numbers the fight ("key"), msg 11 ranks the player by the fight's score. Team: msg 10 (uId the
    // player's stage, then each other seat's player and stage) starts a team on the city with those seats, unless he
    // sits in an open team there already (a teammate playing his seat); msg 11 marks played his open seat on the stage
    // it names.
    partial void MissionsOtherMode(short code, int type, long id, JsonObject req, JsonObject player, JsonObject reply)
    {
        int me = (int)player["userBo"]["userId"];
        if (type == 8 && code == 10) reply["key"] = (int)(player["arenaFights"] = ((int?)player["arenaFights"] ?? 0) + 1);
        if (type == 8 && code == 11)
        {
            player["arenaScore"] = req["score"].DeepClone();
            reply["rank"] = ModesRanking().FindIndex(a => (int)a["userId"] == me) + 1;
        }
        // The waves of the stage fought: the player's seat's (uId), or the attacked territory's (uId).
        if (code == 10 && type == 9) reply["gameZombiesList"] = MissionsWaves((int)req["uId"]);
        if (code == 10 && type == 10) reply["gameZombiesList"] = MissionsWaves((int)ModesFind("territoryList", "id", (int)req["uId"])["queueId"]);
        // Territory: a won msg 11 makes the territory it names (the one msg 603 attacked) the player's.
        JsonNode land = type == 10 && code == 11 ? ModesLands(player).FirstOrDefault(t => (int)t["id"] == (int)req["territory"]) : null;
        if (land != null && (bool)req["won"]) { land["status"] = 5; land["since"] = ModesNow(); }
        if (type != 9) return;
        if (code == 11)
        {
            JsonNode seat = ModesTeams().Where(t => ModesLeft(t) > 0).SelectMany(t => t["seats"].AsArray())
                .LastOrDefault(s => (int)s["userId"] == me && (int)s["queue"] == id && !(bool)s["done"]);
            if (seat != null) seat["done"] = true;
            return;
        }
        JsonNode team = ModesTeams().LastOrDefault(t => (int)t["missionId"] == id && ModesSeat(t, me) != null && ModesLeft(t) > 0);
        JsonObject city = ModesFind("missionList", "id", (int)id);
        if (team != null || city == null) return;
        JsonArray seats = new JsonArray(new JsonObject { ["userId"] = me, ["queue"] = req["uId"].DeepClone(), ["done"] = false });
        for (int i = 0; i < 4; i += 2)
        {
            seats.Add(new JsonObject { ["userId"] = req["seats"][i].DeepClone(), ["queue"] = req["seats"][i + 1].DeepClone(), ["done"] = false });
        }
        ModesTeams().Add(new JsonObject { ["id"] = ModesTeams().Select(t => (int)t["id"]).DefaultIfEmpty(0).Max() + 1, ["missionId"] = (int)id, ["end"] = ModesNow() + ModesTeamTime, ["seats"] = seats });
    }

    private static long ModesNow() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    private JsonObject ModesFind(string list, string key, int value)
    {
        return (JsonObject)ModesConfig[list].AsArray().FirstOrDefault(e => (int)e[key] == value);
    }

    // Exp on the level's bar: a full bar (maxLvExp) is the next level, with that level's bar from the config's rankList.
    private void ModesExp(JsonObject ub, int exp)
    {
        ub["userExp"] = (int)ub["userExp"] + exp;
        JsonObject next;
        while ((int)ub["userExp"] >= (long)ub["maxLvExp"] && (next = ModesFind("rankList", "level", (int)ub["userLv"] + 1)) != null)
        {
            ub["userExp"] = (int)ub["userExp"] - (int)(long)ub["maxLvExp"];
            ub["userLv"] = (int)next["level"];
            ub["maxLvExp"] = next["maxExp"].DeepClone();
        }
    }

    // Everyone in the arena: the players, with their last fight's score (1000 before one), and the rivals kept in the state.
    private List<JsonObject> ModesArena()
    {
        if (_state["arenaRivals"] == null)
        {
            string[] names = { "铁血", "孤狼", "夜鹰", "猎手", "战狼", "黑豹", "雷霆", "疾风", "猛虎" };
            Random rnd = new Random(names.Length);
            JsonArray rivals = new JsonArray();
            for (int i = 0; i < names.Length; i++)
            {
                rivals.Add(new JsonObject { ["userId"] = 90001 + i, ["userName"] = names[i], ["userLv"] = rnd.Next(1, 21), ["score"] = rnd.Next(600, 1500) });
            }
            _state["arenaRivals"] = rivals;
        }
        List<JsonObject> all = _state["arenaRivals"].AsArray().Select(a => a.AsObject()).ToList();
        foreach (var p in _state["players"].AsObject())
        {
            JsonNode ub = p.Value["userBo"];
            all.Add(new JsonObject { ["userId"] = ub["userId"].DeepClone(), ["userName"] = ub["userName"].DeepClone(), ["userLv"] = ub["userLv"].DeepClone(), ["score"] = (int?)p.Value["arenaScore"] ?? 1000 });
        }
        return all;
    }

    private List<JsonObject> ModesRanking() => ModesArena().OrderByDescending(a => (int)a["score"]).ThenBy(a => (int)a["userId"]).ToList();

    // A player's userBo, or a rival's name and level, as a team seat shows them.
    private JsonObject ModesUser(int userId)
    {
        JsonObject p = Player(userId);
        if (p != null) return p["userBo"].DeepClone().AsObject();
        JsonNode a = _state["arenaRivals"].AsArray().First(x => (int)x["userId"] == userId);
        return new JsonObject { ["userId"] = userId, ["userName"] = a["userName"].DeepClone(), ["userLv"] = a["userLv"].DeepClone() };
    }

    private JsonArray ModesTeams() => (JsonArray)(_state["teams"] ??= new JsonArray());

    private static JsonNode ModesSeat(JsonNode team, int userId) => team["seats"].AsArray().FirstOrDefault(s => (int)s["userId"] == userId);

    private static int ModesLeft(JsonNode team) => (int)Math.Max(0, (long)team["end"] - ModesNow());

    // TeamOwnItem's status: 4 all three stages played, 3 time ran out, 1 waiting for the teammates, 2 waiting for this player.
    private static int ModesTeamStatus(JsonNode team, int userId)
    {
        if (team["seats"].AsArray().All(s => (bool)s["done"])) return 4;
        if (ModesLeft(team) == 0) return 3;
        return (bool)ModesSeat(team, userId)["done"] ? 1 : 2;
    }

    // The player's territories (status 2 attacking, 5 held), made on first use: the first territory of the map held.
    private JsonArray ModesLands(JsonObject p)
    {
        if (p["territories"] == null)
        {
            JsonNode first = ModesConfig["territoryList"][0];
            p["territories"] = new JsonArray(new JsonObject { ["id"] = first["id"].DeepClone(), ["status"] = 5, ["difficulty"] = first["difficulty"].DeepClone(), ["since"] = ModesNow() });
        }
        return p["territories"].AsArray();
    }

    // A territory as the player sees it: the config's entry with the player's status and level, the upgrade's
    // price (payGold a level), the attack's time left, the holder's name and the time to the next reward.
    private JsonObject ModesLand(JsonObject p, int id)
    {
        JsonObject t = ModesFind("territoryList", "id", id).DeepClone().AsObject();
        JsonNode own = ModesLands(p).FirstOrDefault(x => (int)x["id"] == id);
        if (own != null)
        {
            long held = ModesNow() - (long)own["since"];
            t["status"] = own["status"].DeepClone();
            t["difficulty"] = own["difficulty"].DeepClone();
            t["payGold"] = (int)t["payGold"] * (int)own["difficulty"];
            if ((int)own["status"] == 2) t["time"] = (int)Math.Max(0, ModesAttackTime - held);
            if ((int)own["status"] == 5) t["rewordTime"] = (int)((int)t["rewordTime"] - held % (int)t["rewordTime"]);
        }
        foreach (var q in _state["players"].AsObject())
        {
            if (q.Value["territories"] is JsonArray lands && lands.Any(x => (int)x["id"] == id && (int)x["status"] == 5))
                t["userName"] = q.Value["userBo"]["userName"].DeepClone();
        }
        return t;
    }
}
