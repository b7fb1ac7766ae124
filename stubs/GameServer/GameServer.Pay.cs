// The game server's plain stand-in: its answers for recharge, exchange, stamina, player info (jobs J22, J24–J26).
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
                return Json(new JsonObject { ["userBo"] = Player(r.Int())["userBo"].DeepClone() });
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
                JsonNode bo = p["userBo"], sys = SocialConfig["systemConfig"];
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                long at = p["powerAt"] == null ? now : (long)p["powerAt"];
                int every = (int)sys["powerRecoveryTime"], max = (int)bo["userMPower"];
                long steps = (now - at) / every;
                bo["userPower"] = (int)Math.Min(max, Math.Max((int)bo["userPower"], (int)bo["userPower"] + steps * (int)sys["powerAutoAddValue"]));
                at = (int)bo["userPower"] >= max ? now : at + steps * every;
                p["powerAt"] = at;
                return Json(new JsonObject
                {
                    ["exchangeGoldTime"] = PayUnitsLeft(p),
                    ["addPowerTime"] = (int)bo["userPower"] >= max ? 0 : (int)(every - (now - at)),
                    ["isSuccess"] = 1
                });
            }
        }
        return null;
    }

    private static int PayUnitsLeft(JsonObject p) => (string)p["exchangeDate"] == SocialToday ? PayUnitsADay - SocialInt(p, "exchangeUsed") : PayUnitsADay;
}
