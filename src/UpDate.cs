/*
 * Checks a server for an app or data update at startup and then routes the player onward. The
 * static GetVersion stores a data version and raises the shared hadcheck counter. Update starts
 * the GetUpdate coroutine on the first frame the counter equals 1. GetUpdate then either
 * overwrites the local setup file, shows the update prompt in OBJ[0], or leaves the screen.
 * Leaving means loading the Main scene when the TeachStep preference is above 1, and otherwise
 * hiding OBJ[1].
 */
using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;
using LitJson;
using System.IO;

public class UpDate : MonoBehaviour
{
	public GameObject[] OBJ;//0：升级按钮对象，1：原本界面
	public TextAsset setup;
    public string url = string.Empty;
    public UILabel _text;
    public int app_version = 1;
    public int app_id = 10001;

	public static string addUrl = string.Empty;

    string nowUrl = string.Empty;//最终网址
	string appUrl = string.Empty;//下载路径
    /// <summary>
    /// Static, so it survives scene loads: 0 before GetVersion, 1 after it, 2 once the check has
    /// started. If GetVersion runs twice before the next Update, the value skips 1 and the check
    /// never starts.
    /// </summary>
    private static int hadcheck = 0;//时候检测过更新

	public GameObject panelobj;

	private static int nowVersion = 0;

    private int appVersion = 0;

	public static void GetVersion(JSONObject obj)
	{
		// GetNumber yields a double, and Convert.ToInt32 rounds it to the nearest integer.
		nowVersion = System.Convert.ToInt32(obj.GetNumber("appDataVersion"));
		Debug.Log("当前版本："+nowVersion);
		hadcheck += 1;
	}

	void Start()
	{
		SocketReceive.DealMSG5(setup.text);
	}

	void Update()
	{

		if(hadcheck == 1)
		{
			StartCoroutine("GetUpdate");
			hadcheck+=1;
		}
	}


    IEnumerator GetUpdate()
    {
		// With app_version 1, app_id 10001 and nowVersion 3, this gives
		// "?app_version=1&app_system=iphone&app_id=10001&app_data_version=3".
		addUrl = "?app_version=" + app_version + "&app_system=iphone&app_id=" + app_id + "&app_data_version=" + nowVersion;
        nowUrl = url + "appVersion" + addUrl;
		Debug.Log("打开网址 :  " + nowUrl);
        WWW www = new WWW(nowUrl);
        yield return www;

		// Reachability is tested only after the request finishes; when offline, the response is
		// not read at all.
		if(Application.internetReachability  == NetworkReachability.NotReachable)
		{
			OBJ[0].SetActive(false);
			if(PlayerPrefs.GetInt("TeachStep") > 1)
			{//非第一次进，不需要弹下载框
				panelobj.SetActive(false);
				Application.LoadLevel("Main");
			}
			else
			{//第一次进，弹下载框
				OBJ[1].SetActive(false);
			}
		}
		else
		{
	        if (www.error == null)
	        {
	            JsonData json = JsonMapper.ToObject(www.text);
	            
	            // An empty "data" field counts as nothing to update.
	            if(json["data"].Count < 1) //服务器上没有数据，直接进游戏
	            {
					OBJ[0].SetActive(false);
					if(PlayerPrefs.GetInt("TeachStep") > 1)
					{//非第一次进，不需要弹下载框
						panelobj.SetActive(false);
						Application.LoadLevel("Main");
					}
					else
					{//第一次进，弹下载框
						OBJ[1].SetActive(false);
					}
	            }
	            else
	            {
					appVersion = (int)json["data"]["appVersion"];
					appUrl = json["data"]["url"].ToString();
					string appMsg = json["msg"].ToString();

					// Type 1 updates data only. appUrl is reassigned to the data URL here, but
					// this branch never shows OBJ[0], so the download button is not offered.
					if((int)json["data"]["updateType"] == 1) //更新本机存储
					{
						WWW www_;//从服务器获取到数据文件

						www_ = new WWW((appUrl = json["data"]["dataURL"].ToString()));
						yield return www_;

						// If the fetch fails, the old file is kept and the exit proceeds the same
						// way.
						if (www_.error == null)  //成功获取文件
						{
							Debug.Log("ReCover setup.txt");
							StreamWriter fli = File.CreateText (Application.dataPath+ "/Resources/setup.txt"); //创建文件流
							//向文件中写入内容
							fli.WriteLine(www_.text);
							yield return new WaitForSeconds(0.5f);//写文件有延迟
							fli.Close ();

						}
						OBJ[0].SetActive(false);
						if(PlayerPrefs.GetInt("TeachStep") > 1)
						{//非第一次进，不需要弹下载框
							panelobj.SetActive(false);
							Application.LoadLevel("Main");
						}
						else
						{//第一次进，弹下载框
							OBJ[1].SetActive(false);
						}

					}
					else if((int)json["data"]["updateType"] == 0) //更新游戏包
					{
						// For example: "<msg>\n当前版本:1\n更新版本:2" when the server reports version 2.
						_text.text = json["msg"].ToString() +"\n当前版本:"+app_version+"\n更新版本:"+appVersion;
						OBJ[0].SetActive(true);
					}
					else//不需要更新
					{
						OBJ[0].SetActive(false);
						if(PlayerPrefs.GetInt("TeachStep") > 1)
						{//非第一次进，不需要弹下载框
							panelobj.SetActive(false);
							Application.LoadLevel("Main");
						}
						else
						{//第一次进，弹下载框
							OBJ[1].SetActive(false);
						}
					}
	            }
	        }
	        else
	        {
				OBJ[0].SetActive(false);
				if(PlayerPrefs.GetInt("TeachStep") > 1)
				{//非第一次进，不需要弹下载框
					panelobj.SetActive(false);
					Application.LoadLevel("Main");
				}
				else
				{//第一次进，弹下载框
					OBJ[1].SetActive(false);
				}
	        }
		}
    }
    /// <summary>
    /// Applies the same exit as the no-update branches but leaves OBJ[0] as it is.
    /// </summary>
    void CancelUpdate()
    {
		if(PlayerPrefs.GetInt("TeachStep") > 1)
		{//非第一次进，不需要弹下载框
			panelobj.SetActive(false);
			Application.LoadLevel("Main");
		}
		else
		{//第一次进，弹下载框
			OBJ[1].SetActive(false);
		}
    }
    /// <summary>
    /// appUrl holds the package URL from the last response, and stays empty until one arrives.
    /// </summary>
    public void GoToDownLoad()
    {

		Application.OpenURL(appUrl);
    }
}
