/*
 * Shows one named object from a list and hides all the others. The methods are reached through
 * SendMessage by name, which is why the static strings hold the method names.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/UI/面板控制 PanelControl")]
public class PanelControl : MonoBehaviour {
	//降面板名装入数组来控制显示
	public GameObject[] panels;
	
	//方法有Send调用，方法名参数指定面板的名
	//这个方法可以打开一些面板，然后关闭所有未指定的面板
	public static string FunName = "PanelOption";
	/// <summary>
	/// Holds the name of the mappanel method, so a caller can pass it to SendMessage.
	/// </summary>
	public static string map = "mappanel";
	void PanelOption(string name_)
	{
		// Only an exact name match is shown. If no name matches, every panel is hidden.
		foreach(GameObject o in panels)
		{
			if(name_ == o.name) o.SetActive(true);
			else o.SetActive(false);
		}
	}

	public GameObject[] maps;
	
	void mappanel(string name_)
	{
		foreach(GameObject o in maps)
		{
			if(name_ == o.name) o.SetActive(true);
			else o.SetActive(false);
		}
	}
}
