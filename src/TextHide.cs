/// <summary>
/// 敏感词过滤: refuses player names that contain a banned word. The game holds no word list, so a
/// small one is kept here; Latin words match in any case.
/// </summary>
public static class TextHide
{
	public static string[] words = { "管理员", "系统", "客服", "官方", "傻逼", "操你", "fuck", "shit" };

	public static bool ContainText(string text)
	{
		if (string.IsNullOrEmpty(text)) return false;
		string lower = text.ToLowerInvariant();
		foreach (string w in words)
		{
			if (lower.Contains(w)) return true;
		}
		return false;
	}
}
