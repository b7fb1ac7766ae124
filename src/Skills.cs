/*
 * Runs the in-level skill bar of up to four slots and the effects those skills set off. Start
 * fills skill_ID and MySkillNum from the non-empty entries of SlotStatue.SList. GetSkillAction
 * handles a slot press: it checks the stock, starts that slot's cooldown, spends a use and starts
 * the skill's effect, often as a coroutine. Timed skills set the static flags for their duration
 * and claim one of five duration bars through AddBar. FixedUpdate drains the cooldowns into fill
 * amounts, while Update counts the bars down, flashes them and drives the camera shake that the
 * strike skills set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/* 技能管理 脚本 */
public class Skills : MonoBehaviour {

	/// <summary>
	/// Only skill 13 sets this to true and only skill 1 sets it back to false, so it keeps its
	/// value across casts and scenes until one of those two runs.
	/// </summary>
	public static bool ifIce = false;//是否冰冻继承自技能13
	public static int DamageEnhance = 1;//技能5和6作用，伤害倍增
	public static bool UnlimitedBullets = false;//技能6作用
	public static bool ifBaoTou = false;//技能14作用
	/// <summary>
	/// In this class only skills 5 and 6 write this, setting 2 while they run and 0 when they end.
	/// </summary>
	public static int SuperBullet =0;//超级弹夹 技能4

	public GameObject SkillNameObj;
	public UILabel SkillName;
	public Transform pf1, pf2, pf3;//Fly指定点
	public GameObject Cracks;//弹坑
	public UITexture SkillAim1, SkillAim2, SkillAim3; //技能14相关
	public UILabel SkillAimText;
	public GameObject BaoZouCon;//技能7 8 消除暴走值增长的对象
	public GameObject SuperBullets;//超级弹夹技能4
	public GameObject Fly;//技能3
	public GameObject[] Skills_obj;//技能组件
	public ParticleSystem BlueFlame;
	public ParticleSystem RedFlame;//技能6
	public ParticleSystem BaoFlame;//技能7 8
	public ParticleSystem BloodFlash; //回血技能
	public UISprite[] Skills_bar; //技能持续时间动画
	public UILabel[] Skill_time; //技能持续时间动画
	public UITexture[] Skill_bar_icon; //技能持续时间动画图标
	public Transform[] FlyPath; //技能3路径	

	//正在使用的技能清单
	public static Dictionary<int,int> AllSkillUsed= new Dictionary<int, int>();
		
	//技能ID储存
	private List<int> skill_ID = new List<int>();
	private int FlyPathNum =2;

	//技能持续时间的动画效果
	private float[] bar_time = new float[5];
	private float[] bar_time_max = new float[5];
	private float[] bar_T = new float[5];
	private bool[] bar_flash = new bool[5];

	//技能结束重置类型
	private int watchBullet =9;

	//玩家携带技能数量
	public int[] MySkillNum = new int[5];

	//技能冷却时间
	private int[] jiange = new int[]{1,1,1,1};
	private int[] addjiange= new int[4];

	//抖一抖
	private float Shake;
	//无限爆走
	private bool UnlimitedBaoZou=false;
	public UITexture[] skill_icon;
	public UITexture[] skill_icons;
	public UILabel[] skill_num;
	public UILabel[] skill_num2;
	public UISprite[] back;
	public UISprite[] back2;
	public AudioClip[] skillAudio;
	public AudioSource _audio;
	/// <summary>
	/// CamTar is the random offset the camera moves toward and st is the lerp progress to it, from
	/// 0 to 1.
	/// </summary>
	private Vector3 CamTar;
	private float st; //轨迹时机
	public BuySkill buy_skill;

	[HideInInspector]
	public int now_location;//当前使用的技能栏位



	/// <summary>
	/// GetSkillAction does nothing while this is false.
	/// </summary>
	bool cando= true;

