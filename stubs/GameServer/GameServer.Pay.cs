// The game server's plain stand-in: its answers for recharge, exchange, stamina, player info.
using System;
using System.Linq;
using System.Text.Json.Nodes;

public partial class GameServer
{
    // The exchange panel (CashShow) trades in units of 10 gold for 100 cash, at most 10 units a day.
    private const int PayUnitGold = 10, PayUnitCash = 100, PayUnitsADay = 10;

    /// <summary>
    /// The billing service's notice that a recharge of this goldPrice id was paid: the gold is
    /// added, counted as topped up (the events' deposit) and the VIP level follows it.
    /// </summary>
    public void PayBilled(int userId, string goldId)
    {
        lock (_sync)
        {
            JsonObject p = Player(userId);
            int gold = (int)SocialConfig["goldPrice"].AsArray().First(g => (string)g["id"] == goldId)["gold"];
            int deposit = SocialInt(p, "deposit") + gold;
            p["deposit"] = deposit;
            p["userBo"]["userVRmb"] = (int)p["userBo"]["userVRmb"] + gold;
            p["userBo"]["vipLv"] = SocialEvents["vip"].AsArray().Count(v => (int)v["unlockGold"] <= deposit);
        }
    }

    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Pay(short code, Body r)
    {
        switch (code)
        {
            case 8: // userId: that player's userBo
            {
                JsonObject p = Player(r.Int());
                PayPower(p);
                return Json(new JsonObject { ["userBo"] = p["userBo"].DeepClone() });
            }
            case 47: // userId, units: gold to cash, refused past today's units or without the gold
            {
                JsonObject p = Player(r.Int());
                int units = r.Int();
                JsonNode bo = p["userBo"];
                bool ok = units > 0 && units <= PayUnitsLeft(p) && (int)bo["userVRmb"] >= units * PayUnitGold;
                if (ok)
                {
                    bo["userVRmb"] = (int)bo["userVRmb"] - units * PayUnitGold;
                    bo["userMoney"] = (int)bo["userMoney"] + units * PayUnitCash;
                    p["exchangeUsed"] = PayUnitsADay - PayUnitsLeft(p) + units;
                    p["exchangeDate"] = SocialToday;
                }
                return Json(new JsonObject { ["result"] = ok ? 1 : 0, ["userBo"] = bo.DeepClone() });
            }
            case 66: // userId: the recharge and stamina panels' state: exchange units left today, seconds to the next stamina point
            {
                JsonObject p = Player(r.Int());
                return Json(new JsonObject
                {
                    ["exchangeGoldTime"] = PayUnitsLeft(p),
                    ["addPowerTime"] = PayPower(p),
                    ["isSuccess"] = 1
                });
            }
        }
        return null;
    }

    // The player's stamina brought up to now by its regeneration; gives the seconds to the next point
    // (0 when full) and sets userBo's surplusTime, the seconds until it is full (RoleInfoPanel's countdown).
    private int PayPower(JsonObject p)
    {
        JsonNode bo = p["userBo"], sys = SocialConfig["systemConfig"];
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        long at = p["powerAt"] == null ? now : (long)p["powerAt"];
        int every = (int)sys["powerRecoveryTime"], add = (int)sys["powerAutoAddValue"], max = (int)bo["userMPower"];
        long steps = (now - at) / every;
        int power = (int)Math.Min(max, Math.Max((int)bo["userPower"], (int)bo["userPower"] + steps * add));
        bo["userPower"] = power;
        at = power >= max ? now : at + steps * every;
        p["powerAt"] = at;
        int next = power >= max ? 0 : (int)(every - (now - at));
        bo["surplusTime"] = power >= max ? 0 : next + ((max - power + add - 1) / add - 1) * every;
        return next;
    }

    private static int PayUnitsLeft(JsonObject p) => (string)p["exchangeDate"] == SocialToday ? PayUnitsADay - SocialInt(p, "exchangeUsed") : PayUnitsADay;
}
