/// <summary>
/// 活跃度界面: the player's activity points today ("dayCount" of msg 59).
/// </summary>
public class HYDmes
{
	public static int R_hyd;
}
