/*
 * Shows the honeypot model picked by the static MM_ID with its stats, and lets the user spin it or
 * tap its chest. Update ties the camera to the field of view, turns presses near the chest into an
 * animation and sound, and turns other drags into rotation with decaying spin. QuitMe covers the
 * screen, waits 1.2 seconds and loads the map scene.
 */
using UnityEngine;
using System.Collections;

public class HoneyHouse : MonoBehaviour {

	public UILabel Label_master;		//主人名字
	public UILabel Label_name;			//蜜罐名字
	public UILabel Label_level;			//蜜罐等级
	public UILabel Label_power;			//蜜罐火力
	public UILabel Label_def;			//蜜罐防御
	public Camera MainCam;				//镜头
	public Transform[] Base;			//蜜罐
	public Transform[] chest;			//蜜罐宝箱
	public AudioSource[] MM01;			//嗒声
	public TweenPosition[] MMTween;		//准备出场的按钮

	public string [] MM_Name;		//蜜罐的名字
	public int [] MM_Power;			//蜜罐的火力
	public int [] MM_Level;			//蜜罐的等级
	public int [] MM_Def;			//蜜罐的防御

	private int CurrentSel;				//当前蜜罐ID
	public static int NowBuildingId;
	public static int MM_ID;			//蜜罐索引值
	public UITexture black;				//黑屏

	void Start () {
		// MM_ID counts from 1; at 0 CurrentSel stays 0 and the master label is not set here.
		if(MM_ID>0){
			CurrentSel=MM_ID-1;
			Label_master.text ="当前主人："+MM_Name[CurrentSel];
		}
		// MMTween needs as many entries as Base; the models not chosen are moved to a fixed spot
		// with x 2.2.
		for(int i = 0;i < Base.Length;i++){
			//设置当前显示数据 和指定蜜罐
			if(i!=CurrentSel){
				MMTween[i].enabled = false;
				Base[i].position = new Vector3(2.2f,-0.08307168f,-0.02957821f);
			}else{
				MMTween[i].enabled = false;
				Base[i].gameObject.SetActive(true);
			}
		}
		Label_name.text=MM_Name[CurrentSel];
		Label_level.text="等级："+MM_Level[CurrentSel];
		Label_power.text="火力："+MM_Power[CurrentSel];
		Label_def.text="防御："+MM_Def[CurrentSel];
	}

	void Click_quit(){
		//按退出
		StartCoroutine("QuitMe");
	}
	void Click_move(){
		//创建完之后按的按钮 现在没用
	}
	void MoveDone(){
		//蜜罐移动位置结束
		Label_master.text = "当前主人："+MM_Name[CurrentSel];
		Label_master.animation.Play();
	}
	IEnumerator QuitMe(){
		//退出返回大厅
		black.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.2f);	//等1.2秒
		Application.LoadLevel("map");				//回上一级
	}
	void HadBack(bool T){
		if(T){
		
				Application.LoadLevel("map");
		
		}
	}

	void ClickLeft(){
		//之前的换人向左点击的时候 现在没用
	}
	void ClickRight(){
		//之前的换人向右点击时候	 现在没用
	}
	
	private Vector3 downPos;
	private bool ifDown;
	private float DownY;
	private float SPD;
	// Update is called once per frame
	void Update () {
		if(!Base[CurrentSel].animation.isPlaying){
			//设置当前蜜罐为播放idle动作
			Base[CurrentSel].animation.Play("idle");
		}
		Vector3 mousePos = Input.mousePosition;	//当前点的坐标
		//横屏头顶无碰撞
		MainCam.transform.localEulerAngles = new Vector3(-3.198205f+(MainCam.fieldOfView-14)*0.29f,0,0);
		MainCam.transform.position = new Vector3(-0.2356944f,1.215465f-(MainCam.fieldOfView-14)*0.005386f,-1.813353f);
		if(Input.GetMouseButtonDown(0) && !CameraRect.T){
			//如果点击左键 按下的时候
			if(Mathf.Abs(mousePos.x-MainCam.WorldToScreenPoint(chest[CurrentSel].transform.position).x)<80){
				if(Mathf.Abs(mousePos.y-MainCam.WorldToScreenPoint(chest[CurrentSel].transform.position).y)<120){
					//判断如果点击的部位
					Base[CurrentSel].animation.CrossFade("01",0.2f);
					if(MM01[CurrentSel]!=null){
						MM01[CurrentSel].Play();
					}
				}else{
					downPos = mousePos;
					ifDown = true;
					DownY = Base[CurrentSel].transform.localEulerAngles.y;					
				}
			}else{
				//记录坐标 开始拖动的功能 按下的时候
				downPos = mousePos;
				ifDown = true;
				DownY = Base[CurrentSel].transform.localEulerAngles.y;
			}
		}
		if(Input.GetMouseButtonUp(0) && ifDown && !CameraRect.T){
			//松手的时候施速度
			ifDown = false;
			// Release speed is 0.3 times the horizontal drag: 100 pixels gives 30.
			SPD =(mousePos.x - downPos.x)*0.3f;
		}
		if(SPD>0){
			//模拟停止（沿x轴正向滑动）
			SPD = SPD*0.7f;
			Base[CurrentSel].transform.localEulerAngles = new Vector3(0,Base[CurrentSel].transform.localEulerAngles.y+SPD*Time.deltaTime,0);
		}
		if(SPD<0){
			//模拟停止（沿x轴负向滑动）
			SPD = SPD*0.7f;
			Base[CurrentSel].transform.localEulerAngles = new Vector3(0,Base[CurrentSel].transform.localEulerAngles.y+SPD*Time.deltaTime,0);
		}
		
		if(ifDown){
			//拖动蜜罐改变该蜜罐的y轴向量
			Base[CurrentSel].transform.localEulerAngles = new Vector3(0,DownY+(mousePos.x - downPos.x),0);
		}
		
	}
}
