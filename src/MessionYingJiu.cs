/*
 * Runs a mission in which spawned enemies target the tager transform, which walks one of three
 * paths between stages while its YingJiu life is watched. Start places the player and creates a
 * first batch with its AI disabled. Update enables that batch once MessionControl.hadstart is set.
 * It then replaces each destroyed enemy until monster_cunt*波数 spawns are counted, and after that
 * starts the next move or finishes the mission. MoveAction carries tager along controlPath and
 * re-enables every enemy on arrival; CreatEnemy shares the stage index nowCS, the round-robin
 * counters creatType and dd, and the per-stage zombie table with Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessionYingJiu : MonoBehaviour {
	
	public float moveSpeed = 0.2f;
	public GameObject[] Enmy;
	public Transform[] creatpoints1;		// 出口 1
	public Transform[] creatpoints2;		// 出口 2
	public Transform[] creatpoints3;		// 出口 3
	public Transform[] creatpoints4;		// 出口 4
	
	/// <summary>
	/// Moved along controlPath by MoveAction; every spawned enemy is given this transform as its
	/// target, not the player.
	/// </summary>
	public Transform tager;		
	public MessionControl mession;
	private int now_monster;
	/// <summary>
	/// Per-stage spawn quota is monster_cunt * 波数, e.g. 20 * 2 = 40 with the defaults.
	/// </summary>
	public int 波数 = 2;
	public int monster_cunt = 20;
	private float nextdo;
	public Transform Player;
	private PlayerControl plc;
	/// <summary>
	/// Number of moves; once nowCS reaches it, the next cleared stage finishes the mission instead
	/// of moving.
	/// </summary>
	public int 移动次数 = 1;
	private int creatType = 0;
	public Transform[] playerpoint;
	
	public YingJiu tagerlife;
	private int life_;
	private float mspeed_;
	private int hert_;
	
	public Transform[] points1;
	public Transform[] points2;
	public Transform[] points3;
	private Transform[] controlPath;
	
	
	/// <summary>
	/// Life of tagerlife at Start, used as the base of the NPClife percentage.
	/// </summary>
	private int oldtagerlife;
	/// <summary>
	/// Count of moves started; CreatEnemy also uses it to pick spawn points and to build the zombie
	/// table.
	/// </summary>
	private int nowCS;
	private bool ismove = false;
	/// <summary>
	/// Live spawned enemies; destroyed ones appear as null entries and are pruned in Update.
	/// </summary>
	private List<GameObject> Obj = new List<GameObject>();
	public float rangeDis = 1f;				// 怪物出生范围参数
	public int missionType = 1;					// 1 防守。
	private bool firstDo = true;
	public Transform body;							// 僵尸模特节点	
	private float lookAheadAmount = 0.01f;
	private float pathPosition = 0f;		//怪物巡线
	/// <summary>
	/// Round-robin index into zembineNames, kept across calls and reset only when the stage
	/// changes.
	/// </summary>
	private int dd = 0;			
	private Dictionary<int, ZembinList> zembineNames = new Dictionary<int, ZembinList>();			// 讲僵尸进行分类
	
	/// <summary>
	/// Stage for which zembineNames was last built; -1 forces a build on the first CreatEnemy call.
	/// </summary>
	private int nowjm = -1;
	
	void OnDrawGizmos(){
		iTween.DrawPath(points1,Color.green);
		iTween.DrawPath(points2,Color.blue);
		iTween.DrawPath(points3,Color.yellow);
	}

	void Start () {
		Player 	= GameObject.FindWithTag("Player").transform;
		mession = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
		// Requires playerpoint to hold at least one entry.
		Player.position = playerpoint[0].position;
		Player.rotation = playerpoint[0].rotation;
		plc = Player.GetComponent<PlayerControl>();
		
		CreatEnemy(monster_cunt,false);
		oldtagerlife = tagerlife.Life;
		
	}

	void Update () {
		if(MessionControl.hadstart && firstDo)
		{
			switch(MessionControl.StartType)
			{
			case 5:
				StartCoroutine(mession.ShowTalk("S5_1H=S5_1M=S5_2H=S5_2M"));
				break;
			case 14:
				StartCoroutine(mession.ShowTalk("S14_1M=S14_1H"));
				break;
			case 24:
				StartCoroutine(mession.ShowTalk("S24_1H=S24_1W=S24_2W"));
				break;
			default:
				break;
			}
			foreach(GameObject obj_ in Obj)
			 {
				if(obj_.GetComponent<EnemyControl>())
				{
					obj_.GetComponent<EnemyControl>().enabled = true;
				}else if(obj_.GetComponent<RavenAI>())
				{
					obj_.GetComponent<RavenAI>().enabled = true;
				}
			 }
			firstDo = false;
		}
		//进行移动
		if(ismove)
		{
			body.animation.Play("run");
			MoveAction();
		}else{							
			if(Obj.Count > 0)
			{
				for(var i = 0;i < Obj.Count; i++)
				{
					// Each destroyed enemy is replaced by one enemy whose AI is already enabled,
					// while the stage quota is not met.
					if(Obj[i]==null)
					{
						Obj.RemoveAt(i);
						if(now_monster < monster_cunt*波数)
						{
							CreatEnemy(1,true);
						}
					}
				}
			}
			if(now_monster >= monster_cunt*波数 && Obj.Count < 1)
			{
				if(移动次数 > nowCS)
				{
					switch(nowCS)
					{
					case 0:
						controlPath = points1;
						break;
					case 1:
						controlPath = points2;
						break;
					case 2:
						controlPath = points3;
						break;
					default:
						break;
					}
					// nowCS is incremented before CreatEnemy, so the new batch uses the next
					// stage's spawn points and zombies (nowCS 0 -> 1 spawns at creatpoints2); it
					// is created disabled and MoveAction enables it on arrival.
					ismove = true;
					nowCS ++ ;
					CreatEnemy(monster_cunt,false);
					// Reset after the batch is created, so that batch does not count toward the
					// new stage's quota; only refills do.
					now_monster = 0;
				}else{
					StartCoroutine(mession.GameFinish());
					// Percentage of the target's starting life left, e.g. 150 of 200 gives 75; the
					// float cast keeps the division from truncating to 0.
					MessionControl.NPClife = (int)((float)tagerlife.Life/oldtagerlife*100f);
					this.enabled = false;
				}
			}
			mession.mubiao.text = "杀死所有僵尸("+ MessionControl.kill_num +"/"+ ((monster_cunt*6))+")";
			// Checked only while tager is not moving.
			if(tagerlife.Life <= 0)
			{
				StartCoroutine(mession.GameOver());
				this.enabled = false;
			}
		}
	}
	
	//自动移动
	private void MoveAction()
	{
		// At moveSpeed 0.2 progress reaches 0.99 after about 4.95 seconds.
		pathPosition += Time.deltaTime * moveSpeed;
		if (pathPosition >= 0.99f) 
		{
			ismove = false;
			foreach(GameObject obj_ in Obj)
			 {
			 	if(obj_ == null) continue;
			 	if(obj_.GetComponent<EnemyControl>())
				{
					 obj_.GetComponent<EnemyControl>().enabled = true;
				}else if(obj_.GetComponent<RavenAI>())
				{
					obj_.GetComponent<RavenAI>().enabled = true;
				}
			 }
			body.animation.CrossFade("aim");
			pathPosition = 0f;
		}else{
			// pathPosition is below 0.99 here, so the modulo leaves it unchanged; the facing looks
			// 0.01 further along the path.
			float pathPercent = pathPosition % 1;
			tager.position = iTween.PointOnPath(controlPath,pathPercent);
			tager.LookAt(iTween.PointOnPath(controlPath,pathPercent + lookAheadAmount));
		}
	}

	
	//创建怪物
	private void CreatEnemy(int ENum,bool active)
	{
		// Rebuild the table only when the stage changed: it gets the ZembinList entries whose
		// standPoint equals nowCS+1, keyed 0, 1, 2..., and both spawn counters restart at 0.
		if(nowCS != nowjm)
		{
			dd = 0;
			creatType = 0;
			int ddk = 0;
		zembineNames.Clear();
		for(int i = 0;i < ZembinList.Zoms.Count; i ++)
		{
			if(ZembinList.Zoms[i].standPoint == nowCS+1)
			{
				zembineNames.Add(ddk,ZembinList.Zoms[i]);
				ddk ++;
			}
		}
		nowjm = nowCS;
		}
		GameObject instObj = null;
		for(int i = 0; i < ENum; i ++)
		{	
			// Random point within rangeDis on x and z around the current spawn point, at its
			// height; creatType cycles through that stage's points. A stage outside 0-3 keeps the
			// origin.
			Vector3 nextVec3 = new Vector3(0,0,0);
			switch(nowCS)
			{
			case 0:
				nextVec3 = new Vector3( Random.Range(creatpoints1[creatType].position.x - rangeDis,creatpoints1[creatType].position.x + rangeDis) , creatpoints1[creatType].position.y , Random.Range(creatpoints1[creatType].position.z - rangeDis,creatpoints1[creatType].position.z + rangeDis));
				
				creatType ++ ;
				if(creatType >= creatpoints1.Length)
				{
					creatType = 0;
				}
				break;
			case 1:
				nextVec3 = new Vector3( Random.Range(creatpoints2[creatType].position.x - rangeDis,creatpoints2[creatType].position.x + rangeDis) , creatpoints2[creatType].position.y , Random.Range(creatpoints2[creatType].position.z - rangeDis,creatpoints2[creatType].position.z + rangeDis));
				
				creatType ++ ;
				if(creatType >= creatpoints2.Length)
				{
					creatType = 0;
				}
				break;
			case 2:
				nextVec3 = new Vector3( Random.Range(creatpoints3[creatType].position.x - rangeDis,creatpoints3[creatType].position.x + rangeDis) , creatpoints3[creatType].position.y , Random.Range(creatpoints3[creatType].position.z - rangeDis,creatpoints3[creatType].position.z + rangeDis));
				
				creatType ++ ;
				if(creatType >= creatpoints3.Length)
				{
					creatType = 0;
				}
				break;
			case 3:
				nextVec3 = new Vector3( Random.Range(creatpoints4[creatType].position.x - rangeDis,creatpoints4[creatType].position.x + rangeDis) , creatpoints4[creatType].position.y , Random.Range(creatpoints4[creatType].position.z - rangeDis,creatpoints4[creatType].position.z + rangeDis));
				
				creatType ++ ;
				if(creatType >= creatpoints4.Length)
				{
					creatType = 0;
				}
				break;
			default:
				break;
			}
			
			// zembineNames must hold key dd, so a stage with no matching zombies throws here.
			instObj = Instantiate(Resources.Load("zembines/" + ZombiesMES.Zoms[zembineNames[dd].zombiesId].modeId), nextVec3,this.transform.rotation) as GameObject;
			Obj.Add(instObj);
			
			if(instObj.GetComponent<EnemyControl>())
			{
				EnemyControl ec = instObj.GetComponent<EnemyControl>();
				ec.Life = ZombiesMES.Zoms[zembineNames[dd].zombiesId].hp;
				ec.attack_hert = ZombiesMES.Zoms[zembineNames[dd].zombiesId].dps;
				// Speed is scaled to 80%, e.g. 5 becomes 4.
				ec.move_speed = ZombiesMES.Zoms[zembineNames[dd].zombiesId].speed * 0.8f;
				ec.player = tager;
				if(active)
				{
					ec.enabled = true;
				}
				// RavenAI spawns skip this increment, so they never count toward the quota.
				now_monster ++;
			}else if(instObj.GetComponent<RavenAI>())
			{
				RavenAI rav = instObj.GetComponent<RavenAI>();
				rav.myPlayer = tager;
				rav.Life = ZombiesMES.Zoms[zembineNames[dd].zombiesId].hp;
				rav.attack_hert = ZombiesMES.Zoms[zembineNames[dd].zombiesId].dps;
				rav.moveSpeed = ZombiesMES.Zoms[zembineNames[dd].zombiesId].speed * 0.8f;
				if(active)
				{
					rav.enabled = true;
				}
			}
			
			dd ++;
			if(dd >= zembineNames.Count)
			{
				dd = 0;
			}
		}
		Debug.Log(移动次数 + "nowCS");
	}
}
