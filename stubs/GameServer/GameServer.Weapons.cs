// The game server's plain stand-in: its answers for shop, loadout, gun level-up, forge, parts, crafting.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

/// <summary>
/// Prices and rules are the configuration's: gunBaseList (buying or unlocking a gun; payType 1 is
/// paid in cash userMoney, 2 in gold userVRmb), gunLevelList, gunStarLevelList, getSkillList,
/// skillSlot, debrisComList, composite and goldCash. What a player holds besides userBo and
/// userGunList is made when first needed: "userSkillList" {skillId, count, skillSlot},
/// "userSkillSlot" {slotId, skillId, count} (a slot is open from its unlockLv), "userDebris"
/// {debrisId, count} (star modules) and "userPart" {partId, count} (gun parts).
/// The shop of msg 3 sells by tab, each row with an id that msg 23 buys: 2 a pack of a gun's three
/// parts for half its gold (id 20000 + gunId), 3 a gun not owned (id = gunId), 4 a skill of the
/// player's level (100 + skillId), 5 cash for gold (200 + goldCash id); 1 the guns of tab 3 at
/// 20% off until midnight (10000 + gunId).
/// </summary>
public partial class GameServer
{
    private JsonNode _weaponsConfig;
    private JsonNode WeaponsConfig => _weaponsConfig ??= JsonNode.Parse(_config);

    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Weapons(short code, Body r)
    {
        switch (code)
        {
            case 3: // userId, tab: the shop rows of that tab
            {
                JsonObject p = Player(r.Int());
                int tab = r.Int();
                JsonArray rows = new JsonArray();
                foreach (JsonObject o in WeaponsOffers(p))
                {
                    if (tab == 1 ? (int)o["oldPirce"] > 0 : (int)o["typeId"] == tab && (int)o["oldPirce"] == 0) rows.Add(o);
                }
                return Json(new JsonObject { ["result"] = 1, ["userBo"] = p["userBo"].DeepClone(), ["mallList"] = rows });
            }
            case 23: // item id (a gun id from the older shop, or a row id of msg 3), userId: bought; result 0 = done
            {
                int id = r.Int();
                JsonObject p = Player(r.Int());
                JsonObject bo = p["userBo"].AsObject();
                // A gun id buys that gun at its own price and currency; any other id is a row of msg 3.
                JsonNode gun = WeaponsRow("gunBaseList", "gunId", id);
                JsonObject offer = gun != null ? null : WeaponsOffers(p).FirstOrDefault(o => (int)o["id"] == id);
                int typeId = gun != null ? 3 : offer == null ? 0 : (int)offer["typeId"], item = gun != null ? id : offer == null ? 0 : (int)offer["iteamid"];
                int count = gun != null ? 1 : offer == null ? 0 : (int)offer["count"];
                string purse = gun != null && (int)gun["payType"] == 1 ? "userMoney" : "userVRmb";
                int cost = gun != null ? (int)gun[purse == "userMoney" ? "payMoney" : "payGold"] : offer == null ? 0 : (int)offer["gold"];
                int result = typeId == 0 || (typeId == 3 && WeaponsGun(p, item) != null) ? 2 : (int)bo[purse] < cost ? 1 : 0;
                JsonArray added = new JsonArray();
                if (result == 0)
                {
                    bo[purse] = (int)bo[purse] - cost;
                    if (typeId == 3) added.Add(WeaponsAddGun(p, item).DeepClone());
                    if (typeId == 4) WeaponsAdd(p, "userSkillList", "skillId", item, count);
                    if (typeId == 5) bo["userMoney"] = (int)bo["userMoney"] + count;
                    foreach (int part in typeId == 2 ? WeaponsParts(item) : new List<int>())
                    {
                        WeaponsAdd(p, "userPart", "partId", part, count);
                        added.Add(new JsonObject { ["partId"] = part, ["count"] = count });
                    }
                }
                // What was added rides in userBo: a gun in userGun, parts in addGunPart (skills are counted by the client).
                JsonObject reply = bo.DeepClone().AsObject();
                if (added.Count > 0) reply[typeId == 3 ? "userGun" : "addGunPart"] = added;
                return Json(new JsonObject { ["result"] = result, ["userBo"] = reply });
            }
            case 30: // userId, gunId, hand (1 main, 2 off): equipped there, the hand's old gun put away
            {
                JsonObject p = Player(r.Int());
                JsonNode gun = WeaponsGun(p, r.Int());
                int hand = r.Int();
                if (gun == null || hand < 1 || hand > 2) return Json(new JsonObject { ["result"] = 0 });
                foreach (JsonNode g in p["userGunList"].AsArray())
                {
                    if ((int)g["location"] == hand) g["location"] = 0;
                }
                gun["location"] = hand;
                return Json(new JsonObject { ["result"] = 1 });
            }
            case 31: // userId, gunId, currency (1 gold, 2 cash): one level up for the next level row's price
            {
                JsonObject p = Player(r.Int());
                JsonNode gun = WeaponsGun(p, r.Int());
                int type = r.Int();
                JsonObject bo = p["userBo"].AsObject(), refused = new JsonObject { ["result"] = 0, ["userBo"] = bo.DeepClone() };
                if (gun == null) return Json(refused);
                int level = (int)gun["gunLevel"];
                JsonNode now = WeaponsLevel((int)gun["gunId"], level), next = WeaponsLevel((int)gun["gunId"], level + 1);
                // The row's payType names its currency: 2 gold (the gold button), 1 cash.
                if (next == null || (int)next["payType"] != (type == 1 ? 2 : 1)) return Json(refused);
                string purse = type == 1 ? "userVRmb" : "userMoney";
                int cost = (int)next[type == 1 ? "payGold" : "payMoney"];
                if ((int)bo[purse] < cost) return Json(refused);
                bo[purse] = (int)bo[purse] - cost;
                gun["gunLevel"] = level + 1;
                gun["fire"] = (int)gun["fire"] + (int)next["propertyValue"] - (now == null ? 0 : (int)now["propertyValue"]);
                return Json(new JsonObject { ["result"] = 1, ["userBo"] = bo.DeepClone() });
            }
            case 32: // gunId, userId: sold (given up)
            {
                int gunId = r.Int();
                JsonObject p = Player(r.Int());
                JsonNode gun = WeaponsGun(p, gunId);
                if (gun != null) p["userGunList"].AsArray().Remove(gun);
                return Json(new JsonObject { ["result"] = gun != null ? 1 : 0 });
            }
            case 60: // userId: the skill slots, open from their level
            {
                JsonObject p = Player(r.Int());
                JsonArray slots = new JsonArray();
                foreach (JsonNode s in WeaponsSlots(p))
                {
                    slots.Add(new JsonObject { ["slotId"] = (int)s["slotId"], ["skillId"] = (int)s["skillId"], ["count"] = (int)s["count"], ["isUnlock"] = WeaponsSlotOpen(p, (int)s["slotId"]) ? 1 : 0 });
                }
                return Json(new JsonObject { ["give"] = 0, ["userSkillSlot"] = slots });
            }
            case 61: // userId: the skills held
                return Json(new JsonObject { ["userSkillList"] = WeaponsList(Player(r.Int()), "userSkillList").DeepClone() });
            case 62: // userId, skillId, count: bought for price x count gold, from the skill's level
            {
                JsonObject p = Player(r.Int());
                int skillId = r.Int(), count = r.Int();
                JsonObject bo = p["userBo"].AsObject();
                JsonNode skill = WeaponsRow("getSkillList", "id", skillId);
                int cost = skill == null ? 0 : (int)skill["price"] * count;
                if (skill == null || count < 1 || (int)skill["unlockLv"] > (int)bo["userLv"] || (int)bo["userVRmb"] < cost)
                    return Json(new JsonObject { ["isSuccess"] = 0, ["userBo"] = bo.DeepClone() });
                bo["userVRmb"] = (int)bo["userVRmb"] - cost;
                WeaponsAdd(p, "userSkillList", "skillId", skillId, count);
                foreach (JsonNode s in WeaponsSlots(p))
                {
                    if ((int)s["skillId"] == skillId) s["count"] = (int)s["count"] + count;
                }
                return Json(new JsonObject { ["isSuccess"] = 1, ["userBo"] = bo.DeepClone() });
            }
            case 64: // userId, skillId, slot: the skill put in an open slot with the count held
            {
                JsonObject p = Player(r.Int());
                int skillId = r.Int(), slotId = r.Int();
                JsonNode skill = WeaponsRow("getSkillList", "id", skillId);
                JsonNode slot = WeaponsSlots(p).FirstOrDefault(s => (int)s["slotId"] == slotId);
                if (skill == null || slot == null || !WeaponsSlotOpen(p, slotId) || (int)skill["unlockLv"] > (int)p["userBo"]["userLv"])
                    return Json(new JsonObject { ["isSuccess"] = 0 });
                foreach (JsonNode s in WeaponsSlots(p))
                {
                    if ((int)s["skillId"] == skillId) { s["skillId"] = 0; s["count"] = 0; }
                }
                foreach (JsonNode h in WeaponsList(p, "userSkillList"))
                {
                    if ((int)h["skillSlot"] == slotId) h["skillSlot"] = 0;
                }
                WeaponsAdd(p, "userSkillList", "skillId", skillId, 0)["skillSlot"] = slotId;
                slot["skillId"] = skillId;
                slot["count"] = WeaponsCount(p, "userSkillList", "skillId", skillId);
                return Json(new JsonObject { ["isSuccess"] = 1 });
            }
            case 65: // userId, gunId: crafted from one of each of its three parts, from its claim level
            {
                JsonObject p = Player(r.Int());
                int gunId = r.Int();
                JsonNode gun = WeaponsRow("gunBaseList", "gunId", gunId);
                List<int> parts = WeaponsParts(gunId);
                if (gun == null || parts.Count == 0 || WeaponsGun(p, gunId) != null || (int)gun["gunClaimLv"] > (int)p["userBo"]["userLv"]
                    || parts.Any(part => WeaponsCount(p, "userPart", "partId", part) < 1)) return Json(new JsonObject { ["result"] = 0 });
                foreach (int part in parts) WeaponsAdd(p, "userPart", "partId", part, -1);
                WeaponsAddGun(p, gunId);
                return Json(new JsonObject { ["result"] = 1 });
            }
            case 67: // userId: every gun part with the count held
            {
                JsonObject p = Player(r.Int());
                JsonArray list = new JsonArray();
                foreach (JsonNode part in WeaponsConfig["gunPart"].AsArray())
                {
                    list.Add(new JsonObject { ["partId"] = (int)part["id"], ["count"] = WeaponsCount(p, "userPart", "partId", (int)part["id"]) });
                }
                return Json(new JsonObject { ["userPart"] = list });
            }
            case 73: // userId, module, target module, count: count x the recipe's number of modules make count of the next
            {
                JsonObject p = Player(r.Int());
                int src = r.Int(), tag = r.Int(), count = r.Int();
                JsonNode row = WeaponsRow("debrisComList", "srcDebId", src);
                if (row == null || (int)row["tagDebId"] != tag || count < 1 || WeaponsCount(p, "userDebris", "debrisId", src) < count * (int)row["count"])
                    return Json(new JsonObject { ["isSuccess"] = 0 });
                WeaponsAdd(p, "userDebris", "debrisId", src, -count * (int)row["count"]);
                WeaponsAdd(p, "userDebris", "debrisId", tag, count);
                return Json(new JsonObject { ["isSuccess"] = 1 });
            }
            case 74: // userId: the star modules held
            {
                JsonArray held = new JsonArray();
                foreach (JsonNode d in WeaponsList(Player(r.Int()), "userDebris"))
                {
                    if ((int)d["count"] > 0) held.Add(d.DeepClone());
                }
                return Json(new JsonObject { ["userDebris"] = held });
            }
            case 75: // userId, gunId: one star up for the next star row's modules and price
            {
                JsonObject p = Player(r.Int());
                JsonNode gun = WeaponsGun(p, r.Int());
                if (gun == null) return string.Empty;
                JsonObject bo = p["userBo"].AsObject();
                JsonNode row = WeaponsConfig["gunStarLevelList"].AsArray().FirstOrDefault(s => (int)s["gunId"] == (int)gun["gunId"] && (int)s["gunStarLevel"] == (int)gun["starLevel"] + 1);
                string purse = row != null && (int)row["payType"] == 1 ? "userMoney" : "userVRmb";
                bool ok = row != null && WeaponsCount(p, "userDebris", "debrisId", (int)row["debrisId"]) >= (int)row["count"]
                    && (int)bo[purse] >= (int)row[purse == "userMoney" ? "payMoney" : "payGold"];
                if (ok)
                {
                    WeaponsAdd(p, "userDebris", "debrisId", (int)row["debrisId"], -(int)row["count"]);
                    bo[purse] = (int)bo[purse] - (int)row[purse == "userMoney" ? "payMoney" : "payGold"];
                    gun["starLevel"] = (int)gun["starLevel"] + 1;
                    gun["fire"] = (int)gun["fire"] + (int)row["propertyValue"];
                }
                return Json(new JsonObject { ["isSuccess"] = ok ? 1 : 0, ["updateGun"] = gun.DeepClone(), ["userBo"] = bo.DeepClone() });
            }
            case 81: // userId, gunId: a gun not owned unlocked for its gold
            {
                JsonObject p = Player(r.Int());
                int gunId = r.Int();
                JsonObject bo = p["userBo"].AsObject();
                JsonNode gun = WeaponsRow("gunBaseList", "gunId", gunId);
                bool ok = gun != null && WeaponsGun(p, gunId) == null && (int)bo["userVRmb"] >= (int)gun["payGold"];
                if (ok)
                {
                    bo["userVRmb"] = (int)bo["userVRmb"] - (int)gun["payGold"];
                    WeaponsAddGun(p, gunId);
                }
                return Json(new JsonObject { ["isSuccess"] = ok ? 1 : 0, ["userBo"] = bo.DeepClone() });
            }
        }
        return null;
    }

