/// <summary>
/// 计时任务: count of enemies that reached the player in a timed mission.
/// </summary>
public class MessionJiShi
{
	public static int overDesNum;
}