	/// <summary>
	/// The static effect flags outlive the scene, so they are reset here. ifIce is not reset.
	/// </summary>
	void Start(){
		//技能重置
		UnlimitedBullets =false;
		SuperBullet =0;
		DamageEnhance =1;
		ifBaoTou = false;
		skill_ID.Clear ();
		AllSkillUsed.Clear ();

		Debug.Log("MessionControl.attackType:"+MessionControl.attackType);

		// Skills load only when attackType is 1; otherwise skill_ID stays empty and all four slots
		// are hidden.
		if(MessionControl.attackType==1)//进入关卡才可以有技能
		{
			// forint packs the non-empty entries into consecutive slots; a sixth non-empty entry
			// would run past the five-element MySkillNum, and only the first four are shown.
			int forint =0;
			foreach(int key in SlotStatue.SList.Keys){

				if(SlotStatue.SList[key].skillId !=0)
				{
					skill_ID.Add(SlotStatue.SList[key].skillId);
					MySkillNum[forint]=SlotStatue.SList[key].count;
					forint++;
				}
			}
		}

		//初始化技能栏位
		for (int i=0; i<4; i++) {
			if(i<skill_ID.Count){
				// Skills 15 and 16 are shown with a count of 1 whatever their stock;
				// GetSkillAction repeats this and never spends them.
				if(skill_ID[i]==15||skill_ID[i]==16)
				{
					MySkillNum[i]=1;
				}
				skill_num[i].transform.parent.gameObject.SetActive(true);
				skill_num2[i].transform.parent.gameObject.SetActive(true);
				skill_num[i].text=MySkillNum[i]+"";
				skill_num2[i].text=MySkillNum[i]+"";
				// Icons come from Resources path "Skills/<id>", the same path AddBar uses for the
				// bar icons.
				skill_icon[i].mainTexture=Resources.Load("Skills/"+skill_ID[i]) as Texture2D;
				skill_icons[i].mainTexture=skill_icon[i].mainTexture;
			}else{
				skill_num[i].transform.parent.gameObject.SetActive(false);
				skill_num2[i].transform.parent.gameObject.SetActive(false);
			}
			
		}

	}

	/// <summary>
	/// A loc flag is true when its slot is ready; while false, the slot's counter drops by one per
	/// physics step and fill = left/total, e.g. jiange 150 after 75 steps gives 0.5. The first step
	/// after load takes each counter from 0 to -1, then clamps it and marks the slot ready.
	/// </summary>
	bool loc1,loc2,loc3,loc4;
	void FixedUpdate(){
		if (!loc1) {
			addjiange [0]--;
			float fillValue = addjiange [0]/(jiange [0]*1f);
			back[0].fillAmount = fillValue;
			back2[0].fillAmount = fillValue;
			if (addjiange [0] <= 0) {
				addjiange [0] = 0;
				loc1 = true;
			}
		}
		if (!loc2) {
			addjiange [1]--;
			float fillValue = addjiange [1]/(jiange [1]*1f);
			back[1].fillAmount = fillValue;
			back2[1].fillAmount = fillValue;
			if (addjiange [1] <= 0) {
				addjiange [1] = 0;
				loc2 = true;
			}
		}
		if (!loc3) {
			addjiange [2]--;
			float fillValue = addjiange [2]/(jiange [2]*1f);
			back[2].fillAmount = fillValue;
			back2[2].fillAmount = fillValue;
			if (addjiange [2] <= 0) {
				addjiange [2] = 0;
				loc3 = true;
			}
		}
		if (!loc4) {
			addjiange [3]--;
			float fillValue = addjiange [3]/(jiange [3]*1f);
			back[3].fillAmount = fillValue;
			back2[3].fillAmount = fillValue;
			if (addjiange [3] <= 0) {
				addjiange [3] = 0;
				loc4 = true;
			}
		}
	}

