/// <summary>
/// 签到界面状态: days signed in ("allCount" of msg 57), the new-achievement red dot, and the
/// sign-in row whose reward detail is open.
/// </summary>
public class JLItem
{
	public static int daycunt;
	public static bool Rp;
	public static int local;
}
