/// <summary>
/// 特殊效果: reward item type codes sent by the server.
/// </summary>
public class TeShuXiaoGuo
{
	public enum SpecialItemTpye
	{
		SkillTpye = 5,				//技能
		ITEM_MONEYTYPE_COIN = 6,	//钞票
		PartType = 9,				//配件
		GunType = 10,				//枪械 (as Mall itemType 10)
		ITEM_MONEYTYPE_GOLD = 12	//金砖
	}
}
