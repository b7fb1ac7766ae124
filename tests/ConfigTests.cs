/*
 * Feeds a sample game configuration (msg 6) to SocketReceive.DealMSG6 and checks that its guns,
 * parts, stages and buildings land in their lookup tables, keyed as each table expects.
 */
using Xunit;

/// <summary>DealMSG6: the game configuration (msg 6) fills the config tables.</summary>
public class ConfigTests
{
	// Ids apart from the server's configuration, which another test may have loaded in this run.
	const string Config = @"{""systemConfig"":{""aliPayURL"":""http://127.0.0.1:20002/alipay?"",""gameCostPower"":5,""powerRecoveryTime"":300,""powerAutoAddValue"":1,""powerCostGold"":20,""powerAddValue"":50},
""gunBaseList"":[{""gunId"":9001,""modeId"":9001,""picId"":9001,""gunName"":""测试枪"",""gunContent"":""-"",""fire"":7,""clips"":25,""count"":1,""payType"":1,""payGold"":30,""payMoney"":0,""gunLevel"":1,""gunType"":2,""gunClaimLv"":3,""starLevel"":1}],
""itemDebrisList"":[{""debrisId"":901,""picId"":1,""debLevel"":2,""name"":""测试模块"",""desc"":""-""}],
""gameInfoList"":[{""gameId"":10809001,""name"":""测试关"",""summary"":""-"",""backtime"":60,""queue"":901,""tag"":""JianMie"",""rewardId"":1,""chapterId"":9,""recomWeapon"":""9001,1,1,7""}],
""buildBase"":[{""buildId"":9901,""lv"":2,""name"":""测试楼"",""desc"":""-"",""type"":1,""price"":0,""updateType"":1,""updateCash"":100,""updateGold"":0,""updateTime"":60,""unlockCostType"":1,""unlockCostCash"":0,""unlockCostGold"":0,""value"":3}]}";

	[Fact]
	public void DealMSG6_FillsGunsPartsStagesAndBuildings()
	{
		// DealMSG6 stores the raw configuration in UpdateVersionPanel.strs, so the earlier value
		// is saved here and put back after the check.
		string kept = UpdateVersionPanel.strs;
		SocketReceive.DealMSG6(Config);
		Assert.True(SocketReceive.result);
		Assert.Equal(Config, UpdateVersionPanel.strs);
		UpdateVersionPanel.strs = kept;

		Assert.Equal(7, ConfigOfGunBase.GunBase[9001].fire);
		Assert.Equal(2, ConfigOfGunBase.GunBase[9001].gunType);
		Assert.Equal("测试模块", GunpartList.PList[901].name);
		// The stage table is keyed by the stage's queue (901) as a long, not by its gameId.
		Assert.Equal(10809001, GameInfo.DicGameInfo[901L].gameId);
		// The building key is the buildId followed by the lv: 9901 and 2 give "99012".
		Assert.Equal(100, BuildList.BList["99012"].updateCash);
	}
}