	void Update(){

		// While the aim overlay is visible it shows a random two-digit percentage each frame.
		if(SkillAim1.gameObject.activeSelf){
			SkillAimText.text =UnityEngine.Random.Range(0,99).ToString("00") + "%";
		}

		if(ifBaoTou){
			SkillAim1.color=new Color(1,1,1,Random.Range(0.3f,1));
			SkillAim2.color=new Color(1,1,1,Random.Range(0.3f,1));
			SkillAim3.color=new Color(1,1,1,Random.Range(0.5f,1));
		}
		
		if (UnlimitedBaoZou) BaoZouControl.cuntadd = 100;//无限爆走中
		

		
		// Once SuperBulletsLaunch switches SuperBullets off, the skill-4 bar is zeroed so it
		// disappears on the next frame.
		if (watchBullet != 9) {
			if (!SuperBullets.gameObject.activeSelf) {
				bar_time [watchBullet] = 0;
				watchBullet = 9;
			}
		}
		
		
		// st grows by Shake*20 per second; when it reaches 1 a new target is picked within
		// ±0.2*Shake, e.g. ±0.6 for Shake 3. When Shake runs out the camera snaps back to its
		// local origin.
		if (Shake > 0) {			
			CamS.transform.localPosition =Vector3.Lerp(CamS.transform.localPosition,CamTar,st);
			
			if(st<1){
				st+=Shake*20*Time.deltaTime;
			}
			else{
				CamTar =new Vector3(Random.Range(-Shake*0.2f,Shake*0.2f),Random.Range(-Shake*0.2f,Shake*0.2f),0);
				st =0;
			}			
			Shake -= 2 * Time.deltaTime;					
			
		} else {
			CamS.transform.localPosition = new Vector3(0, 0, 0);
		}
		
		//技能持续时间计时器
		for (int i=0; i<5; i++) {
			if (Skills_obj [i].gameObject.activeSelf) {
				bar_time [i] -= Time.deltaTime;
				if (bar_time [i] > 0) {
					// The "00" format rounds, so 7.6 seconds shows as "08".
					Skill_time [i].text = bar_time [i].ToString ("00");
					Skills_bar [i].fillAmount = bar_time [i] / bar_time_max [i];
					// In the last five seconds alpha swings between about 0.2 and 1 at a rate of
					// (6 - time left) per second, e.g. 2 at 4 s and 5 at 1 s, so the flashing
					// speeds up.
					if (bar_time [i] < 5) {
						if (bar_flash [i]) {
							if (bar_T [i] > 0.2f) {
								bar_T [i] -= (6 - bar_time [i]) * Time.deltaTime;
							} else {
								bar_flash [i] = false;
							}
							
						} else {
							if (bar_T [i] < 1) {
								bar_T [i] += (6 - bar_time [i]) * Time.deltaTime;
							} else {
								bar_flash [i] = true;
							}
							
						}
						
						Skills_bar [i].color = new Color (1, 1, 1, bar_T [i]);
						Skill_bar_icon [i].color = new Color (1, 1, 1, bar_T [i]);
					}
				} else {
					Skills_obj [i].gameObject.SetActive (false);
				} 
			}
		}
	}
	
	
	//----------------------------以下全是技能功能-----------------------------------
	
	
	
	//击发超级弹夹
	IEnumerator SuperBulletsLaunch(){

		// Switching SuperBullets off at the end is what Update watches in order to clear the bar
		// early.
		SuperBullets.gameObject.SetActive(true);
		Player.SendMessage("SuperActive");
		AddBar (SkillList.SkillsDic[4].keepTime *1f, 4);
		yield return new WaitForSeconds(SkillList.SkillsDic[4].keepTime *1f);
		SuperBullets.gameObject.SetActive(false);		
	}
	
