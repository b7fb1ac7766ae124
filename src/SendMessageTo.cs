/*
 * Forwards a click to tager as a SendMessage call named functionname. getType picks the argument:
 * objecter (this object by default), inter, floater, strer or none. With donghua set, each click
 * disables the collider for jiange frames while backsprite fills back up.
 */
using UnityEngine;


[AddComponentMenu("IxmeVan/Object/消息事件 SendMessageTo")]

public class SendMessageTo : MonoBehaviour {
	
	public enum Type{
		_none,
		_object,
		_int,
		_float,
		_string,
	}
	
    public GameObject tager;
	
    public string functionname;
	
	public Type getType;
	
	public int jiange = 0;
	public UISprite backsprite;
	private int jian_ge = 0;
	
	public bool donghua = false;
	public GameObject objecter;
	public int inter;
	public float floater;
	public string strer;


	
	
	void Start () {
		if(objecter == null){
			objecter = gameObject;
		}
	}

	void Update () {
		if(donghua){
			if(jian_ge > 0){
				jian_ge --;
				// With jiange 10, after five frames jian_ge is 5 and the fill is 1 - 5/10.001 ≈
				// 0.5. The added 0.001 avoids dividing by zero when jiange is 0.
				backsprite.fillAmount = 1.0f - (jian_ge * 1.0f)/(jiange + 0.001f);
			}else{
				gameObject.collider.enabled = true;
			}
		}
	}
	
	
	void OnClick(){
		
        if(tager!=null){
			if(getType == Type._object){
				tager.SendMessage(functionname, objecter);
			}else if(getType == Type._float){
				tager.SendMessage(functionname, floater);
			}else if(getType == Type._int){
				tager.SendMessage(functionname, inter);
			}else if(getType == Type._string){
				tager.SendMessage(functionname, strer);
			}else if(getType == Type._none){
				tager.SendMessage(functionname);
			}
			
			// Nothing is sent, and no cooldown starts, while tager is null.
			if(donghua){gameObject.collider.enabled = false;jian_ge = jiange;}
			
			
        }
		
	}
	


}
