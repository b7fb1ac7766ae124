/*
 * Awake copies the inspector-assigned objects into static fields so the static helpers SetPixel
 * and SetTip can reach them without an instance; those helpers need Awake to have run first.
 */
using UnityEngine;

public class GlobalStatic : MonoBehaviour
{
	public Texture2D pixel2;//1像素纹理
	
	public GameObject waitgo;
	public static GameObject mywaitgo;//等待窗口

	public GameObject pixelgo;
	public static GameObject mypixelgo;//像素对象

	public GameObject tipgo;
	public static GameObject mytipgo;//提示窗口
	
	public HttpHelp hhelp;
	public static HttpHelp myhhelp;//帮助类
	
	public GameObject freshmango;
	public static GameObject myFreshmango;

	public static short isSwitchCard;

	public static Texture2D mypixel2 = null;
	
	 
	void Awake ()
	{
			
		mywaitgo = waitgo;
		mytipgo = tipgo;
		mypixelgo = pixelgo;
		myhhelp = hhelp;
		mypixel2 = pixel2;
		myFreshmango = freshmango;
		
		// The optional object is hidden at startup only when one was assigned.
		if (myFreshmango != null)
		{
			myFreshmango.SetActive(false);	
		}
		
	}
	
	void Start ()
	{
		
	}
	 
	public static void SetPixel(Transform tf)
	{
		GameObject pix = GameObject.Instantiate(mypixelgo) as GameObject;
		pix.transform.name = "pixel";
		pix.transform.parent = tf;
		// After parenting, the clone's local offset and scale are reset so it sits at the parent's
		// origin.
		pix.transform.localPosition = Vector3.zero;
		pix.transform.localScale = Vector3.one;
	}
	
	public static void SetTip(string _messageText)
	{
		// Only the first UILabel found under the tip window gets the message.
		mytipgo.GetComponentInChildren<UILabel>().text = _messageText;
	}
	
	/**
	 * 关闭提示
	 */
	private void btn_Click()
	{
		mytipgo.SetActive(false);
	}
	
	 
	
}