	//空投弹幕 击发
	IEnumerator CallFly(){
		// Turns on every path object, then spawns three Fly objects at pf1, pf2 and pf3 with a
		// stronger shake each time.
		int i=0;
		while(i<FlyPath.Length){
			FlyPath[i].gameObject.SetActive(true);
			i++;
		}
		Instantiate(Fly,pf1.transform.position,Quaternion.identity);
		Shake = 2;
		yield return new WaitForSeconds(0.5f);		
		Instantiate(Fly,pf2.transform.position,Quaternion.identity);
		Shake = 2.5f;
		yield return new WaitForSeconds(0.3f);
		Instantiate(Fly,pf3.transform.position,Quaternion.identity);	
		Shake = 3;
		AddBar (SkillList.SkillsDic[3].keepTime ,3);
		yield return new WaitForSeconds(SkillList.SkillsDic[1].keepTime *1f);
		
	}
	
	
	
	
	//重创火力 	
	IEnumerator Skill5(){	
		// The multiplier and flag are restored only when the wait ends.
		SuperBullet = 2;
		DamageEnhance =2;
		AddBar (SkillList.SkillsDic[5].keepTime*1f,5);
		yield return new WaitForSeconds(SkillList.SkillsDic[5].keepTime *1f);	
		SuperBullet=0;
		DamageEnhance =1;
		
	}
	
	//无尽杀戮
	IEnumerator Skill6(){
		
		SuperBullet =2;
		DamageEnhance=2;
		UnlimitedBullets = true;
		AddBar (SkillList.SkillsDic[6].keepTime *1f,6);
		yield return new WaitForSeconds(SkillList.SkillsDic[6].keepTime *1f);
		// RedFlame is started by GetSkillAction before this coroutine begins and is stopped here.
		RedFlame.Stop();		
		UnlimitedBullets=false;
		SuperBullet =0;
		DamageEnhance=1;
		
	}
	
	//超时暴走
	IEnumerator Skill8(){
		// Unlike skill 7, which fills the value once, this also sets UnlimitedBaoZou so Update
		// keeps cuntadd at 100 for the whole duration.
		BaoZouControl.cuntadd = 100;
		BaoFlame.Play ();
		BaoZouCon.SendMessage("StartBaoZou");
		UnlimitedBaoZou = true;
		AddBar (SkillList.SkillsDic[8].keepTime*1f,8);
		yield return new WaitForSeconds(SkillList.SkillsDic[8].keepTime*1f);		
		UnlimitedBaoZou = false;		
		
	}
	
	//鹰眼
	IEnumerator Skill14(){
		SkillAim1.gameObject.SetActive(true);
		SkillAim2.gameObject.SetActive(true);
		SkillAim3.gameObject.SetActive(true);
		ifBaoTou = true;
		AddBar (SkillList.SkillsDic[14].keepTime*1f,14);
		yield return new WaitForSeconds(SkillList.SkillsDic[14].keepTime*1f);		
		ifBaoTou = false;		
		SkillAim1.gameObject.SetActive(false);
		SkillAim2.gameObject.SetActive(false);
		SkillAim3.gameObject.SetActive(false);
	}


	/// <summary>
	/// Started by name on every cast, and each run hides the name banner three seconds later.
	/// </summary>
	IEnumerator Skill1NameOn(){
		
		yield return new WaitForSeconds(3f);
		SkillNameObj.gameObject.SetActive (false);		
	}


	/// <summary>
	/// Claims the first inactive bar of the five; if all five are active, no bar is shown but the
	/// skill still runs. thisNum picks the icon and marks the bar for skill 4.
	/// </summary>
	void AddBar(float AddTime,int thisNum){
		
		for (int i=0; i<5; i++) {
			if (!Skills_obj [i].gameObject.activeSelf) {
				Skills_obj [i].gameObject.SetActive (true);
				bar_time_max [i] = AddTime;
				bar_time [i] = bar_time_max [i];
				Skill_bar_icon [i].mainTexture=Resources.Load("Skills/"+thisNum) as Texture2D;
				if(thisNum==4)
				{
					watchBullet =i;
					Debug.Log("NUm:"+i);
				}
				break;
			} 
		}
		
	}


