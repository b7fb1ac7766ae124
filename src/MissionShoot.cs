/*
 * Runs a staged shooting mission in which the player stands at a series of points and fights a
 * wave of enemies at each one. A wave ends once a fixed total has been created and all of them are
 * destroyed. Update drives all of it: it starts the opening talk, enables the first wave, replaces
 * destroyed enemies and advances JMcunt when a wave is cleared. While MessionControl.gonextpoint
 * is set, it also moves the player along the next iTween path. CreatEnemy chooses its spawn set
 * from JMcunt, so JMcunt, now_monster and creatType must be reset together between waves.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionShoot : MonoBehaviour {
	public GameObject[] Enmy;
	public Transform[] points1;
	public Transform[] points2;
	public Transform[] points3;
	public Transform Player;
	PlayerControl plc;
	public float moveSpeed=0.2f;
	public int EnemyNum=8;
	public Transform[] yidongpoint;
	public Transform[] movepoint1;
	public Transform[] movepoint2;
	/// <summary>
	/// Index of the current stand point and wave. It selects the spawn array in CreatEnemy, the
	/// path taken after a clear and the target rotation in yidongpoint.
	/// </summary>
	public int JMcunt;

	private List<GameObject> Obj=new List<GameObject>();
	private bool firstDo=true;

	private Transform[] controlPath;
	MessionControl mession;

	/// <summary>
	/// Set when MoveAction reaches the end of the path; it switches Update from moving along the
	/// path to turning toward the stand point's rotation.
	/// </summary>
	bool atuchyidongpoint;

	/// <summary>
	/// Count of enemies created in the current wave, replacements included; it is reset to 0 when a
	/// wave is cleared.
	/// </summary>
	int now_monster;

	public int missionType;
	float lookAheadAmount =0.01f;

	Transform obj_r;
	Transform cam_r;
	void OnDrawGizmos(){
		iTween.DrawPath( movepoint1,Color.green );
		iTween.DrawPath( movepoint2,Color.blue );
	}

	// Use this for initialization
	void Start () {
		int j = 0;
		// Rebuilds the shared dictionary with keys 0 to Count-1, so CreatEnemy can pick a random
		// key with Random.Range(0, Count).
		MessionJianMie.zembineNames.Clear ();
		for (int i = 0; i < ZembinList.Zoms.Count; i++) {		
			MessionJianMie.zembineNames.Add(j, ZembinList.Zoms[i]);
			j++;
		}
		Player = GameObject.FindWithTag ("Player").transform;
		plc=Player.GetComponent<PlayerControl>();
		mession=GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
		// The first wave is created before the mission starts, and Update switches on its
		// EnemyShoot components once MessionControl.hadstart is set.
		CreatEnemy (EnemyNum,false);
		Player.position = yidongpoint [0].position;
		Player.rotation = yidongpoint [0].rotation;
		obj_r=Player.FindChild("OBJ");
		cam_r= obj_r.FindChild("camera");
	}
	int creatType;
	void Update () {
		if(firstDo){
			if(MessionControl.hadstart){
				switch(MessionControl.StartType){
				case 31:
					StartCoroutine(mession.ShowTalk ("S31_1M=S31_1H"));
					break;
				case 35:
					StartCoroutine (mession.ShowTalk ("S35_1W=S35_1H=S35_2W=S35_2H"));
					break;
				case 36:
					StartCoroutine(mession.ShowTalk ("S36_1W=S36_1H"));
					break;
				case 41:
					StartCoroutine (mession.ShowTalk ("S41_1H=S41_1W"));
					break;
				case 46:
					StartCoroutine(mession.ShowTalk ("S46_1H=S46_1W=S46_2W=S46_2H"));
					break;
				case 47:
					StartCoroutine (mession.ShowTalk ("S47_1M=S47_1H=S47_2H=S47_2M"));
					break;
				case 56:
					StartCoroutine (mession.ShowTalk ("S56_1M=S56_1H"));
					break;
				default :
					break;
				}
				foreach(var obj in Obj){
					obj.GetComponent<EnemyShoot>().enabled = true;
				}
				firstDo=false;
			}
		}
		//删除死掉的怪物
		if(Obj.Count>0){
			// A null entry is an enemy that has been destroyed. Each one is removed and, until
			// EnemyNum*2 enemies have been created, replaced by one enabled enemy: with EnemyNum
			// 8, eight spawn at once and eight more arrive one per death.
			for(int i=0;i<Obj.Count;i++){
				if(Obj[i]==null){
					Obj.RemoveAt(i);
					if(now_monster<EnemyNum*2){
						CreatEnemy(1,true);
					}
				}
			}
		}
		//所有怪物都死了以后执行
		if(now_monster>=EnemyNum*2 && Obj.Count<1 ){
			mession.stopC=true;
			// The mission ends after the last stand point: with four yidongpoint entries this
			// happens once JMcunt exceeds 2, that is, after the wave created at JMcunt 2 is
			// cleared.
			if(JMcunt>yidongpoint.Length-2){
				StartCoroutine(mession.GameFinish());
				foreach(var obj in Obj){
					obj.GetComponent<EnemyShoot>().enabled = false;
				}
				this.enabled=false;
			}else{
				if(MessionControl.gonextpoint==false){
					// Only JMcunt 0 and 1 choose a path. The wave created below stays disabled
					// until MoveAction arrives, and because it makes Obj non-empty, this block
					// does not run again until that wave is cleared.
					if(JMcunt==0){
						switch(this.missionType){
						case 6:
							StartCoroutine(mession.ShowTalk("S6_3H"));
							break;
						}
						controlPath=movepoint1;
					}else if(JMcunt==1){
						controlPath=movepoint2;
					}
					mession.GoNextShow ();
					now_monster = 0;
					creatType = 0;
					JMcunt++;
					CreatEnemy (EnemyNum,false);
				}
			}
		}
		//可以移动到下一个点上以后执行的脚步等等。
		if(MessionControl.gonextpoint){
			if(atuchyidongpoint){
				// Turns the player at most 2 degrees per frame; once the stand point's rotation is
				// reached, the move is over and the flags are cleared.
				Player.rotation = Quaternion.RotateTowards(Player.rotation, yidongpoint[JMcunt].rotation, 2f);
				plc.animations.animation.CrossFade("Idle");
				if(Player.rotation==yidongpoint[JMcunt].rotation){
					MessionControl.gonextpoint=false;
					atuchyidongpoint=false;
				}
			}else{
				// Brings the OBJ and camera children back to their rest orientation while the body
				// follows the path.
				obj_r.localRotation = Quaternion.RotateTowards(obj_r.localRotation, Quaternion.identity, 2f);
				cam_r.localRotation = Quaternion.RotateTowards(cam_r.localRotation, Quaternion.identity, 2f);
				plc.animations.animation.Play("Run");
				MoveAction();
			}
		}
	}

	void MoveAction ()
	{
			// pathPosition is the fraction of the path covered; at moveSpeed 0.2 it passes 0.99
			// after about 4.95 seconds.
			pathPosition += Time.deltaTime * moveSpeed;
			if(pathPosition>=0.99f){
				// On arrival the waiting wave is enabled and pathPosition is reset for the next
				// path.
				atuchyidongpoint=true;
				foreach(var obj in Obj){
					obj.GetComponent<EnemyShoot>().enabled = true;
				}
				mession.close_.SetActive(false);
				pathPosition=0;
			}else{
				float cycle_inTime = pathPosition % 1f;
				Player.position =  iTween.PointOnPath(controlPath, cycle_inTime);
				// Faces a point 0.01 further along the path so the player looks in the direction
				// of travel.
				Player.LookAt(iTween.PointOnPath(controlPath,cycle_inTime+lookAheadAmount));
			}
	}
	
	private float pathPosition;

	//创建怪物
	void CreatEnemy(int ENum,bool active){
		GameObject g=null;
		if(JMcunt==2){
			for(int i=0;i<ENum;i++){
				Vector3 Pos=points3[creatType].position;
				g=Instantiate(Enmy[Random.Range(0,Enmy.Length)],Pos, Quaternion.identity) as GameObject;
				Obj.Add(g);
				EnemyShoot ens=g.GetComponent<EnemyShoot>();
			
				ens.movePoints=points3[creatType].GetComponent<PointColor>().points;

				int u=Random.Range(0,MessionJianMie.zembineNames.Count);
				ens.Life=ZombiesMES.Zoms[MessionJianMie.zembineNames[u].zombiesId].hp;
				ens.attackHert=ZombiesMES.Zoms[MessionJianMie.zembineNames[u].zombiesId].dps;
				if(active){
					ens.enabled=active;
				}
				now_monster++;
				// creatType walks the spawn points round-robin and carries over between calls.
				// With three points and ENum 8 the indexes are 0,1,2,0,1,2,0,1, and the next
				// replacement uses index 2.
				creatType++;
				if(creatType>=points3.Length){
					creatType=0;
				}
			}
		}else if(JMcunt==1){
			for(int i=0;i<ENum;i++){
				Vector3 Pos=points2[creatType].position;
				g=Instantiate(Enmy[Random.Range(0,Enmy.Length)],Pos, Quaternion.identity) as GameObject;
				Obj.Add(g);
				EnemyShoot ens=g.GetComponent<EnemyShoot>();

				ens.movePoints=points2[creatType].GetComponent<PointColor>().points;
				int u=Random.Range(0,MessionJianMie.zembineNames.Count);
				ens.Life=ZombiesMES.Zoms[MessionJianMie.zembineNames[u].zombiesId].hp;
				ens.attackHert=ZombiesMES.Zoms[MessionJianMie.zembineNames[u].zombiesId].dps;
				if(active){
					ens.enabled=active;
				}
				now_monster++;
				creatType++;
				if(creatType>=points2.Length){
					creatType=0;
				}
			}
		}else if(JMcunt==0){
			for(int i=0;i<ENum;i++){
				Vector3 Pos=points1[creatType].position;
				g=Instantiate(Enmy[Random.Range(0,Enmy.Length)],Pos, Quaternion.identity) as GameObject;
				Obj.Add(g);
				EnemyShoot ens=g.GetComponent<EnemyShoot>();

				ens.movePoints=points1[creatType].GetComponent<PointColor>().points;
				int u=Random.Range(0,MessionJianMie.zembineNames.Count);
				ens.Life=ZombiesMES.Zoms[MessionJianMie.zembineNames[u].zombiesId].hp;
				ens.attackHert=ZombiesMES.Zoms[MessionJianMie.zembineNames[u].zombiesId].dps;
				if(active){
					ens.enabled=active;
				}
				now_monster++;
				creatType++;
				if(creatType>=points1.Length){
					creatType=0;
				}
			}
		}
		print(JMcunt+"Jmcunt");

	}
}
