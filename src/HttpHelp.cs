using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using Boomlagoon.JSON;

using Welrivik.Networking;
using Welrivik.Networking.Messages;
using Welrivik.Networking.Commands;


 
 
/**
 * HTTP帮助类，负责加载资源，加载数据
 * 
 */
public class HttpHelp : MonoBehaviour
{  


	/*
	 * 游戏服务器的IP
	 */
	static public string strIP = "192.168.1.81";

	/**
	 * 图片资源url前缀
	 */
	public static string preurl = "http://{0}:8090/client_res/res_ios/img/";

	/**
	 * 全局纹理资源的MAP
	 */
	public static Dictionary<string,Texture2D> dicTex = new Dictionary<string, Texture2D>();

	/// <summary>
	/// Keyed by resource name, and each entry keeps its bundle once loaded so later lookups skip
	/// loading. Unload sets that bundle back to null so the next request loads it again.
	/// </summary>
	public static Dictionary<string, AssetBundleAssist> dicname_url = new Dictionary<string, AssetBundleAssist>();	

	/**
	* 获取Texture2D
	*/
	public static Texture2D GetTex2DByname(string strName)
	{

		// An empty or null map returns null before any key lookup.
		if(dicname_url == null || dicname_url.Count==0)
		{
			return null;
		}
		if(dicname_url.ContainsKey(strName))
		{

			AssetBundleAssist tempabr = dicname_url[strName];

			if(tempabr.assetBundle == null)
			{
				// Nothing is downloaded here; the bundle is only taken from AssetBundleManager and
				// stored on the entry. The download step is in SetTex2dByname.
				tempabr.assetBundle = AssetBundleManager.getAssetBundle(tempabr.url,tempabr.version);
				return (Texture2D)tempabr.assetBundle.mainAsset;
			}
			else
			{
				return (Texture2D)tempabr.assetBundle.mainAsset;
			}

		}
		else
		{
			return null;
		}
 
	}
	
	/**
	 * 设置指名资源到全局的MAP
	 */
	public  IEnumerator SetTex2dByname(string strName,Action<Texture2D> result)
	{
		lock(dicTex)
		{
			if(dicname_url == null || dicname_url.Count==0)
			{
				yield return null;
			}

			if(dicname_url.ContainsKey(strName))
			{
				AssetBundleAssist tempabr = dicname_url[strName];

				if(tempabr!=null && tempabr.assetBundle == null)
				{
					// Waits for the download coroutine to finish, so getAssetBundle runs only
					// after it has completed.
					yield return StartCoroutine( AssetBundleManager.downloadAssetBundle(tempabr.url,tempabr.version));
					try
					{

						tempabr.assetBundle = AssetBundleManager.getAssetBundle(tempabr.url,tempabr.version);

						if(tempabr.assetBundle!=null)
						{						
							Debug.Log(" www.assetBundle.mainAsset.name  : "+tempabr.assetBundle.mainAsset.name);
							// The callback gets the bundle's main asset cast to Texture2D. If the
							// bundle is still null, the callback is not called at all.
							result((Texture2D)tempabr.assetBundle.mainAsset);
						}
						else
						{
							Debug.Log(" tempabr.assetBundle == null downloadAssetBundle 不成功 ");
						}
					}
					catch(Exception e)
					{					
						ErrorRecord.Record(e," 201306281417 ");
					}	
				}
				else
				{
					// An entry that is already loaded is handed straight to the callback, without
					// downloading.
					result((Texture2D)tempabr.assetBundle.mainAsset);
				}
			}
			else
			{
				Debug.LogWarning(" !ContainsKey(strName)  strName : "+strName);
			}
		}
	}	
	
	
	public static void Unload(string strName)
	{
		lock(dicTex)
		{
			if(dicname_url == null || dicname_url.Count==0)
			{
				return;
			}
			try
			{
				if(dicname_url.ContainsKey(strName))
				{
				
					AssetBundleAssist tempabr = dicname_url[strName];
				
					if(tempabr.assetBundle!=null)
					{
						bool tempb = false;
						//不在战斗场景时连同已加载的资源一起卸载
						if(Application.loadedLevelName != "Fight2D")
						{
							tempb = true;
						}
						// The same flag goes to AssetBundleManager and to the bundle itself, so
						// both unload loaded objects in the same way.
						AssetBundleManager.Unload(tempabr.url,tempabr.version,tempb);						
						if(tempabr.assetBundle!=null)
						{
							tempabr.assetBundle.Unload(tempb);
						}
						
						Debug.LogWarning(" Unload  : "+strName);
					}
					// The entry is cleared even when its bundle was already null, so the next Get
					// or Set call loads it again.
					tempabr.assetBundle = null;
				}
			}
			catch(Exception e)
			{			
				ErrorRecord.Record(e," 201306281418 ");	
			}	
		}
	}
	/**
	 * 加载图片资源
	 */
	public static IEnumerator GetTexture2DByname(string strName)
	{		
		// The server address fills {0} in preurl and the name is appended. For example, the name
		// "hero" gives ".../img/hero.assetbundle".
		string url = string.Format(preurl, strIP) +strName+ ".assetbundle";
		// Cached under the fixed version 4, so a cached copy is reused until that number changes.
		WWW www_data = WWW.LoadFromCacheOrDownload(url,4);			
		yield return www_data;
		if (www_data.error != null) 
		{
		 	Debug.LogWarning (www_data.url+ "-> www_data.error:" + www_data.error);
			yield return 0;
		}
		else
		{
			// Only the first texture stored under a name is kept. Later loads of the same name do
			// not replace it.
			AssetBundle myLoadedAssetBundle = www_data.assetBundle;	
			//如果map里面没有保存此图片则存入map
			if(!dicTex.ContainsKey(strName))
			{
				dicTex.Add(strName,(Texture2D)myLoadedAssetBundle.mainAsset);
			}
			yield return www_data;
		}
	}
	
