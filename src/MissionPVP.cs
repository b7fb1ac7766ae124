/*
 * Runs a staged mission in which the player walks a path from one stage to the next. Start fills
 * the shared MessionJianMie.zembineNames table, places the player at point1[0] and asks the first
 * stage's spawn points for a disabled batch. Update enables that batch once
 * MessionControl.hadstart is set and asks for one enemy per destroyed one until
 * EnemyNum*MonsterCunt are counted. It then picks the stage's exit path and waits for
 * MessionControl.gonextpoint. While that flag is set, MoveAction carries the player along
 * controlPath and starts a countdown on arrival, after which Update turns him to the end point's
 * facing and requests the next stage's enemies. The enemies themselves are created by the spawn
 * point objects, which receive a CreatEnemys message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Staged mission (the arena): spawn points create enemies, the player walks a path between stages
/// with countdowns, round a circuit of stages until he falls.
/// </summary>
public class MissionPVP : MonoBehaviour {
	
	/// <summary>
	/// Multiplied by EnemyNum into the per-stage quota, e.g. 20 * 4 = 80 requests.
	/// </summary>
	public int MonsterCunt = 4;	// 每次刷新波数
	/// <summary>
	/// Filled only through GetObj; startTalk assumes each entry has an EnemyControl.
	/// </summary>
	public List<GameObject> Obj = new List<GameObject>();
	public GameObject[] Enmy;				// 怪物数组
	/// <summary>
	/// These arrays hold the objects CreatEnemy sends CreatEnemys to, one array per stage: points
	/// for stage 0, points2 for stage 1, up to points14 for stage 13.
	/// </summary>
	public Transform[] points;				// 怪物移动路线1
	public Transform[] points2;				// 怪物移动路线2
	public Transform[] points3;				// 怪物移动路线3
	public Transform[] points4;				// 怪物移动路线4
	public Transform[] points5;				// 怪物移动路线5
	public Transform[] points6;				// 怪物移动路线6
	public Transform[] points7;				// 怪物移动路线7
	public Transform[] points8;				// 怪物移动路线8
	public Transform[] points9;				// 怪物移动路线9
	public Transform[] points10;				// 怪物移动路线10
	public Transform[] points11;				// 怪物移动路线11
	public Transform[] points12;				// 怪物移动路线12
	public Transform[] points13;				// 怪物移动路线13
	public Transform[] points14;				// 怪物移动路线14
	public Transform[] points15;				// 怪物移动路线15
	
	public int EnemyNum = 20;		//生成怪物几个
	
	public int missionType = 1;					// 1 防守。
	public Transform Player;						// 角色
	private PlayerControl plc;
	/// <summary>
	/// Highest stage index; JMcunt wraps to 0 when it passes this value.
	/// </summary>
	public int yidongcunt;
	
	public MessionControl mession;
	/// <summary>
	/// Current stage index; selects the spawn point array and, once the stage is cleared, the exit
	/// path.
	/// </summary>
	public int JMcunt;
	private int now_monster;
	private float nextdo;
	private bool cando = false;
	private int life_;
	private float mspeed_;
	private int hert_;
	
	public float moveSpeed = 1f;
	/// <summary>
	/// Player paths: when stage JMcunt is cleared, controlPath takes point(JMcunt+1), so only
	/// point1 to point14 are ever walked; point1[0] is also the start position.
	/// </summary>
	public Transform[] point1;
	public Transform[] point2;
	public Transform[] point3;
	public Transform[] point4;
	public Transform[] point5;
	public Transform[] point6;
	public Transform[] point7;
	public Transform[] point8;
	public Transform[] point9;
	public Transform[] point10;
	public Transform[] point11;
	public Transform[] point12;
	public Transform[] point13;
	public Transform[] point14;
	public Transform[] point15;
	public Transform[] point16;
	public float rangeDis = 5f;				// 怪物出生范围参数
	
	private Transform[] controlPath;
	private bool firstDo = true;

	/// <summary>
	/// The player's OBJ child and its camera child, turned back to rest during the walk.
	/// </summary>
	private Transform obj_r;
	private Transform cam_r;
	/// <summary>
	/// Set by MoveAction on arrival; switches Update from walking to turning in place.
	/// </summary>
	private	bool atuchyidongpoint = false;
	public BossShow BOSS;
	/// <summary>
	/// Helper transform placed on the path each frame; the player copies its position and turns
	/// toward its rotation.
	/// </summary>
	public Transform mypoint;
	private float lookAheadAmount = 0.01f;
	private float pathPosition = 0f;		//怪物巡线
	
	private int creatType = 0;
	/// <summary>
	/// Round-robin index sent to the spawn points, wrapped over MessionJianMie.zembineNames and
	/// never reset between stages.
	/// </summary>
	private int dd_ = 0;
	
	/// <summary>
	/// Only arrays with at least two points are drawn, alternating green and blue.
	/// </summary>
	void OnDrawGizmos()
	{
		if(point1.Length > 1)
		{
			iTween.DrawPath(point1,Color.green);
		}
		if(point2.Length > 1)
		{
			iTween.DrawPath(point2,Color.blue);
		}
		if(point3.Length > 1)
		{
			iTween.DrawPath(point3,Color.green);
		}
		if(point4.Length > 1)
		{
			iTween.DrawPath(point4,Color.blue);
		}
		if(point5.Length > 1)
		{
			iTween.DrawPath(point5,Color.green);
		}
		if(point6.Length > 1)
		{
			iTween.DrawPath(point6,Color.blue);
		}
		if(point7.Length > 1)
		{
			iTween.DrawPath(point7,Color.green);
		}
		if(point8.Length > 1)
		{
			iTween.DrawPath(point8,Color.blue);
		}
		if(point9.Length > 1)
		{
			iTween.DrawPath(point9,Color.green);
		}
		if(point10.Length > 1)
		{
			iTween.DrawPath(point10,Color.blue);
		}
		if(point11.Length > 1)
		{
			iTween.DrawPath(point11,Color.green);
		}
		if(point12.Length > 1)
		{
			iTween.DrawPath(point12,Color.blue);
		}
		if(point13.Length > 1)
		{
			iTween.DrawPath(point13,Color.green);
		}
		if(point14.Length > 1)
		{
			iTween.DrawPath(point14,Color.blue);
		}
		if(point15.Length > 1)
		{
			iTween.DrawPath(point15,Color.green);
		}
		if(point16.Length > 1)
		{
			iTween.DrawPath(point16,Color.blue);
		}
	}
	
	/// <summary>
	/// Total kills expected: set at Start and raised by EnemyNum for each timed extra batch.
	/// </summary>
	private int needkill;
	
	void Start () {
		int ddk = 0;
		// MessionJianMie.zembineNames is static and shared; it is refilled with every ZembinList
		// entry, keyed 0, 1, 2..., with no standPoint filter.
		MessionJianMie.zembineNames.Clear();
		for(int i = 0;i < ZembinList.Zoms.Count; i ++)
		{
			MessionJianMie.zembineNames.Add(ddk,ZembinList.Zoms[i]);	// 使用到了剿灭的僵尸配置
			ddk ++;
		}
		
		Player 	= GameObject.FindWithTag("Player").transform;
		mession = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
		plc = Player.GetComponent<PlayerControl>();
		Player.position = point1[0].position;
		Player.rotation = point1[0].rotation;
		
		// e.g. 20 * 4 * 3 = 240 when yidongcunt is 3.
		needkill = EnemyNum*MonsterCunt*yidongcunt;
		// The first batch is requested disabled; startTalk enables it after the start.
		CreatEnemy(EnemyNum,"false");
		// Expects an OBJ child holding a camera child; FindChild returns null if either is
		// missing.
		obj_r = Player.FindChild("OBJ");
		cam_r = obj_r.FindChild("camera");
	}
	public void Daojishi()
	{
		// Starts the countdown with the same argument used on most arrivals.
		StartCoroutine(mession.DaoJiShi(20*60));
	}
	private IEnumerator  startTalk()
	{
		// Waits 0.01 s, then turns on the EnemyControl of every enemy registered in Obj.
		yield return new WaitForSeconds(0.01f);
		foreach(GameObject obj_ in Obj)
		 {
			obj_.GetComponent<EnemyControl>().enabled = true;
		 }
		
	}

	void Update () {
		if(firstDo && MessionControl.hadstart)
		{
			// Started by name, so it can also be stopped by name.
			StartCoroutine("startTalk");
			firstDo = false;
		}
		if(Obj.Count > 0)
		{
			for(var i = 0;i < Obj.Count; i++)
			{
				// Each destroyed enemy triggers one active replacement request while fewer than
				// EnemyNum*MonsterCunt have been requested.
				if(Obj[i]==null)
				{
					Obj.RemoveAt(i);
					if(now_monster < EnemyNum*MonsterCunt)
					{
						CreatEnemy(1,"true");
					}
				}
			}
		}
		if(now_monster >= EnemyNum * MonsterCunt && Obj.Count < 1)
		{
			// Stage cleared: quota requested and no enemies left.
			mession.stopC = true;
			// The last stage is the one after JMcunt passes yidongcunt, which the circuit's wrap
			// below never lets it do; missionType 1 would then show the boss, any other value
			// finish the mission.
			if(JMcunt > yidongcunt)
			{
				if(missionType == 1)
				{
					BOSS.BeginShow();
					this.enabled = false;
				}else
				{
					StartCoroutine(mession.GameFinish());
					this.enabled = false;
				}
			}else if(!MessionControl.gonextpoint)
			{
				// Chooses the exit path of the stage just cleared; JMcunt 14 or more keeps the
				// previous path.
				switch(JMcunt)
				{
				case 0:
					controlPath = point1;
					break;
				case 1:
					controlPath = point2;
					break;
				case 2:
					controlPath = point3;
					break;
				case 3:
					controlPath = point4;
					break;
				case 4:
					controlPath = point5;
					break;
				case 5:
					controlPath = point6;
					break;
				case 6:
					controlPath = point7;
					break;
				case 7:
					controlPath = point8;
					break;
				case 8:
					controlPath = point9;
					break;
				case 9:
					controlPath = point10;
					break;
				case 10:
					controlPath = point11;
					break;
				case 11:
					controlPath = point12;
					break;
				case 12:
					controlPath = point13;
					break;
				case 13:
					controlPath = point14;
					break;
				default:
					break;
				}
				// Resetting now_monster makes the clear test false again, so this runs once per
				// stage; the walk begins only when MessionControl.gonextpoint turns true, which
				// this class never sets.
				mession.GoNextShow();
				now_monster = 0;
				creatType = 0;
			}
		}
		if(MessionControl.gonextpoint)
		{
			if(atuchyidongpoint)
			{
				// Turns at most 2 degrees per frame toward the facing of the path's last point;
				// once that facing is reached, the stage advances.
				Player.rotation = Quaternion.RotateTowards (Player.rotation,controlPath[controlPath.Length-1].rotation,2f);
				plc.animations.animation.CrossFade("Idle");
				if(Player.rotation == controlPath[controlPath.Length-1].rotation)
				{
					MessionControl.gonextpoint = false;
					atuchyidongpoint = false;
					mession.close_.SetActive(false);
					JMcunt ++;
					// The arena is a circuit: past the last stage JMcunt wraps to stage 0, and the
					// stages go round until the player falls (PvpResult: time survived, kills, rank).
					if(JMcunt > yidongcunt)
					{
						JMcunt = 0;
					}
					// Requested active, so no separate enabling step is needed for later stages.
					CreatEnemy(EnemyNum,"true");
				}
			}else
			{
				// During the walk the OBJ and camera children rotate back toward identity, 2
				// degrees per frame.
				obj_r.localRotation = Quaternion.RotateTowards(obj_r.localRotation,Quaternion.identity,2f);
				cam_r.localRotation = Quaternion.RotateTowards(cam_r.localRotation,Quaternion.identity,2f);
				plc.animations.animation.Play("Run");
				MoveAction();
			}
		}
		// When the countdown reports timeOver with enemies still alive, another active batch is
		// requested; clearing the flag makes this happen once per signal.
		if(mession.timeOver)
		{
			if(Obj.Count > 0)
			{
				CreatEnemy(EnemyNum,"true");
				if(JMcunt == 1)
				{
					// Only at stage 1 is the extra batch taken back out of now_monster, so there
					// it does not count toward the quota; at other stages it does.
					now_monster = now_monster-EnemyNum;
				}
				needkill += EnemyNum;
			}
			mession.timeOver = false;
				
		}
	}
	//自动移动
	private void MoveAction(){
		
		// At moveSpeed 1, progress reaches 0.99 after about 0.99 s; arrival also counts once the
		// player is within 0.2 units of the last point, whichever comes first.
		pathPosition += Time.deltaTime * moveSpeed;
		if (Vector3.Distance(Player.position,controlPath[controlPath.Length-1].position) < 0.2f) 
		{
			atuchyidongpoint = true;
			StartCoroutine(mession.DaoJiShi(20*60));
			pathPosition = 0f;
		}else if (pathPosition >= 0.99f) 
		{
			atuchyidongpoint = true;
			// Arriving by progress at stage 0 starts the countdown with 30*60 instead of 20*60.
			if(JMcunt == 0)
			{
				StartCoroutine(mession.DaoJiShi(30*60));
			}else
			{
				StartCoroutine(mession.DaoJiShi(20*60));
			}
			pathPosition = 0f;
		}else{
			// pathPosition is below 0.99 here, so the modulo leaves it unchanged; the facing looks
			// 0.01 further along.
			float pathPercent = pathPosition % 1;
			mypoint.position = iTween.PointOnPath(controlPath,pathPercent);
			mypoint.LookAt(iTween.PointOnPath(controlPath,pathPercent + lookAheadAmount));
			
			Player.position = mypoint.position;
			// Position is copied directly, while the facing turns at most 2 degrees per frame.
			Player.rotation = Quaternion.RotateTowards(Player.rotation,mypoint.rotation,2f);
		}
	}
	
	private void GetObj(GameObject obj_)
	{
		// Nothing here calls GetObj; Unity's SendMessage reaches private methods by name, so
		// another object can register an enemy this way.
		Obj.Add(obj_);
	}
	
	//创建怪物
	private void CreatEnemy(int ENum,string active)
	{
		// Sends CreatEnemys to ENum spawn points of stage JMcunt with a string such as
		// "false_null_3": the active flag, the literal null and dd_. Each request counts in
		// now_monster at once, whatever the spawn point does with it; JMcunt 14 or more sends
		// nothing.
		switch(JMcunt)
		{
		case 0:
			for(int i = 0; i < ENum; i ++)
			{
				// Requires a non-empty array for the stage; creatType restarts at 0 only when a
				// stage is cleared.
				points[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				// dd_ wraps at the table's count; with an empty table it stays 0.
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 1:
			for(int i = 0; i < ENum; i ++)
			{
				points2[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points2.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 2:
			for(int i = 0; i < ENum; i ++)
			{
				points3[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points3.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 3:
			for(int i = 0; i < ENum; i ++)
			{
				points4[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points4.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 4:
			for(int i = 0; i < ENum; i ++)
			{
				points5[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points5.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 5:
			for(int i = 0; i < ENum; i ++)
			{
				points6[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points6.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 6:
			for(int i = 0; i < ENum; i ++)
			{
				points7[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points7.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 7:
			for(int i = 0; i < ENum; i ++)
			{
				points8[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points8.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 8:
			for(int i = 0; i < ENum; i ++)
			{
				points9[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points9.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 9:
			for(int i = 0; i < ENum; i ++)
			{
				points10[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points10.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 10:
			for(int i = 0; i < ENum; i ++)
			{
				points11[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points11.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 11:
			for(int i = 0; i < ENum; i ++)
			{
				points12[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points12.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 12:
			for(int i = 0; i < ENum; i ++)
			{
				points13[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points13.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		case 13:
			for(int i = 0; i < ENum; i ++)
			{
				points14[creatType].SendMessage("CreatEnemys",active+"_"+"null"+"_"+dd_);
				now_monster ++;
				creatType ++ ;
				if(creatType >= points14.Length)
				{
					creatType = 0;
				}
				dd_ ++;
				if(dd_ >= MessionJianMie.zembineNames.Count)
				{
					dd_ = 0;
				}
			}
			break;
		default:
			break;
		}
	}
}
