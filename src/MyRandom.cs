/// <summary>
/// 随机数: an int in [min, maxExclusive), usable as an array index.
/// </summary>
public static class MyRandom
{
	public static int GetRandom(int min, int maxExclusive)
	{
		return UnityEngine.Random.Range(min, maxExclusive);
	}
}
