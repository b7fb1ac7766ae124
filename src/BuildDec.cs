/*
 * Fills a building detail panel each time it is enabled, from the static key, id and _type that
 * callers must set first. Shop entries use the BuildList name and texture. Owned buildings look up
 * their level in HadBuildList. Unless hadDown is set, it counts nowTime down once a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BuildDec : MonoBehaviour {
	/// <summary>
	/// 倒计时
	/// </summary>
	public static int nowTime;
	//游戏内建筑的位置标识
	public static int id;
	/// <summary>
	/// 是否倒计时  true为不倒计时
	/// </summary>
	public bool hadDown =false;
	/// <summary>
	/// 物体图片信息
	/// </summary>
	public UITexture pic;
	public UILabel _name;
	public UILabel _time;
	public UILabel dec;
	//获取建筑的Key
	public  static string key=string.Empty;
	//商店还是建筑
	public static string _type=string.Empty;
	void OnEnable () {
		dec.text= BuildList.BList[key].desc;
		if(_type == "商店")
		{
			_name.text= BuildList.BList[key].name;
			pic.mainTexture =Resources.Load("building/" + key) as Texture2D;
		}
		else
		{
			int _id =0;
			int _lv =0;
			for(int i=0;i< HadBuildList.HList.Count;i++)
			{
				if(HadBuildList.HList[i].id ==id)
				{
					_name.text= BuildList.BList[key].name+" LV:"+HadBuildList.HList[i].buildLv;
					_id = HadBuildList.HList[i].buildId;
					_lv = HadBuildList.HList[i].buildLv;
					break;
				}
			}
			// The texture name joins buildId and buildLv as text, so id 3 at level 2 loads
			// building/32. Both stay 0 when no HList entry has the current id.
			pic.mainTexture =Resources.Load("building/" + _id+_lv) as Texture2D;
		}
		if(!hadDown)
		{
			StartCoroutine("TimeShow");
		}
		
	}
	/// <summary>
	/// 显示倒计时并到时关闭物体
	/// </summary>
	/// <returns></returns>
	IEnumerator TimeShow ()
	{
		while(nowTime>0)
		{
			_time.text = ConventTime.ConTime(nowTime);
			yield return new WaitForSeconds(1);
			nowTime -= 1;
			// Hides the panel at 1, not 0. Deactivating the object also stops this coroutine, so
			// nowTime is left at 1 or below.
			if(nowTime <=1)
			{
				gameObject.SetActive(false);
			}
		}
	}

}
