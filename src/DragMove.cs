/*
 * A weapon turntable: clicking an entry slides this object left by discunt times that entry's
 * index and swaps the shown gun model. GetAction sets the slide target, spawns the new model at
 * point[0] and tweens it to point[1], and tweens the previous model to point[2]. Update then moves
 * the object each frame and, on arrival, destroys the old model and makes the new one current.
 * OnEnable fills the player labels from the static fields, and OnDisable tears everything down.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragMove : MonoBehaviour {

	public GameObject objs;//每次加进来的武器 
    private Transform my;//自身，用于复位时使用 
    private float oldpointx;//原位置 oldpoint 用于复位时使用  
	public GameObject oldObj; //原转盘的 用于控制退场路线  
	public GameObject nowObj;//现转盘的 用于控制进场路线  
    public List<GameObject> items = new List<GameObject>();
	public Transform[] point;//转盘模型路径，0出场，1入场，2退场
	public float discunt = 100f;//切换转盘时左右滑动的距离 
	public float timeto = 0.2f;//滑动缓动时间   
	
	private Vector3 pointx;//目标点   
	
	//复位动画是否完成  
	private bool cando = true;//用于返回复位动画完成判断，外面写程序判断不是很好控制  
	
	//人物判断 
	public UISprite	junxian;
	public UILabel[] message;//个人信息标签，按 昵称，军衔，金钱，点券 的顺序赋值  
	public static string name;//昵称 
	public static int level;//玩家军衔等级 
	public static int money;//金钱 
	public static int gold;//点卷 

	/// <summary>
	/// 关闭转盘时执行 
	/// </summary>
	void OnDisable(){
		if(oldObj != null){//需要先判断，否则有可能会出现程序错误，影响后面程序执行  
			Destroy(oldObj);
		}
		if(nowObj != null){
			Destroy(nowObj);
		}
		for(int i=0;i<items.Count;i++){
			Destroy(items[i]);
		}
		items.Clear();
		// The x is reset to 0, and OnEnable reads that back as oldpointx, so 0 becomes the origin
		// on the next open.
		my.localPosition = new Vector3(0,my.localPosition.y,my.localPosition.z);
	}
	void OnEnable(){
		my = transform;
		oldpointx = my.localPosition.x;//获取原始位置的数值便于进行偏移值的计算  	
		message[0].text = DragMove.name;
		// Rank text and icon are only set for a positive level; at 0 they keep whatever they
		// showed before.
		if(DragMove.level > 0){
			message[1].text = JunXian.junxian[DragMove.level].rankName;
		}
		message[2].text = DragMove.money.ToString();
		message[3].text = DragMove.gold.ToString();
		if(DragMove.level > 0 )
			junxian.spriteName = JunXian.junxian[DragMove.level].rankId.ToString();
	}

	/// <summary>
	/// 点击转盘武器 
	/// </summary>
	public void GetAction(int id,GameObject obj){
		if(items.Count > 0 && cando){
			for(int i=0;i<items.Count;i++){
				if(items[i] == obj && my.position != pointx){
					cando = false;
					// With origin 0 and discunt 100, clicking the entry at index 2 gives a target
					// x of -200.
					pointx = new Vector3(oldpointx - discunt * i,my.localPosition.y,my.localPosition.z);//偏离距离  
					
					GameObject go = Instantiate(Resources.Load("guns/" + ConfigOfGunBase.GunBase[id].modeId)) as GameObject;//模型的路径 
					go.transform.position = point[0].position;//获取出场起始点  
					nowObj = go;//出场的物体赋值 
					iTween.MoveTo(nowObj,point[1].position,0.5f);//移动函数  
					
					if(oldObj != null){//必须判断，因为转盘进来时是没有物体，否则会报错  
						iTween.MoveTo(oldObj,point[2].position,0.5f);//退场物体移动，加在物体上 
					}
				}
			}
		}
	}

	void Update(){
		if(cando == false){//判断是否到位，然后由于移动速度问题所以有延迟，在延迟时间内将物体删除  
			my.localPosition = Vector3.MoveTowards(my.localPosition,pointx,timeto);//向目标坐标移动  
			if(my.localPosition == pointx){//动画完成   
				if(oldObj != null){//当为空代表是第一次点击，这时候不移除以物体  
					Destroy(oldObj);//删除物体  
				}	
				oldObj = nowObj;
				cando = true;//恢复状态  
			}
		}
	}
}
