/// <summary>
/// 留言内容: the message-board entry open in Liuyaninfo (key of GetMessage.DicMess), its type
/// (0 = from a player) and the sender's level.
/// </summary>
public class MessageContens
{
	public static int MessID;
	public static int type;
	public static int usrlv;
}
