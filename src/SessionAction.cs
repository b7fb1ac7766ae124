/*
 * Holds client-wide session state in static fields that any code reads and writes directly: the
 * screen resolution, network and login flags, current ids, sounds and settings. It also keeps a
 * named set of screen rectangles used to reject clicks that land on UI panels. The common-data
 * version is persisted through PlayerPrefs, so it survives restarts.
 */
using System.Collections.Generic;
using UnityEngine;

// 项目描述 : 僵尸防御者客户端 -- 公共数据
// 文件功能 : 保存公共静态变量

public class  SessionAction  
{
	//分辨率
	public static Vector2 nowResolution	;

	//游戏装饰
	public static Dictionary<string , UnityEngine.Rect > _RectList = new  Dictionary<string , UnityEngine.Rect >();

	 //检查当前点击是否在规则面板内
	public static bool RaycastisTrue(Vector3 worldPoint)
	{
		// The world point is projected to screen pixels and its z is dropped. The method returns
		// false as soon as the point lies inside any registered rectangle, and true when it is
		// outside all of them or none are registered.
		Vector2 one = Camera.mainCamera.WorldToScreenPoint(worldPoint);
		if(null != _RectList)
		foreach(string str in _RectList.Keys)
		{
            // All four edges are inclusive, so a point exactly on xMax or yMin counts as inside.
            if (one.x <= _RectList[str].xMax && one.x >= _RectList[str].xMin && one.y <= _RectList[str].yMax && one.y >= _RectList[str].yMin)
			{
				return false;
			}
			
		}
        return true;
	}
	/// <summary>
	/// Same test as RaycastisTrue, but for a point already in screen pixels; its z component is
	/// ignored.
	/// </summary>
	public static bool RaycastisTrueScreen(Vector3 screenV2)
	{
		if(null != _RectList)
			foreach(string str in _RectList.Keys)
			{
				if(screenV2.x <= _RectList[str].xMax && screenV2.x >= _RectList[str].xMin && screenV2.y <= _RectList[str].yMax && screenV2.y >= _RectList[str].yMin)
				{
					return false ;
				}				
			}
        return true;
	}
	public static void SetRectList( string strKey, Rect r)
	{
		//设置当前范围
		if(_RectList.ContainsKey(strKey))
		{
			// An existing key keeps its old rectangle and the new one is silently ignored, so
			// changing a rectangle needs RemoveRectList first.
			return ;
		}
		_RectList.Add(strKey , r) ;		
		
	}
	public static void RemoveRectList(string strKey)
	{
		//清除范围
		if(_RectList.ContainsKey(strKey))
		{
			_RectList.Remove(strKey);
		}
	}
	public static void ClearRectList()
	{
		// A new dictionary replaces the old one, so code still holding the previous reference does
		// not see it emptied.
		_RectList = new Dictionary<string, UnityEngine.Rect>();

	}


	public static bool  NetWorkAvaiable = false;
	//网络状态
	public static int ServerAddress = 1 ;
	//标记当前游戏是否连接了服务器
	public static bool GamePause = false ;
	//游戏暂停
	public static int Current_sheetId =1;
	//表单当前的图纸ID
	public static int  Current_gateId =1;
	//表单的关卡数
	public static int  Current_pid =1;
	//当前角色PID
	public static bool GameMusicisBan = false ;
	//游戏背景声音
	public static List<GameObject> TagPlayerList= new List<GameObject>();
	//我的英雄
	public static string strPanel = string.Empty;
	//显示当前的面板属性
	public static bool isSocketStart = false;
	//标记当前的socket 是否已经创建好
	public static Dictionary<string , int> mainConfig = new Dictionary<string, int>();
	public static int AccountID = 0 ;
	public static string authorize_code= string.Empty;

	public static SocketReceiveRespond sRespond = new SocketReceiveRespond();

	public static Dictionary<string , AudioClip> soundDic ;
	//创建快捷音效思路。

	/// <summary>
	/// 动态加载 
	/// </summary>
	private static int CommonData_V = 0 ;
	/// <summary>
	/// The setter writes both the field and the PlayerPrefs key. The getter reads only PlayerPrefs,
	/// which returns 0 if the key was never set.
	/// </summary>
	public static int CommonData_Version
	{
		set
		{
			CommonData_V = value ;
			PlayerPrefs.SetInt("c_d_v" , CommonData_V);		
		}
		get
		{
			return PlayerPrefs.GetInt("c_d_v");
		}
	}
	public static bool loginawardreveal =true ; //是否要开启登录奖励
	public static bool ischangeaccount = false ;   //游戏是否已经帐号切换
}