    // Every row the shop offers this player, as StoreList reads it.
    private List<JsonObject> WeaponsOffers(JsonObject p)
    {
        JsonObject bo = p["userBo"].AsObject();
        List<JsonObject> offers = new List<JsonObject>();
        int midnight = (int)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds;
        JsonObject Row(int id, int typeId, int item, int count, int gold, int oldPrice, int time, int self, string title, string desc) => new JsonObject
        {
            ["id"] = id, ["iteamid"] = item, ["typeId"] = typeId, ["count"] = count, ["gold"] = gold, ["oldPirce"] = oldPrice,
            ["time"] = time, ["selfCount"] = self, ["title"] = title, ["desc"] = desc
        };
        foreach (JsonNode g in WeaponsConfig["gunBaseList"].AsArray())
        {
            int gunId = (int)g["gunId"], gold = (int)g["payGold"];
            if (gold <= 0) continue;
            List<int> parts = WeaponsParts(gunId);
            if (parts.Count > 0)
            {
                string names = string.Join("、", parts.Select(id => (string)WeaponsRow("gunPart", "id", id)["name"]));
                offers.Add(Row(20000 + gunId, 2, gunId, 1, (gold + 1) / 2, 0, 0, 0, (string)g["gunName"] + "部件礼包", names + "各1个"));
            }
            if (WeaponsGun(p, gunId) != null || (int)g["payType"] == 1) continue;
            offers.Add(Row(gunId, 3, gunId, 1, gold, 0, 0, 0, (string)g["gunName"], (string)g["gunContent"]));
            offers.Add(Row(10000 + gunId, 3, gunId, 1, gold * 8 / 10, gold, midnight, 0, (string)g["gunName"], (string)g["gunContent"]));
        }
        foreach (JsonNode s in WeaponsConfig["getSkillList"].AsArray())
        {
            if ((int)s["price"] <= 0 || (int)s["unlockLv"] > (int)bo["userLv"]) continue;
            int id = (int)s["id"];
            offers.Add(Row(100 + id, 4, id, 1, (int)s["price"], 0, 0, WeaponsCount(p, "userSkillList", "skillId", id), (string)s["name"], (string)s["des"]));
        }
        foreach (JsonNode c in WeaponsConfig["goldCash"].AsArray())
        {
            offers.Add(Row(200 + (int)c["id"], 5, (int)c["id"], (int)c["cash"], (int)c["gold"], 0, 0, 0, (string)c["title"], (string)c["title"]));
        }
        return offers;
    }

