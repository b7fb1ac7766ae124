using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源包管理: downloads bundles with WWW.LoadFromCacheOrDownload and keeps each loaded bundle
/// under url + version.
/// </summary>
public static class AssetBundleManager
{
	private static Dictionary<string, AssetBundleAssist> bundles = new Dictionary<string, AssetBundleAssist>();

	private static string Key(string url, int version)
	{
		return url + "|" + version;
	}

	/// <summary>The loaded bundle, or null when it has not been downloaded.</summary>
	public static AssetBundle getAssetBundle(string url, int version)
	{
		AssetBundleAssist a;
		return bundles.TryGetValue(Key(url, version), out a) ? a.assetBundle : null;
	}

	/// <summary>Coroutine: downloads the bundle unless it is loaded already; an error is logged.</summary>
	public static IEnumerator downloadAssetBundle(string url, int version)
	{
		string key = Key(url, version);
		if (bundles.ContainsKey(key)) yield break;
		WWW www = WWW.LoadFromCacheOrDownload(url, version);
		yield return www;
		if (www.error != null)
		{
			Debug.LogWarning(url + " -> " + www.error);
			yield break;
		}
		if (!bundles.ContainsKey(key))
			bundles.Add(key, new AssetBundleAssist { url = url, version = version, assetBundle = www.assetBundle });
	}

	/// <summary>Unloads the bundle (and, with allObjects, what was loaded from it) and forgets it.</summary>
	public static void Unload(string url, int version, bool allObjects)
	{
		string key = Key(url, version);
		AssetBundleAssist a;
		if (!bundles.TryGetValue(key, out a)) return;
		if (a.assetBundle != null) a.assetBundle.Unload(allObjects);
		bundles.Remove(key);
	}
}
