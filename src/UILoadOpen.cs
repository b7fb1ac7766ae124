/*
 * Loads the background texture from Resources when the object is enabled, and releases it again
 * when the object is disabled.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/UI/加载背景图片 UILoadOpen")]
public class UILoadOpen : MonoBehaviour {
	
	public UITexture bg;
	public string path = "A/B";

	void OnEnable(){
		bg.mainTexture = Resources.Load (path) as Texture2D;
	}

	void OnDisable(){
		//释放背景图占用的内存
		bg.mainTexture = null;
		// The texture reference is cleared first so the unload call can free it.
		Resources.UnloadUnusedAssets();
	}
}
