/*
 * Fills one arena row with rank, name and a rank badge whose sprite name is the JunXian rankId for
 * the player's level.
 */
using UnityEngine;

public class Jingjiitem : MonoBehaviour {

	public UILabel _rank;
	public UILabel _name;
	public UISprite _junxian;
	
	void Getmg(int num)
	{
		_rank.text = Arena.arenaList[num].rank.ToString();
		_name.text = Arena.arenaList[num].userName;
		_junxian.spriteName = JunXian.junxian[Arena.arenaList[num].userLv].rankId.ToString();
	}
}
