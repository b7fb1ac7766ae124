// The game server's plain stand-in: its answers for the main menu and story stages.
using System;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
    private JsonNode _missionsConfig;
    private readonly Random _missionsRandom = new Random();

    private JsonNode MissionsConfig => _missionsConfig ??= JsonNode.Parse(_config);

    // Battle modes other than the story (8 arena, 9 team, 10 territory) may add to the replies of
    // msgs 10 and 11 here (e.g. the arena's "key" and "rank"), in their own file; req holds the
    // request's other fields.
    partial void MissionsOtherMode(short code, int type, long id, JsonObject req, JsonObject player, JsonObject reply);

    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Missions(short code, Body r)
    {
        switch (code)
        {
            case 10: // long stage (queue), userId, type, uId (+ 4 friend ints for type 9): stamina spent, the stage's waves
            {
                long id = (uint)r.Int() | ((long)r.Int() << 32);
                int userId = r.Int(), type = r.Int();
                JsonObject req = new JsonObject { ["uId"] = r.Int() };
                if (type == 9) req["seats"] = new JsonArray(r.Int(), r.Int(), r.Int(), r.Int());
                JsonObject player = Player(userId);
                int cost = (int)MissionsConfig["systemConfig"]["gameCostPower"];
                // A refusal is an empty reply: DealMSG10 then leaves the request unanswered. A story stage
                // is refused past the one the player has reached (userDramaId).
                if (player == null || (int)player["userBo"]["userPower"] < cost) return string.Empty;
                if (type == 1 && (MissionsStage(id) == null || id > (int)player["userBo"]["userDramaId"])) return string.Empty;
                player["userBo"]["userPower"] = (int)player["userBo"]["userPower"] - cost;
                JsonObject reply = new JsonObject { ["userBo"] = player["userBo"].DeepClone(), ["gameZombiesList"] = MissionsWaves(MissionsStage(id) == null ? 1 : id) };
                if (type != 1) MissionsOtherMode(code, type, id, req, player, reply);
                return Json(reply);
            }
            case 11: // gameId, userId, ms, short type, short order (1 won), kills, shots, hit %, score, territory, "goalId_state,…", "skillId_count,…", auto used
            {
                int gameId = r.Int(), userId = r.Int();
                r.Int();
                short type = r.Short(), order = r.Short();
                r.Int(); r.Int(); r.Int();
                JsonObject req = new JsonObject { ["won"] = order == 1, ["score"] = r.Int(), ["territory"] = r.Int() };
                string goals = r.IntStr(), skills = r.IntStr();
                JsonObject player = Player(userId);
                if (player == null) return string.Empty;
                MissionsSkillsUsed(player, skills);
                JsonObject reply = new JsonObject { ["gunPartReward"] = new JsonArray(), ["skillReward"] = new JsonArray() };
                JsonNode stage = MissionsStage(gameId);
                // A won story, team or territory fight: its stage's reward (the arena's gameId is no stage).
                if (order == 1 && stage != null) MissionsReward(player, type == 1 ? gameId : 0, (int)stage["rewardId"], type == 1 ? goals : string.Empty, reply["gunPartReward"].AsArray());
                if (type != 1) MissionsOtherMode(code, type, gameId, req, player, reply);
                reply["userBo"] = player["userBo"].DeepClone();
                return Json(reply);
            }
            case 84: // userId: the life bought back in battle for 12 gold
            {
                JsonObject player = Player(r.Int());
                if (player == null || (int)player["userBo"]["userVRmb"] < 12) return Json(new JsonObject { ["result"] = 0 });
                player["userBo"]["userVRmb"] = (int)player["userBo"]["userVRmb"] - 12;
                return Json(new JsonObject { ["result"] = 1, ["userBo"] = player["userBo"].DeepClone() });
            }
        }
        return null;
    }

    // The stage of gameInfoList with this queue, or null.
    private JsonNode MissionsStage(long queue)
    {
        foreach (JsonNode g in MissionsConfig["gameInfoList"].AsArray())
        {
            if ((long)g["queue"] == queue) return g;
        }
        return null;
    }

    // Three stand points; each holds one kind of the config's common zombies (ids over 100) whose
    // level is at most the stage, the kinds taken in turn; 2 zombies a point, one more every 4 stages.
    private JsonArray MissionsWaves(long queue)
    {
        JsonArray kinds = new JsonArray();
        foreach (JsonNode z in MissionsConfig["zombiesList"].AsArray())
        {
            if ((int)z["id"] > 100 && ((int)z["lv"] <= queue || kinds.Count == 0)) kinds.Add((int)z["id"]);
        }
        JsonArray waves = new JsonArray();
        for (int point = 1; point <= 3; point++)
        {
            waves.Add(new JsonObject { ["queue"] = queue, ["standPoint"] = point, ["wave"] = 1, ["zombiesId"] = (int)kinds[(point - 1) % kinds.Count], ["count"] = 2 + queue / 4 });
        }
        return waves;
    }

    // A won stage: its experience (levels gained by rankList) and cash, its part drops by their chance;
    // for a story stage (queue, else 0) the next stage opened on a first clear (10 at most), the stage
    // goals reached.
    private void MissionsReward(JsonObject player, int queue, int rewardId, string goals, JsonArray parts)
    {
        JsonNode ub = player["userBo"];
        foreach (JsonNode w in MissionsConfig["reward"].AsArray())
        {
            if ((int)w["rewardId"] != rewardId) continue;
            int num = (int)w["rewardNum"];
            switch ((int)w["rewardType"])
            {
                case 3: ub["userExp"] = (int)ub["userExp"] + num; break;
                case 4: ub["userMoney"] = (int)ub["userMoney"] + num; break;
                case 9:
                    if (_missionsRandom.Next(100) >= int.Parse((string)w["rewardProa"])) break;
                    parts.Add(new JsonObject { ["partId"] = w["itemId"].DeepClone(), ["count"] = num });
                    MissionsAdd(player, "userDebris", "debrisId", (int)w["itemId"], "count", num);
                    break;
            }
        }
        foreach (JsonNode rank in MissionsConfig["rankList"].AsArray())
        {
            if ((int)rank["level"] == (int)ub["userLv"] + 1 && (int)ub["userExp"] >= (int)ub["maxLvExp"])
            {
                ub["userExp"] = (int)ub["userExp"] - (int)ub["maxLvExp"];
                ub["userLv"] = (int)rank["level"];
                ub["maxLvExp"] = rank["maxExp"].DeepClone();
            }
        }
        if (queue == (int)ub["userDramaId"] && queue < 10) ub["userDramaId"] = queue + 1;
        foreach (string goal in goals.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] g = goal.Split('_');
            if (int.Parse(g[1]) > 0) MissionsAdd(player, "userAch", "achieveId", int.Parse(g[0]), "isSuccess", 0);
        }
    }

    // The skills a fight used ("skillId_count,…"), taken off those the player holds and off his slots.
    private void MissionsSkillsUsed(JsonObject player, string skills)
    {
        foreach (string used in skills.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] u = used.Split('_');
            int id = int.Parse(u[0]), n = int.Parse(u[1]);
            foreach (JsonNode s in WeaponsSlots(player).Concat(WeaponsList(player, "userSkillList")))
            {
                if ((int)s["skillId"] == id) s["count"] = Math.Max(0, (int)s["count"] - n);
            }
        }
    }

    // Adds num to the entry of the player's list key whose idKey is id (made, at least 1, when missing).
    private static void MissionsAdd(JsonObject player, string key, string idKey, int id, string numKey, int num)
    {
        if (player[key] == null) player[key] = new JsonArray();
        foreach (JsonNode e in player[key].AsArray())
        {
            if ((int)e[idKey] != id) continue;
            e[numKey] = Math.Max(1, (int)e[numKey] + num);
            return;
        }
        player[key].AsArray().Add(new JsonObject { [idKey] = id, [numKey] = Math.Max(1, num) });
    }
}
