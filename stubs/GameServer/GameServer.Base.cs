// The game server's plain stand-in: its answers for the base: buildings and the base tutorial.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

/// <summary>
/// A player's buildings are kept in "userCamp": {id, buildId, buildLv, longitude, latitude, value,
/// buildEnd, updateEnd} with the ends in Unix seconds (0: none). A player starts with the base 8001
/// at level 1 (the build menu lists nothing else while the player owns no building, and the base
/// tutorial's armory needs one). An upgrade raises the level when its time is over or when it is
/// sped up. Prices and times are the buildBase rows of the configuration.
/// </summary>
public partial class GameServer
{
	private Dictionary<string, JsonObject> _baseRows; // buildBase rows by buildId + lv, as BuildList keys them
	private JsonArray _baseAchieve;                   // gameAchievemen rows

	// One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
	private string Base(short code, Body r)
	{
		if (code != 16 && (code < 120 || code > 125)) return null;
		JsonObject p = Player(r.Int());
		if (p == null) return string.Empty;
		JsonObject bo = p["userBo"].AsObject();
		JsonArray camp = BaseCamp(p);
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		JsonObject refused = new JsonObject { ["result"] = 0, ["userBo"] = bo.DeepClone() };
		switch (code)
		{
			case 16: // guide step done, type: the step is marked done
			{
				int step = r.Int();
				foreach (JsonNode g in p["userLogGuide"].AsArray())
				{
					if ((int)g["guideId"] == step) g["isSuccess"] = 1;
				}
				bo["guide"] = Math.Max((int)bo["guide"], step + 1);
				return Json(new JsonObject { ["result"] = 1 });
			}
			case 120: // the base: its level, the buildings and the stage goals
			{
				JsonArray list = new JsonArray(), ach = new JsonArray();
				int harem = 0;
				foreach (JsonNode b in camp)
				{
					list.Add(BaseInfo(b, now));
					if ((int)b["buildId"] == 8002) harem++;
				}
				foreach (JsonNode a in _baseAchieve)
				{
					int done = 0;
					foreach (JsonNode u in p["userAch"]?.AsArray() ?? new JsonArray())
					{
						if ((int)u["achieveId"] == (int)a["id"]) done = (int)u["isSuccess"];
					}
					ach.Add(new JsonObject { ["achieveId"] = (int)a["id"], ["isSuccess"] = done });
				}
				return Json(new JsonObject { ["buildLv"] = BaseLevel(camp), ["haremCount"] = harem, ["userCamp"] = list, ["userAch"] = ach });
			}
			case 121: // buildId, x, y: built at level 1 for the row's gold, ready after its time
			{
				int buildId = r.Int(), x = r.Int(), y = r.Int(), have = 0, lv = BaseLevel(camp);
				JsonObject row;
				if (!_baseRows.TryGetValue(buildId + "1", out row)) return Json(refused);
				foreach (JsonNode b in camp)
				{
					if ((int)b["buildId"] == buildId) have++;
				}
				// As the build menu: one base, the rest only beside a building, barracks up to the
				// base level's value, one garage from base level 3, one armory.
				bool allowed = buildId == 8001 ? have == 0 : camp.Count > 0 && (buildId == 8002 ? have < (int)_baseRows["8001" + lv]["value"]
					: buildId == 8003 ? have == 0 && lv >= 3 : buildId != 8004 || have == 0);
				int cost = (int)row["updateGold"];
				if (!allowed || (int)bo["userVRmb"] < cost) return Json(refused);
				bo["userVRmb"] = (int)bo["userVRmb"] - cost;
				int id = 0;
				foreach (JsonNode b in camp) id = Math.Max(id, (int)b["id"]);
				JsonObject made = new JsonObject { ["id"] = id + 1, ["buildId"] = buildId, ["buildLv"] = 1, ["longitude"] = x, ["latitude"] = y, ["value"] = 0, ["buildEnd"] = now + (int)row["updateTime"], ["updateEnd"] = 0L };
				camp.Add(made);
				return Json(new JsonObject { ["result"] = 1, ["id"] = id + 1, ["buildInfo"] = BaseInfo(made, now), ["userBo"] = bo.DeepClone() });
			}
		}
		JsonObject own = null;
		int bid = r.Int();
		foreach (JsonNode b in camp)
		{
			if ((int)b["id"] == bid) own = b.AsObject();
		}
		if (own == null) return Json(refused);
		string key = (int)own["buildId"] + "" + (int)own["buildLv"];
		switch (code)
		{
			case 122: // id, x, y: moved
				own["longitude"] = r.Int();
				own["latitude"] = r.Int();
				return Json(new JsonObject { ["result"] = 1 });
			case 123: // id: a decoration sold for a tenth of its gold, rounded up
			{
				if ((int)_baseRows[key]["type"] != 2) return Json(refused);
				camp.Remove(own);
				bo["userVRmb"] = (int)bo["userVRmb"] + ((int)_baseRows[key]["updateGold"] + 9) / 10;
				return Json(new JsonObject { ["result"] = 1, ["userBo"] = bo.DeepClone() });
			}
			case 124: // id: the next level's row, paid in cash (updateType 1) or gold; not past the base's level
			{
				JsonObject next;
				if (!_baseRows.TryGetValue((int)own["buildId"] + "" + ((int)own["buildLv"] + 1), out next) || (long)own["buildEnd"] > now || (long)own["updateEnd"] > 0
					|| ((int)own["buildId"] != 8001 && (int)own["buildLv"] >= BaseLevel(camp))) return Json(refused);
				string purse = (int)next["updateType"] == 1 ? "userMoney" : "userVRmb";
				int cost = (int)next[(int)next["updateType"] == 1 ? "updateCash" : "updateGold"];
				if ((int)bo[purse] < cost) return Json(refused);
				bo[purse] = (int)bo[purse] - cost;
				own["updateEnd"] = now + (int)next["updateTime"];
				return Json(new JsonObject { ["result"] = 1, ["userBo"] = bo.DeepClone() });
			}
			case 125: // id, type: the build or upgrade finished now for one gold per started 30 seconds left
			{
				long left = Math.Max(0, Math.Max((long)own["buildEnd"], (long)own["updateEnd"]) - now);
				int cost = (int)((left + 29) / 30);
				if ((int)bo["userVRmb"] < cost) return Json(refused);
				bo["userVRmb"] = (int)bo["userVRmb"] - cost;
				own["buildEnd"] = 0L;
				if ((long)own["updateEnd"] > 0) own["updateEnd"] = now;
				BaseCamp(p);
				return Json(new JsonObject { ["result"] = 1, ["userBo"] = bo.DeepClone() });
			}
		}
		return null;
	}

