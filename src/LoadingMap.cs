/*
 * Shows a full-screen loading image, waits two seconds, then loads the scene whose name was saved
 * under the "loadingmap" preference key.
 */
using UnityEngine;
using System.Collections;

///<summary>
///地图加载脚本
///</summary>  
public class LoadingMap : MonoBehaviour
{
    public GUITexture ui;
    public string NextLevelName = string.Empty;
    void Start()
    {
        ui.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        NextLevelName = PlayerPrefs.GetString("loadingmap");
        StartCoroutine(loadScene());
    }
    IEnumerator loadScene()
    {
        yield return new WaitForSeconds(2);
        // PlayerPrefs returns an empty string for an unset key, so in that case no scene is
        // loaded.
        if (NextLevelName != string.Empty)
        {
            Application.LoadLevel(NextLevelName);
        }

    }

}