    // The configuration row of table whose key is id, or null.
    private JsonNode WeaponsRow(string table, string key, int id)
    {
        return WeaponsConfig[table].AsArray().FirstOrDefault(row => (int)row[key] == id);
    }

    // The gunLevelList row of a gun's fire (propertyType 1) at a level, or null.
    private JsonNode WeaponsLevel(int gunId, int level)
    {
        return WeaponsConfig["gunLevelList"].AsArray().FirstOrDefault(l => (int)l["gunId"] == gunId && (int)l["propertyType"] == 1 && (int)l["level"] == level);
    }

    // The three parts of a gun's composite recipe (none when it has no recipe).
    private List<int> WeaponsParts(int gunId)
    {
        JsonNode c = WeaponsRow("composite", "gunId", gunId);
        return c == null ? new List<int>() : new List<int> { (int)c["partId"], (int)c["partId2"], (int)c["partId3"] };
    }

    // The player's gun, or null.
    private static JsonNode WeaponsGun(JsonObject p, int gunId)
    {
        return p["userGunList"].AsArray().FirstOrDefault(g => (int)g["gunId"] == gunId);
    }

    // A new gun as its gunBaseList row makes it, put away (location 0).
    private JsonNode WeaponsAddGun(JsonObject p, int gunId)
    {
        JsonNode g = WeaponsRow("gunBaseList", "gunId", gunId);
        JsonObject gun = new JsonObject
        {
            ["gunId"] = gunId, ["location"] = 0, ["gunType"] = (int)g["gunType"], ["gunLevel"] = (int)g["gunLevel"], ["fire"] = (int)g["fire"],
            ["clips"] = (int)g["clips"], ["count"] = 1, ["starLevel"] = (int)g["starLevel"]
        };
        p["userGunList"].AsArray().Add(gun);
        return gun;
    }

