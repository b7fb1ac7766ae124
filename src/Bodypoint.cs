/// <summary>
/// 受击部位: the hit zone a ColliderHert collider stands for.
/// </summary>
public enum Bodypoint
{
	head,
	body,
	foot,
	hand
}
