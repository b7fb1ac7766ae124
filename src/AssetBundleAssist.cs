using UnityEngine;

/// <summary>
/// 资源包: a downloadable bundle (url, version) and the bundle once loaded.
/// </summary>
public class AssetBundleAssist
{
	public string url;
	public int version;
	public AssetBundle assetBundle;
}