    // The player's list under key, made empty when missing.
    private static JsonArray WeaponsList(JsonObject p, string key)
    {
        return (p[key] ??= new JsonArray()).AsArray();
    }

    private static int WeaponsCount(JsonObject p, string key, string idKey, int id)
    {
        JsonNode e = WeaponsList(p, key).FirstOrDefault(x => (int)x[idKey] == id);
        return e == null ? 0 : (int)e["count"];
    }

    // Adds n (may be negative) to the count of the entry id of the player's list key, made when missing.
    private static JsonNode WeaponsAdd(JsonObject p, string key, string idKey, int id, int n)
    {
        JsonArray list = WeaponsList(p, key);
        JsonNode e = list.FirstOrDefault(x => (int)x[idKey] == id);
        if (e == null)
        {
            e = new JsonObject { [idKey] = id, ["count"] = 0 };
            if (key == "userSkillList") e["skillSlot"] = 0;
            list.Add(e);
        }
        e["count"] = (int)e["count"] + n;
        return e;
    }

    // The player's skill slots, one a skillSlot row, empty to start with.
    private JsonArray WeaponsSlots(JsonObject p)
    {
        if (p["userSkillSlot"] == null)
        {
            JsonArray slots = new JsonArray();
            foreach (JsonNode s in WeaponsConfig["skillSlot"].AsArray())
            {
                slots.Add(new JsonObject { ["slotId"] = (int)s["location"], ["skillId"] = 0, ["count"] = 0 });
            }
            p["userSkillSlot"] = slots;
        }
        return p["userSkillSlot"].AsArray();
    }

    private bool WeaponsSlotOpen(JsonObject p, int slotId)
    {
        JsonNode row = WeaponsRow("skillSlot", "location", slotId);
        return row != null && (int)row["unlockLv"] <= (int)p["userBo"]["userLv"];
    }
}
