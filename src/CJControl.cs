/// <summary>
/// 成就奖励: the reward of the last redeem/achievement reply (msg 56): item type, item id, count.
/// </summary>
public class CJControl
{
	public static int type;
	public static int itemId;
	public static int cunt;
}
