/*
 * Holds recharge-reward entries parsed from JSON in a static table keyed by id. As a component, it
 * builds one row per entry when enabled and removes those rows when disabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Boomlagoon.JSON;
public class LJCZList : MonoBehaviour {

	[HideInInspector]
	public int	id;
	[HideInInspector]
	public int	deposit;
	[HideInInspector]
	public string	desc;
	[HideInInspector]
	public int	isSuccess;
	
	public static Dictionary<int ,LJCZList> List_ = new Dictionary<int, LJCZList>();
	public static LJCZList ConventM(JSONObject obj)
	{
		LJCZList _list = new LJCZList();
		_list.id = Convert.ToInt32(obj.GetNumber("id"));
		_list.deposit = Convert.ToInt32(obj.GetNumber("deposit"));
		_list.desc = obj.GetString("desc");
		_list.isSuccess = Convert.ToInt32(obj.GetNumber("isSuccess"));
		
		// Dictionary.Add throws on a repeated id, so the table must not already hold this id.
		List_.Add(_list.id,_list);
		
		return _list;
	}
	public GameObject item;
	public UIGrid grid;
	private GameObject Clone;
	void OnEnable()
	{
		foreach(int k in List_.Keys)
		{
			Clone = Instantiate(item) as GameObject;
			Clone.transform.parent = grid.transform;
			Clone.transform.localPosition = new Vector3(0,0,0);
			Clone.transform.localScale = new Vector3(1f,1f,1f);
			Clone.SendMessage("GetMes",k);
		}
		
		grid.Reposition();
	}
	
	void OnDisable()
	{
		foreach(Transform child in grid.transform) {
			Destroy(child.gameObject);
		}	
	}
	public GameObject jiantou;
	public GameObject jiantou2;
	void FixedUpdate()
	{
		// The down arrow hides once the list is scrolled past the last row; with 5 entries, that
		// is when y exceeds 4*65-220 = 40. The up arrow shows once y passes 100.
		if(transform.localPosition.y > (List_.Count - 1) * 65 - 220)
		{
			jiantou.SetActive(false);
		}
		else
		{
			jiantou.SetActive(true);
		}
		
		if(transform.localPosition.y > 100)
		{
			jiantou2.SetActive(true);
		}
		else
		{
			jiantou2.SetActive(false);
		}
	}
}