	/**
	 * 获取服务器列表
	 */
	public static IEnumerator GetServerList()
	{
		string url = "http://"+strIP+":8080/account/server_list.jsp";
		WWW www_data = new WWW(url);
		yield return www_data;
		if(www_data.error != null)
		{
			Debug.LogWarning("www_data.error:"+www_data.error);
				yield return 0;
		}
		else
		{
		   
			// The response text is read and trimmed, and the coroutine then yields the finished
			// request.
			string strtemp = www_data.text;
			strtemp = strtemp.Trim();
				yield return www_data;
		}
	}
	
	
	/*
	 * 账号创建
	 */
	public static IEnumerator AccountCreate(string strAccount,string Password)
	{
		string url = "http://{2}:8080/account/action/account?method=create&user_id={0}&password={1}";
		// Slots: {0} account, {1} password, {2} server address. Null becomes an empty string, and
		// escaping keeps characters such as & or = inside their parameter.
		url = string.Format(url,Uri.EscapeDataString(strAccount ?? string.Empty),Uri.EscapeDataString(Password ?? string.Empty),strIP);
		
		WWW www_data = new WWW(url);
		yield return www_data;
		if(www_data.error == null)
		{
			string strMSG = www_data.text;
			UnityEngine.Debug.Log(strMSG);
			// Every pair of adjacent double quotes becomes quote, space, quote.
			strMSG = strMSG.Replace("\"\"","\" \"");
			
			yield return string.Empty;			
		}
		else
		{
			// Only the error path writes a value here.
			AccountCreateResult = "-1";
		}
		yield return null;

	}
	
	/*
	 * 账号登录
	 */
	public static IEnumerator AccountLogin(string strAccount,string Password)
	{
		string url = "http://{2}:8080/account/action/account?method=login&user_id={0}&password={1}";
		url = string.Format(url,Uri.EscapeDataString(strAccount ?? string.Empty),Uri.EscapeDataString(Password ?? string.Empty),strIP);
		
		WWW www_data = new WWW(url);
		// Logs the URL without its query, so the account and password are not printed.
		UnityEngine.Debug.Log(www_data.url.Split('?')[0]);
		yield return www_data;
		
		UnityEngine.Debug.Log(www_data.error);
		if(www_data.error == null)
		{
			string strMSG = www_data.text;
			UnityEngine.Debug.Log(strMSG);
			strMSG = strMSG.Replace("\"\"","\" \"");
			yield return string.Empty;			
		}
		else
		{
			AccountLoginResult = "-1";
		}
		yield return null;

	}
	
	/// <summary>
	/// Holds the fields of one login response. A single shared instance is kept in _loginback.
	/// </summary>
	public class loginback
	{
		public int result;
		public int user_id;
		public string account_id;
		public int cm_flag;
		public int last_server;
	}
	public static loginback _loginback = new loginback();
		
		
		
	
	
	public static IEnumerator GetProduct()
	{
		string url = "http://localhost:9641/ServerForMobie/Product.aspx?action=1&ProductID=45";
	 
		WWW www_data = new WWW(url);
		UnityEngine.Debug.Log(www_data.url);
		yield return www_data;
		UnityEngine.Debug.Log(www_data.error);
		if(www_data.error == null)
		{
			string strMSG = www_data.text;
			UnityEngine.Debug.Log(strMSG);
			strMSG = strMSG.Replace("\"\"","\" \"");
			yield return string.Empty;			
		}
		yield return null;

	}	
		

		/// <summary>
		/// These start empty and get "-1" from their matching coroutine when the request reports an
		/// error.
		/// </summary>
		public static string AccountCreateResult = string.Empty;	
		public static string AccountLoginResult = string.Empty;
		public static string ConfigResult = string.Empty;
		/*
	 * 获取配置
	 */
	public static IEnumerator GetConfig()
	{
		// Uses a fixed host instead of strIP, so changing strIP does not affect this request.
		string url = "http://192.168.1.80:8080/account/config.txt";		
		WWW www_data = new WWW(url);
		UnityEngine.Debug.Log(www_data.url);
		yield return www_data;
		
		UnityEngine.Debug.Log(www_data.error);
		if(www_data.error == null)
		{
			string strMSG = www_data.text;
			UnityEngine.Debug.Log(strMSG);
			strMSG = strMSG.Replace("\"\"","\" \"");
			yield return string.Empty;			
		}
		else
		{
			ConfigResult = "-1";
		}
		yield return null;

	}	


	 

}