	/// <summary>
	/// Picks five random points in a 20 by 20 square around BombArea at height 1 and spawns a
	/// missile at each with a random pitch of -110 to -70 degrees. Explosions and craters then
	/// follow at the same points in order with rising shake; Bomb needs at least three entries.
	/// </summary>
	IEnumerator MisselLaunch(){
		//导弹打击 释放
		
		
		Vector3 BombPoint1 = new Vector3 (UnityEngine.Random.Range(BombArea.position.x-10,BombArea.position.x+10),1,UnityEngine.Random.Range(BombArea.position.z-10,BombArea.position.z+10));
		Vector3 BombPoint2 = new Vector3 (UnityEngine.Random.Range(BombArea.position.x-10,BombArea.position.x+10),1,UnityEngine.Random.Range(BombArea.position.z-10,BombArea.position.z+10));
		Vector3 BombPoint3 = new Vector3 (UnityEngine.Random.Range(BombArea.position.x-10,BombArea.position.x+10),1,UnityEngine.Random.Range(BombArea.position.z-10,BombArea.position.z+10));
		Vector3 BombPoint4 = new Vector3 (UnityEngine.Random.Range(BombArea.position.x-10,BombArea.position.x+10),1,UnityEngine.Random.Range(BombArea.position.z-10,BombArea.position.z+10));
		Vector3 BombPoint5 = new Vector3 (UnityEngine.Random.Range(BombArea.position.x-10,BombArea.position.x+10),1,UnityEngine.Random.Range(BombArea.position.z-10,BombArea.position.z+10));
		
		Instantiate (Missel, BombPoint1, Quaternion.Euler (new Vector3 (UnityEngine.Random.Range (-110f, -70f), UnityEngine.Random.Range (-20f, 20f), UnityEngine.Random.Range (-20f, 20f))));
		yield return new WaitForSeconds(0.2f);
		Instantiate (Missel, BombPoint2, Quaternion.Euler (new Vector3 (UnityEngine.Random.Range (-110f, -70f), UnityEngine.Random.Range (-20f, 20f), UnityEngine.Random.Range (-20f, 20f))));
		yield return new WaitForSeconds(0.3f);
		Instantiate (Missel, BombPoint3, Quaternion.Euler (new Vector3 (UnityEngine.Random.Range (-110f, -70f), UnityEngine.Random.Range (-20f, 20f), UnityEngine.Random.Range (-20f, 20f))));
		Instantiate (Bomb [0], BombPoint1, Quaternion.identity);
		Instantiate (Cracks, BombPoint1, Quaternion.identity);
		Shake = 3;
		yield return new WaitForSeconds(0.1f);
		Instantiate (Missel, BombPoint4, Quaternion.Euler (new Vector3 (UnityEngine.Random.Range (-110f, -70f), UnityEngine.Random.Range (-20f, 20f), UnityEngine.Random.Range (-20f, 20f))));
		yield return new WaitForSeconds(0.2f);
		Instantiate (Missel, BombPoint5, Quaternion.Euler (new Vector3 (UnityEngine.Random.Range (-110f, -70f), UnityEngine.Random.Range (-20f, 20f), UnityEngine.Random.Range (-20f, 20f))));
		Instantiate (Bomb [1], BombPoint2, Quaternion.identity);
		Instantiate (Cracks, BombPoint2, Quaternion.identity);
		Shake = 4;
		yield return new WaitForSeconds(0.3f);
		Instantiate (Bomb [2], BombPoint3, Quaternion.identity);
		Instantiate (Cracks, BombPoint3, Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		Shake = 5;
		Instantiate (Bomb [2], BombPoint4, Quaternion.identity);
		Instantiate (Cracks, BombPoint4, Quaternion.identity);
		yield return new WaitForSeconds(0.2f);
		Instantiate (Bomb [2], BombPoint5, Quaternion.identity);
		Instantiate (Cracks, BombPoint5, Quaternion.identity);
		
	}


	/// <summary>
	/// location must be a filled slot (below skill_ID.Count), or the list index throws.
	/// </summary>
	void GetSkillAction(int location){
		if (cando) {

			now_location=location;
			if(skill_ID[location]==15||skill_ID[location]==16)
			{
				MySkillNum[location]=1;
			}
			//检测技能用量
			if (MySkillNum [location] <= 0) {
				buy_skill.skill_ID=skill_ID[location];
				buy_skill.gameObject.SetActive(true);
				
			}else{




				//发动技能
				switch (location) {
				case 0:
					if (loc1) {
						addjiange [0] = jiange [0] = (int)SkillList.SkillsDic[skill_ID[location]].codeTime*30;
						Debug.Log ("技能1==add:" + addjiange [0] +"   jj:"+jiange [0]);
						loc1 = false;
					} else {
						return;
					}

					break;
				case 1:
					if (loc2) {
						addjiange [1] = jiange [1] = (int)SkillList.SkillsDic[skill_ID[location]].codeTime*30;
						Debug.Log ("技能2==add:" + addjiange [1] +"   jj:"+jiange [1]);
						loc2 = false;
					} else {
						return;
					}

					break;
				case 2:
					if (loc3) {
						addjiange [2] = jiange [2] = (int)SkillList.SkillsDic[skill_ID[location]].codeTime*30;
						Debug.Log ("技能3==add:" + addjiange [2] +"   jj:"+jiange [2]);
						loc3 = false;
					} else {
						return;
					}

					break;
				case 3:
					if (loc4) {
						addjiange [3] = jiange [3] = (int)SkillList.SkillsDic[skill_ID[location]].codeTime*30;
						Debug.Log ("技能4==add:" + addjiange [3] +"   jj:"+jiange [3]);
						loc4 = false;
					} else {
						return;
					}

					break;
				default:
					break;
				}
				
				
				//技能使用减1
				if (MySkillNum [location] > 0) {
					// Skills 15 and 16 are neither spent nor counted in AllSkillUsed.
					if(skill_ID[location]==15||skill_ID[location]==16)
					{
					}else{
						MySkillNum [location]--;
						if (!AllSkillUsed.ContainsKey(skill_ID[location]))
						{
							AllSkillUsed.Add(skill_ID[location],1);
						}
						else
						{
							AllSkillUsed[skill_ID[location]]++;
						}
						
					}
					skill_num[location].text = MySkillNum [location]+"";
					skill_num2[location].text = MySkillNum [location]+"";
					
					// An empty slot is greyed out, and the next press opens the buy panel.
					if (MySkillNum [location] <= 0) {
						skill_icon [location].color = new Color (0.5f, 0.5f, 0.5f, 1f);
						skill_icons [location].color = new Color (0.5f, 0.5f, 0.5f, 1f);
					}
					StartCoroutine ("Skill1NameOn");
					switch (skill_ID [location]) {
					case 1:
						
						Player.SendMessage ("Shootboom");
						// Only "中文" gets the Chinese name; skills 4, 5, 8 and 10 always show it.
						if (Localization.language == "中文") {
							SkillName.text = "手雷投掷";
						} else {
							SkillName.text = "The grenade throwing";
						}
						SkillNameObj.gameObject.SetActive (true);
						ifIce = false;
						break;
					case 2:
						
						if (Localization.language == "中文") {
							SkillName.text = "毁灭打击";
						} else {
							SkillName.text = "The devastation";
						}
						SkillNameObj.gameObject.SetActive (true);
						
						StartCoroutine ("MisselLaunch");
						break;
					case 3:
						
						if (Localization.language == "中文") {
							SkillName.text = "死神天降";
						} else {
							SkillName.text = "Death from heaven";
						}
						SkillNameObj.gameObject.SetActive (true);
						StartCoroutine ("CallFly");
						break;
					case 4:
						SkillName.text = "超级弹夹";
						SkillNameObj.gameObject.SetActive (true);
						StartCoroutine ("SuperBulletsLaunch");
						_audio.clip = skillAudio [1];
						_audio.Play ();
						break;
					case 5:
						SkillName.text = "重创火力";
						SkillNameObj.gameObject.SetActive (true);
						
						StartCoroutine ("Skill5");
						_audio.clip = skillAudio [2];
						_audio.Play ();
						break;
					case 6:
						
						if (Localization.language == "中文") {
							SkillName.text = "无尽杀戮";
						} else {
							SkillName.text = "Endless killings";
						}
						SkillNameObj.gameObject.SetActive (true);
						RedFlame.Play ();
						StartCoroutine ("Skill6");
						_audio.clip = skillAudio [2];
						_audio.Play ();
						break;
					case 7:
						
						if (Localization.language == "中文") {
							SkillName.text = "兴奋剂";
						} else {
							SkillName.text = "Stimulants";
						}
						SkillNameObj.gameObject.SetActive (true);
						// A one-shot fill with no duration bar and no coroutine.
						BaoZouControl.cuntadd = 100;
						BaoFlame.Play ();
						BaoZouCon.SendMessage ("StartBaoZou");
						_audio.clip = skillAudio [4];
						_audio.Play ();
						break;
					case 8:
						SkillName.text = "超时暴走";
						SkillNameObj.gameObject.SetActive (true);
						StartCoroutine ("Skill8");
						_audio.clip = skillAudio [3];
						_audio.Play ();
						break;
					case 9:
						
						break;
					case 10:
						SkillName.text = "止痛药";
						SkillNameObj.gameObject.SetActive (true);
						BloodFlash.Play ();
						// Skill 10 heals 30 and skill 12 sends 30000.
						Player.SendMessage ("AddLife", 30);
						_audio.clip = skillAudio [5];
						_audio.Play ();
						break;
					case 11:
						
						break;
					case 12:
						
						if (Localization.language == "中文") {
							SkillName.text = "医疗包";
						} else {
							SkillName.text = "Medical kits";
						}
						SkillNameObj.gameObject.SetActive (true);
						BloodFlash.Play ();
						Player.SendMessage ("AddLife", 30000);
						_audio.clip = skillAudio [5];
						_audio.Play ();
						break;
					case 13:
						
						if (Localization.language == "中文") {
							SkillName.text = "冰冻手雷";
						} else {
							SkillName.text = "Freezing grenades";
						}
						SkillNameObj.gameObject.SetActive (true);
						Player.SendMessage ("Shootboom");
						ifIce = true;
						break;
					case 14:
						
						if (Localization.language == "中文") {
							SkillName.text = "鹰眼";
						} else {
							SkillName.text = "Eagle eye";
						}
						SkillNameObj.gameObject.SetActive (true);
						StartCoroutine ("Skill14");
						_audio.clip = skillAudio [0];
						_audio.Play ();
						break;
					case 15:
						// Skills 15 and 16 only forward a message to the player, with no banner or
						// sound.
						Player.SendMessage ("StartReload");
						break;
					case 16:
						Player.SendMessage ("ChangeWeapon");
						break;
					default:
						break;
					}
					Debug.Log ("释放技能ID：" + skill_ID [location]);
				}	
			}
		}
	}
	
	/// <summary>
	/// The missile strike's target points are centred on this transform, within ±10 on x and z.
	/// </summary>
	public Transform BombArea;
	/// <summary>
	/// Update writes this transform's local position every frame, so other code's local offsets on
	/// it are overwritten.
	/// </summary>
	public Transform CamS;//技能摄像头
	public GameObject Player;
	public GameObject Missel;//技能2，导弹
	public GameObject[] Bomb;//技能2，炸弹类型	
}
