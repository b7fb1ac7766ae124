/*
 * One entry in a gun crafting list. GetMes stores a gun id, then fills the owned count, stars,
 * name and picture from the gun tables. A click hands that id to Mother so it can open the
 * crafting panel.
 */
using UnityEngine;

public class HeCheng_items : MonoBehaviour {

	public GameObject Mother;				//用于传递打开制作界面的父物体
	public UILabel Myname;					//本物品名字
	public UILabel MyCount;					//拥有此枪总数
	public UISprite[] Stars;				//此枪有多少星
	public UISprite MyBg;					//背景
	public UITexture MyPic;					//枪的图片
	
	private int MyNum;						//此枪ID
	private int OldCount;
	
	
	void Start () {
	
	}

	void GetMes(int thisNum){
		//获得各个成分
		MyNum =thisNum;
		// Refresh reads MyNum, so the id must be stored before it runs.
		Refresh();
		Myname.text = ConfigOfGunBase.GunBase[MyNum].gunName;

		MyPic.mainTexture=Resources.Load("gunspic/"+ConfigOfGunBase.GunBase[MyNum].picId) as Texture2D;
	}
	
	void Refresh(){
		//刷新数量和星
		OldCount = ConfigOfGunBase.UserGunType.ContainsKey(MyNum) ? ConfigOfGunBase.UserGunType[MyNum].count : 0;
		if(OldCount>0){
			MyCount.text = "x"+OldCount;
		}else{
			MyCount.text = "未拥有";
		}
		//判断是否可以制作
		if(MyGunParts.TList[ConfigOfGunBase.GunCompo[MyNum].CompoPart1].PartNum>0&&MyGunParts.TList[ConfigOfGunBase.GunCompo[MyNum].CompoPart2].PartNum>0&&MyGunParts.TList[ConfigOfGunBase.GunCompo[MyNum].CompoPart3].PartNum>0){
			for(int i = 0;i < ConfigOfGunBase.GunBase[MyNum].starLevel;i++){
				Stars[i].gameObject.SetActive(true);
			}
		}else{
			MyBg.color = new Color(0.6f,0.4f,0.4f,1f);
			Myname.color = new Color(0.6f,0.4f,0.4f,1f);
			MyPic.color = new Color(0.6f,0.4f,0.4f,1f);
			for(int i = 0;i < ConfigOfGunBase.GunBase[MyNum].starLevel;i++){
				Stars[i].gameObject.SetActive(true);
				Stars[i].color=new Color(0.6f,0.4f,0.4f,1f);
			}
		}

	}
	
	void OnClick(){
		//通知父物体打开合成面板
		Mother.SendMessage ("OpenCreate",MyNum);
	}
	
	
	
}
