/*
 * Controls one territory tile on the world map. WordMap sends MapMes with the territory id at
 * creation, which fills the labels and hides the tile. It later calls RePoint, ItemAnim and
 * GetTime to set the tile's height, collider, particles and label text. The obj list holds nearby
 * tiles that WordMap collects, and a status of 5 raises them. Clicking forwards the ID and status
 * to maps.ShowItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mapItem : MonoBehaviour
{
	public WordMap maps;
	public int ID;
	public int status = 1;
	public ParticleSystem part;
	public List<GameObject> obj = new List<GameObject>();
	public UILabel _level;
	public UILabel _time;
	public UILabel _name;
	/// <summary>
	/// Limits AroundItem to one run per tile.
	/// </summary>
	bool canAnim = true;
	int timecunt = 0;

	//初始化
	void MapMes(int key)
	{
		ID = key;
		_name.text = TerritoryInfo.TerritoryDic[key].name;
		_level.text = TerritoryInfo.TerritoryDic[key].level.ToString();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 添加区域
	/// </summary>
	public void AroundItem()
	{
		// Only a neighbour with status 1 rises to y -240 over 4 s and gets its collider. Other
		// statuses only spend the single allowed run.
		if (canAnim)
		{
			switch (status)
			{
				case 1://可进攻
					iTween.MoveTo(gameObject, new Vector3(transform.position.x, -240, transform.position.z), 4f);
					transform.collider.enabled = true;
					part.Play();
					break;
				default:
					break;
			}
			canAnim = false;
		}
	}

	/// <summary>
	/// 根据不同情况进行 显示不同的方块
	/// </summary>
	/// <param name="sta"></param>
	public void ItemAnim(int sta)
	{

		status = sta;
		// Status 1 changes nothing here. Statuses 2 to 4 tween to y -240 and 5 to -235, each over
		// 4 s, and all of them enable the collider. Statuses 2, 4 and 5 also play the particles.
		switch (sta)
		{
			case 1://可攻打
				break;
			case 2://进攻中
				iTween.MoveTo(gameObject, new Vector3(transform.position.x, -240, transform.position.z), 4f);
				transform.collider.enabled = true;
				part.Play();
				break;
			case 3://修整中
				iTween.MoveTo(gameObject, new Vector3(transform.position.x, -240, transform.position.z), 4f);
				transform.collider.enabled = true;
				break;
			case 4://可反攻
				iTween.MoveTo(gameObject, new Vector3(transform.position.x, -240, transform.position.z), 4f);
				transform.collider.enabled = true;
				part.Play();
				break;
			case 5://占领
				iTween.MoveTo(gameObject, new Vector3(transform.position.x, -235, transform.position.z), 4f);
				transform.collider.enabled = true;
				part.Play();
				break;
		}
		// An occupied tile shows its collected neighbours and sends each of them AroundItem.
		if (sta == 5)
		{
			for (int i = 0; i < obj.Count; i++)
			{
				obj[i].gameObject.SetActive(true);
				obj[i].SendMessage("AroundItem");
			}
		}
	}
	public void RePoint()
	{
		// Snaps to the tile's base height at once, before the ItemAnim tweens run.
		transform.position = new Vector3(transform.position.x, -240, transform.position.z);
	}

	public void GetTime(int tim)
	{
		timecunt = tim;
		switch (status)
		{
			case 1://可攻打
				_time.text = "可进攻";
				_name.color = new Color(1, 1, 1, 0.7f);
				_level.color = new Color(1,1,1,0.7f);
				_time.color = new Color(1, 1, 1, 0.7f);
				break;
			case 2://进攻中
				// Stopping first keeps a repeated call from running two countdowns on the same
				// label.
				StopCoroutine("ShowTime");
				StartCoroutine("ShowTime");
				_name.color = new Color(1, 1, 1, 0.7f);
				_level.color = new Color(1, 1, 1, 0.7f);
				_time.color = new Color(1, 1, 1, 0.7f);
				break;
			case 3://修整中
				StopCoroutine("ShowTime");
				StartCoroutine("ShowTime");
				_name.color = new Color(1, 1, 1, 0.7f);
				_level.color = new Color(1, 1, 1, 0.7f);
				_time.color = new Color(1, 1, 1, 0.7f);
				break;
			case 4://可反攻
				_time.text = "可进攻";
				_name.color = new Color(1, 1, 1, 0.7f);
				_level.color = new Color(1, 1, 1, 0.7f);
				_time.color = new Color(1, 1, 1, 0.7f);
				break;
			case 5://占领
				_time.text = "加强防守";
				_name.color = new Color(0.5f,0.8f,1,1);
				_level.color = new Color(1, 1, 1, 1);
				_time.color = new Color(0.5f, 0.8f, 1, 1);
				break;
		}
	}
	IEnumerator ShowTime()
	{
		// Shows the value before decrementing, so the last text shown is 1. At 0 or below, it
		// shows nothing.
		while (timecunt >0)
		{
			_time.text = ConventTime.ConTime(timecunt);
			yield return new WaitForSeconds(1f);
			timecunt--;
		}
	}

	void OnClick()
	{
		maps.ShowItem(ID, status);
	}

}