	// The player's buildings (the base alone to start with), finished upgrades raised a level.
	private JsonArray BaseCamp(JsonObject p)
	{
		if (_baseRows == null)
		{
			JsonNode config = JsonNode.Parse(_config);
			_baseRows = new Dictionary<string, JsonObject>();
			foreach (JsonNode row in config["buildBase"].AsArray())
			{
				_baseRows[(int)row["buildId"] + "" + (int)row["lv"]] = row.AsObject();
			}
			_baseAchieve = config["gameAchievemen"].AsArray();
		}
		if (p["userCamp"] == null)
		{
			p["userCamp"] = new JsonArray(new JsonObject { ["id"] = 1, ["buildId"] = 8001, ["buildLv"] = 1, ["longitude"] = 9, ["latitude"] = 5, ["value"] = 0, ["buildEnd"] = 0L, ["updateEnd"] = 0L });
		}
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		foreach (JsonNode b in p["userCamp"].AsArray())
		{
			if ((long)b["updateEnd"] > 0 && (long)b["updateEnd"] <= now)
			{
				b["buildLv"] = (int)b["buildLv"] + 1;
				b["updateEnd"] = 0L;
			}
		}
		return p["userCamp"].AsArray();
	}

	// The base's level, 0 without a base.
	private static int BaseLevel(JsonArray camp)
	{
		foreach (JsonNode b in camp)
		{
			if ((int)b["buildId"] == 8001) return (int)b["buildLv"];
		}
		return 0;
	}

	// A building as HadBuildList reads it, with the seconds left of its build and its upgrade.
	private static JsonObject BaseInfo(JsonNode b, long now)
	{
		return new JsonObject
		{
			["id"] = (int)b["id"], ["buildId"] = (int)b["buildId"], ["buildLv"] = (int)b["buildLv"], ["longitude"] = (int)b["longitude"], ["latitude"] = (int)b["latitude"], ["value"] = (int)b["value"],
			["buildTime"] = Math.Max(0, (long)b["buildEnd"] - now), ["updateTime"] = Math.Max(0, (long)b["updateEnd"] - now)
		};
	}
}
