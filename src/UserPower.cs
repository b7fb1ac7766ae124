/// <summary>
/// 体力: seconds until the next stamina point ("addPowerTime" from the server).
/// </summary>
public class UserPower
{
	public static int addPowerTime;
}
