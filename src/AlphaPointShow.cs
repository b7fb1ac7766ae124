using UnityEngine;
//有透明度的物体显示可以通过获取图片透明度得到图片深度
public class AlphaPointShow : MonoBehaviour {
	
	public UISprite S_tager;//当无法获取图片的通明度时可将
	// 要点击的物体附到指定操作上,其它物体将获得操作上的的深度。

	public UITexture[] T_tager;//这个是一样的道理

	public float value=0.1f;

	public AlphaPointShow(){}
	
	// Use this for initialization
	void  Start (){
	
	}
	
	// Update is called once per frame
	void FixedUpdate(){
		// Deeper local y gives higher draw depth: y -100 with value 0.1 gives depth 10.
		if (S_tager != null)	S_tager.depth = Mathf.RoundToInt(transform.localPosition.y * -value);
		for (int i = 0; i < T_tager.Length; i++) 
		{
			if (T_tager[i] != null)	T_tager[i].depth = Mathf.RoundToInt(transform.localPosition.y * -value);
		}
	}
}
