/*
 * Drives one enemy from spawn to removal. Start sets animation speeds and the navigation agent,
 * then the StartMove coroutine shows the body, enables the agent after a delay and sets canmove,
 * which gates most of Update. Each frame Update runs the freeze countdown and a stuck timer, then
 * the death check, then one of three behaviours: barrel throwing (throwBB), wandering (Free) or
 * chasing and attacking the player. Damage comes in through GetHert as "amount_part" strings and
 * goes out through SendMessage("OnHert") strings. LateUpdate animates the self-exploding and worm
 * variants, and BeDie plays the death sequence; for worms it spawns three children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EnemyControl : MonoBehaviour {
	
	/// <summary>
	/// throwGL is the percent chance per attack tick of throwing a barrel; add_len is the
	/// half-width of the square the wandering enemy picks targets in.
	/// </summary>
	public int throwGL=1;	public float add_len=5;
	/// <summary>
	/// move_speed is also the speed restored to the agent at the end of a freeze.
	/// </summary>
	public float move_rate=5;	public float move_speed=2;
	/// <summary>
	/// StopDis is the distance to the player at which chasing stops and attacking begins.
	/// </summary>
	public int Life = 100;	public float StopDis = 8;
	/// <summary>
	/// These flags select the juice-spraying, self-exploding, splitting-worm and dog variants used
	/// in Update, LateUpdate and BeDie.
	/// </summary>
	public bool ifJuice;
	public bool ifSelfBoom;
	public bool ifWorm;
	public bool ifDog;

	/// <summary>
	/// Tinted every LateUpdate when ifSelfBoom is set; index 4 is treated as the core, and BoomMe
	/// hides indices 0, 2, 3 and 4, so at least five entries are needed.
	/// </summary>
	public GameObject[] BoomModel;
	public ParticleSystem BoomJuice;
	public ParticleSystem MyJuice;
	
	/// <summary>
	/// Values this code checks: 2 drops to a crawl on a foot hit, 3 and 4 play a leg-hit animation,
	/// 5 is exempt from the stuck timer and sets killedboss on death, and 6 uses its own animation
	/// names.
	/// </summary>
	public int EnemyType;
	public bool Free;
	public bool throwBB;
	public bool overDestroy;
	public bool isrun;
	public Vector3 move_point;
    private float nextmove;
	
	public Transform player;
	public Transform EnemyBody;
	public bool huanzhuang;
	public AudioClip[] audios;
	public AudioClip[] attack_audios;
	public Transform xuetiao;
    private int oldlife;
    private float oldLength;
	
	private Transform my ;
	private bool isDie;
	
	private NavMeshAgent character;
	
	/// <summary>
	/// The three children spawned by a dying worm; Update destroys this parent once all three are
	/// gone.
	/// </summary>
	private GameObject[] Worm = new GameObject[3];
	
	private bool isAttack ;
	public float StackTimeLimit=20;
	
	private Transform playerpoint;
	
	public ParticleSystem part;
	
	/// <summary>
	/// Remaining freeze time in seconds, counted down in Update while Life is above zero.
	/// </summary>
	private float F_Time=0;
	
	/// <summary>
	/// Latches true the first time isAttack is seen, which switches the stuck timer off for good.
	/// </summary>
	private bool if_isattack;
	private float StackChache =0;

    private Vector3 lastPos;
    private bool WormBirth = false;
    private bool ifExplore;
    public Transform ExploreBone;

    /// <summary>
    /// Seconds of charge for the juice attack; a spray fires once this passes 3.
    /// </summary>
    private float jucieAttack = 0;
    private bool juiceOnTheWay = false;
    /// <summary>
    /// 0 is idle pulsing, 1 is swelling, 2 triggers BoomMe and 3 means it has already fired.
    /// </summary>
    private int BoomStage = 0;
    private float BoomScale = 1;
    private float BoomTarget = 1;
	
	public float attack_speed =2;
    private float nextdo;
	public int attack_hert=10;
	/// <summary>
	/// On death each is tagged "DeadMan" and disabled; index 4 also marks where blood effects
	/// spawn, so at least five entries are needed.
	/// </summary>
	public Collider[] allcolliders;
	public Vector3 tagerpoint;
	
	public GameObject YouTong;
	public float voice_rate=3;
    float nextvoice;
	bool canmove;
	public BarrelBoom youtongbody;
	bool lookplayer;
	/// <summary>
	/// Counts flanking retargets; more than 10 sets lookplayer, which ends flanking.
	/// </summary>
	int findcunt;
	
	public bool isdown;
	
	public GameObject boomblood_worm;
	public GameObject boomblood;
	public GameObject boomblood_ice;
	
	void Start () {
		my = transform;
		// Animation speeds are set once here; for type 6, walk, attack and idle each get their own
		// random speed between 0.8 and 1.4.
		if(EnemyType==3)
			EnemyBody.animation["run"].speed=0.8f;
		if(ifDog)
		{
			EnemyBody.animation["walk"].speed=1.5f;
			EnemyBody.animation["attack1"].speed=1.3f;
			attack_speed=0.5f;
		}
		else
		{
			EnemyBody.animation["walk"].speed=1.2f;		
		}
		if(EnemyType==6)
		{
			EnemyBody.animation["walk"].speed=UnityEngine.Random.Range(0.8f,1.4f);
			EnemyBody.animation["attack"].speed=UnityEngine.Random.Range(0.8f,1.4f);
			EnemyBody.animation["idle"].speed=UnityEngine.Random.Range(0.8f,1.4f);
		}
		if(ifJuice)
		{
			
			EnemyBody.animation["hit"].speed=0.7f;
		}
		character=GetComponent<NavMeshAgent>();
		// player may be assigned from outside, as BeDie does for worm children; playerpoint is
		// looked up by tag either way.
		if(player==null)
			player = GameObject.FindWithTag("Player").transform;
		// The spawn position becomes the anchor for wandering targets.
		move_point=my.position;
		playerpoint= GameObject.FindWithTag("Player").transform;
		character.speed=move_speed;
        if (xuetiao != null)
        {
            // Baseline for the health bar: its width is scaled by Life over this starting value.
            oldlife = Life;
            oldLength = xuetiao.localScale.x;
        }
		tagerpoint=my.position;
		StartCoroutine("StartMove");
	}
	
	/// <summary>
	/// Stores the freeze duration and broadcasts "Freezed" down the hierarchy; Update then does the
	/// countdown and the stopping.
	/// </summary>
	void Frezee2(float FrezeeTime)
	{
		F_Time = FrezeeTime;
		BroadcastMessage("Freezed",FrezeeTime);
	}
	
	IEnumerator StartMove()
	{
		if(part!=null)
			part.Play();
		// Type 6 skips the first one-second wait and appears sooner.
		if(EnemyType!=6)
			yield return new WaitForSeconds(1);
		EnemyBody.gameObject.SetActive(true);
        if (xuetiao != null)
            xuetiao.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// The agent is enabled only after the body is visible, and canmove is set last, so
		// Update's movement logic waits for the whole sequence.
		character.enabled=true;
		if(!Free)
		{
			if(throwBB)
			{
				character.SetDestination(playerpoint.position);
			}
			else
			{
				character.SetDestination(player.position);
			}
		}
		canmove=true;
	}

    void LateUpdate()
    {
        if (ifExplore)
        {
            // Worm burst: the bone grows by 13 units per second until it reaches 3, so starting
            // from 0.2 this takes about 0.22 s; then it resets and the body is hidden.
            if (ExploreBone.transform.localScale.x < 3)
            {
                ExploreBone.transform.localScale = new Vector3(
                    ExploreBone.transform.localScale.x + Time.deltaTime * 13,
                    ExploreBone.transform.localScale.x + Time.deltaTime * 13,
                    ExploreBone.transform.localScale.x + Time.deltaTime * 13);
            }
            else
            {
                ExploreBone.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                ifExplore = false;
                EnemyBody.gameObject.SetActive(false);
            }
        }

		if(ifSelfBoom)
		{
			for(int i =0;i<BoomModel.Length;i++)
			{
				if(BoomStage==0)
				{
				    // At BoomScale 1 the tint is (0.45, 0.5, 0.35), and it brightens as the scale
				    // grows.
				    BoomModel[i].renderer.material.SetColor("_Color",new Color(BoomScale*0.45f,BoomScale*0.5f,BoomScale*0.35f,1));
				}
				else if(BoomStage==1)
				{
					BoomModel[i].renderer.material.SetColor("_Color",new Color(0.4f+BoomScale*0.05f,0.4f+BoomScale*0.1f,0.3f+BoomScale*0.05f,1));
				}
				// _Amount follows BoomScale linearly: at 1 it is 0.1 and at 2.5 it is 0.4.
				BoomModel[i].renderer.material.SetFloat("_Amount",-0.1f+BoomScale*0.2f);
				if(BoomStage>=1&&i==4)
				{
					BoomModel[i].renderer.material.SetFloat("_Amount",BoomScale*0.06f);//核心部分
				}
			}
			if(BoomStage==0)
			{
				// Stage 0 closes 30% of the gap to BoomTarget each frame, and once within 0.1 it
				// picks a new target between 0.6 and 1.4, giving a random pulse.
				if(Mathf.Abs(BoomScale-BoomTarget)<0.1f)
				{

					BoomTarget=1+UnityEngine.Random.Range(-0.4f,0.4f);
				}
				else
				{
					BoomScale+=((BoomTarget-BoomScale)*0.3f);
				}
			}
			else if(BoomStage==1&&!isDie)
			{
				if(!EnemyBody.animation.IsPlaying("idle"))
				{
					EnemyBody.animation.Play("idle");
				}
				isAttack=false;
				// The per-second step is drawn from -2.5 to 4, averaging +0.75, so growing from 1
				// to 2.5 takes about two seconds on average.
				if(BoomScale<2.5f)
				{
					BoomScale+=UnityEngine.Random.Range(-2.5f,4)*Time.deltaTime;
				}
				else
				{
					BoomStage=2;
				}
			}
			else if(BoomStage==2)
			{
				// Moving to stage 3 in the same frame means BoomMe is started only once.
				BoomStage=3;
				if(BoomScale<5)
				{
					BoomScale+=25*Time.deltaTime;
				}
				
				StartCoroutine("BoomMe");
			}
		}
    }
	
	/// <summary>
	/// Bursts the juice effect, then after 0.15 s hides the model parts and runs the same death
	/// bookkeeping as Update, including BeDie; 0.15 s later it damages the player with the "_boom"
	/// kind.
	/// </summary>
	IEnumerator BoomMe()
	{
		isAttack=false;
		BoomJuice.Play();
		yield return new WaitForSeconds(0.15f);
		BoomScale=1;
		BoomModel[0].gameObject.SetActive(false);
		BoomModel[2].gameObject.SetActive(false);
		BoomModel[3].gameObject.SetActive(false);
		BoomModel[4].gameObject.SetActive(false);
        if (xuetiao != null)
            xuetiao.gameObject.SetActive(false);
		MessionControl.kill_num++;//击杀计数
		for(int i =0;i<allcolliders.Length;i++)
		{
			allcolliders[i].gameObject.tag="DeadMan";
			allcolliders[i].enabled=false;
		}
		character.Stop();
		isDie=true;
		my.Find("plane").gameObject.SetActive(false);
		StartCoroutine(BeDie());
		StackChache=0;
		yield return new WaitForSeconds(0.15f);
		// Damage string format is "amount_kind"; for example, attack_hert 10 gives "10_boom".
		player.SendMessage("OnHert",attack_hert+"_boom");
	}
	
	void Update () {
        // Unity compares destroyed objects as equal to null, so this fires once all three worm
        // children have been destroyed after spawning.
        if (WormBirth&&Worm[0] == null && Worm[1] == null && Worm[2] == null)
        {
            Destroy(gameObject);
        }

        if (F_Time > 0)
        {
            if (Life > 0)
            {
                F_Time -= Time.deltaTime; 
            }
            // The enemy is held still while more than 0.5 s of freeze remains; in the last half
            // second the agent speed returns, so a 3 s freeze stops it for about 2.5 s.
            if (F_Time > 0.5f)
            {
                character.speed = 0; 
                EnemyBody.animation.Stop(); 
            }
            else
                character.speed = move_speed;

        }


        if (isAttack)
        {
            if_isattack = true;
        }
        
		// An enemy that has never attacked dies after StackTimeLimit seconds (20 by default), with
		// the same bookkeeping as a kill; type 5 is exempt.
		if(!if_isattack&&EnemyType!=5&&!isDie)//计时自杀部分
		{	
			if(StackChache<StackTimeLimit)
				StackChache+=Time.deltaTime;
			else
			{
				if(F_Time>0)
				{
					BroadcastMessage("Freezed",10f);
				}
                if (xuetiao != null)
                    xuetiao.gameObject.SetActive(false);
				StopCoroutine("AttactHert");
				MessionControl.kill_num++;//击杀计数
				for(int i =0;i<allcolliders.Length;i++)
				{
					allcolliders[i].gameObject.tag="DeadMan";
					allcolliders[i].enabled=false;
				}
				character.Stop();
				isDie=true;
				my.Find("plane").gameObject.SetActive(false);
				StartCoroutine(BeDie());
				StackChache=0;
				// Returning here skips the rest of the frame once the enemy is dead.
				return;
			}
		}






        if (!isDie &&canmove)
        {
            if (Life <= 0)
            {
                if (F_Time > 0)
                {
                    BroadcastMessage("Freezed", 10f);
                }
                if (xuetiao != null)
                    xuetiao.gameObject.SetActive(false);
                StopCoroutine("AttactHert");
                MessionControl.kill_num++;//击杀计数
                for (int i = 0; i < allcolliders.Length; i++)
                {
                    allcolliders[i].gameObject.tag = "DeadMan";
                    allcolliders[i].enabled = false;
                }
                character.Stop();
                isDie = true;
                my.Find("plane").gameObject.SetActive(false);
                StartCoroutine(BeDie());
                return;
            }


            if (xuetiao != null && GameObject.FindWithTag("MainCamera"))
            {
                xuetiao.LookAt(Camera.main.transform);
                // For example, oldLength 2, oldlife 100 and Life 40 give a bar width of 0.8.
                xuetiao.localScale = new Vector3(oldLength * Life / (oldlife * 1f), xuetiao.localScale.y, 1);

            }
            // Measured before any retargeting in this frame, so the branches below use last
            // frame's target.
            float leftToTagerpoint = Vector3.Distance(my.position, tagerpoint);
		    if(MessionControl.hadstart)
		    {
				// Barrel carrier: it dies when its held barrel's life reaches zero and chases the
				// player until within StopDis.
				if(throwBB)
				{
				    if(youtongbody.life<=0)
					{
						Life=0;
					}
					tagerpoint=playerpoint.position;
					float leftToTarget = Vector3.Distance(my.position,playerpoint.position);
					if(leftToTarget<StopDis)
					{
						if(Time.time > nextdo)
						{
							nextdo = Time.time + attack_speed;
                            // Range(0,100) on ints returns 0 to 99, so throwGL 1 means a 1% chance
                            // per attack tick; a throw hides the held barrel and spawns a YouTong
                            // 4 units above the enemy.
                            if (UnityEngine.Random.Range(0, 100) < throwGL)
                            {
                                my.LookAt(new Vector3(playerpoint.position.x, my.position.y, playerpoint.position.z));
                                EnemyBody.animation.Play("attack2");
                                if (youtongbody != null && EnemyBody != null)
                                {
                                    youtongbody.gameObject.SetActive(false);
                                }
                                Instantiate(YouTong, new Vector3(my.position.x, my.position.y + 4, my.position.z), Quaternion.identity);
                            }
						    character.Stop();
							
						}
						EnemyBody.animation.CrossFadeQueued("idle3");	
						// The held barrel reappears only after the attack2 animation has finished.
						if(youtongbody!=null&&EnemyBody!=null&&!youtongbody.gameObject.activeInHierarchy&&!EnemyBody.animation.IsPlaying("attack2"))
						{
							youtongbody.gameObject.SetActive(true);				
						}
					}
					else
					{
						EnemyBody.animation.CrossFade("walk");
					}
				}
	            else if(Free)
	            {
		            if(Time.time > nextmove)
		            {
					    // The wait between new wander points runs from move_rate to twice
					    // move_rate, so 5 gives 5 to 10 seconds; the point lies in a square of
					    // side 2*add_len around move_point.
					    nextmove = Time.time + move_rate+UnityEngine.Random.Range(0,move_rate);//随机游荡阻塞时间
					    tagerpoint=new Vector3(UnityEngine.Random.Range(move_point.x-add_len,move_point.x+add_len),my.position.y,UnityEngine.Random.Range(move_point.z-add_len,move_point.z+add_len));
                        character.SetDestination(tagerpoint);				
				    }
				    if(!EnemyBody.animation.IsPlaying("attack2"))
				    {
								// It plays a moving animation while more than 6 units from the
								// target and an idle animation otherwise.
								if(leftToTagerpoint>6) 
								{//游走
                                    
									if(isdown&&EnemyType==2)
									{
										EnemyBody.animation.CrossFade("clamp");	
									}
									else if(isrun)
									{
										EnemyBody.animation.CrossFade("run");								
									}
									else
									{
										EnemyBody.animation.CrossFade("walk");		
									}
								}
								else//静止
								{
									if(isdown)
									{
										EnemyBody.animation.CrossFade("idle2");
									}
									else
									{
										EnemyBody.animation.CrossFade("idle");
									}
								}
				    }
				}
		
				else
				{
		
					// isAttack is set by the in-range branch below in an earlier frame; attacks
					// are skipped while frozen.
					if(isAttack&&F_Time<=0)//攻击相关动画
					{
						// Enemies flagged overDestroy are removed as soon as they reach attack
						// range, and the mission counters are bumped.
						if(overDestroy)
						{
                            Destroy(gameObject);
                            MessionControl.inzembine++;
							MessionJiShi.overDesNum+=1;
						}
						else if(!ifSelfBoom)
						{		
							if(ifJuice)
							{	
								character.Stop();		
								if(!juiceOnTheWay)
								{
									if(jucieAttack>3)
									{
										EnemyBody.animation.CrossFade("hit");
										StartCoroutine(AttactHert());
										MyJuice.Play();	
										
										jucieAttack=0;
									}
									else
									{
										// Charge time is measured in scaled seconds, so a spray
										// comes about 3 s after reaching range.
										jucieAttack+=Time.deltaTime*Time.timeScale;
										EnemyBody.animation.CrossFadeQueued("idle");	
										
										if(!EnemyBody.animation.IsPlaying("hit"))
										{
											MyJuice.Stop();
										}
									}
								}
						
							}
							else
							{
								if(Time.time > nextdo)
								{
									// The cooldown is attack_speed plus a random offset from -2 to
									// 2, so 2 gives 0 to 4 seconds between strikes.
									nextdo = Time.time + attack_speed+UnityEngine.Random.Range(-2f,2f);
	                                StartCoroutine(AttactHert());
                                    if(EnemyType!=6)
	                                {
										if(isdown)
										{
											EnemyBody.animation.Play("attackb");
										}
										else
										{									
											EnemyBody.animation.Play("attack1");
										}
									}
                                    else
                                    {
                                        EnemyBody.animation.Play("attack");
                                    }
									
	                                // attack_audios holds the attack clip at 0, the death clip at
	                                // 1 and the head-hit clip at 2.
	                                audio.clip = attack_audios[0];
									audio.Play();
								}
								if(EnemyType!=6)
								{
									if(isdown)
									{
										EnemyBody.animation.CrossFadeQueued("idle2");
									}
									else
									{
										EnemyBody.animation.CrossFadeQueued("idle");
									}
								}
								else
									EnemyBody.animation.CrossFadeQueued("idle");
							}
						}
						else if(ifSelfBoom&&BoomStage == 0)
						{
							// A self-exploding enemy starts swelling the first time it reaches
							// attack range.
							BoomStage=1;
						}
				    }
                    
					if(character.enabled)//攻击状态
					{
				    	// Distance is taken to player rather than playerpoint.
				    	float leftToTarget = Vector3.Distance(my.position,player.position);
				   
			    	    if(leftToTarget>StopDis)
			    	    {
							if(Time.time>nextvoice)
							{
								nextvoice=Time.time+ voice_rate;
								// Idle voice: every voice_rate seconds there is a 30% chance of a
								// random clip from audios.
								if(UnityEngine.Random.Range(0,100)<30)
								{
									audio.clip = audios[UnityEngine.Random.Range(0,audios.Length)];
									audio.Play();
								}
							}
			    		
		   					// A juice enemy out of range charges for 3 s while walking, then
		   					// sprays, stops and sets isAttack; it resumes once no animation is
		   					// playing.
		   					if(ifJuice)
				    		{
				    			
				    			juiceOnTheWay  = true;  
								if(!isAttack)
								{
									
									if(jucieAttack>3)
									{
										EnemyBody.animation.CrossFade("hit");
										//计算命中率
										
	
	                                        if (UnityEngine.Random.Range(0f, 100f) > (Mathf.Abs((leftToTarget - StopDis) / (leftToTarget - StopDis)) * 50))
	                                        {
	                                            StartCoroutine(AttactHert());
	                                        }
	                                        
	                                        
		              
				    					MyJuice.Play();		
				    					character.Stop();	
				    					isAttack=true;
				    					
				    					jucieAttack=0;					
				    				}
									else
									{
										jucieAttack+=Time.deltaTime*Time.timeScale;
										if(isrun)
										{
											EnemyBody.animation.CrossFade("run");
										}
										else
										{
											EnemyBody.animation.CrossFade("walk");	
										}
									}
				    			}
				    			else 
				    			{
									if(!EnemyBody.animation.isPlaying)
									{
					  					isAttack=false;
					  					character.Resume();
						  				MyJuice.Stop();
				   					}
				   				}
		    					if(isAttack)
		    					{
									jucieAttack=0;
		    					}
				    		}
							else
							{
								isAttack=false;
								if(isdown&&EnemyType==2)
								{
									EnemyBody.animation.CrossFade("clamp");	
								}
								else if(isrun)
								{
									EnemyBody.animation.CrossFade("run");									
								}
								else
								{
									EnemyBody.animation.CrossFade("walk");		
								}
							}
							if(isrun&&EnemyType!=5&&lookplayer==false)
							{//布置追踪点

                                // Flanking runner: while more than 4 units from its target it
                                // walks there, and if the path cannot end within 3 units of it, it
                                // picks a point offset by whole units from -5 to 4 on each axis.
                                if (leftToTagerpoint > 4)
								{
									if(!ifJuice||!isAttack)
                                    character.destination = tagerpoint;
                                    if (Vector3.Distance(character.pathEndPosition, tagerpoint) > 3)
                                    {
                                        tagerpoint = new Vector3(my.position.x + UnityEngine.Random.Range(-5, 5), my.position.y, my.position.z + UnityEngine.Random.Range(-5, 5));
									}
								}
								else
								{
									float randomtar = UnityEngine.Random.Range(0,leftToTarget);
									// When close, the new target is the midpoint to the player,
									// shifted on each axis by a random amount up to the current
									// distance.
									tagerpoint = new Vector3((my.position.x+player.position.x)*0.5f+(UnityEngine.Random.value<0.5f?-1:1)*randomtar,my.position.y,
                                        (my.position.z + player.position.z) * 0.5f + (UnityEngine.Random.value < 0.5f ? -1 : 1) * randomtar);
									findcunt++;
									if(findcunt>10) 
									{
										lookplayer =true;
									}
								}
								// The angle is measured between the player's facing and the
								// direction from player to enemy; outside a 60-degree cone the
								// runner drops flanking and heads straight for the player.
								if(Vector3.Angle(my.position - player.position , player.forward)>60)
								{
									lookplayer =true;
								}
							}
							else
							{
								if(!ifJuice||!isAttack)
                                    character.destination=player.position;
							}
			    	    }
			            else
			            {
							// In range, it stops and sets isAttack, which the attack branch acts
							// on from the next frame.
							character.Stop();
					        juiceOnTheWay = false;
							isAttack=true;
					    }
	
		    		}
	            }
	        }
		}
    }	

    /// <summary>
    /// Faces the player, waits 0.4 s, and deals damage only if the enemy has not died meanwhile;
    /// juice and self-exploding enemies send the "_juice" kind, others "_zhua".
    /// </summary>
    IEnumerator AttactHert()//对主角造成伤害
    {
        my.LookAt(player);
        yield return new WaitForSeconds(0.4f);
        if (!isDie)
        {
            if (ifJuice||ifSelfBoom)
            {
				player.SendMessage("OnHert", attack_hert + "_juice");
            }
            else
            {
				player.SendMessage("OnHert", attack_hert + "_zhua");
            }
        }
    }
	
	/// <summary>
	/// Expects "amount_part", such as "25_head", which adds one headshot, scores 50 and removes 25
	/// Life; input without an underscore or with a non-numeric amount throws, and an unknown part
	/// scores nothing but still costs Life.
	/// </summary>
	void GetHert(string str)
	{
		if(!isDie)
		{
			
			string[] datainfo = str.Split(new char[]{'_'});
			int hert = Convert.ToInt32(datainfo[0]);
			
			switch(datainfo[1])
			{
				case "head":
						MessionControl.headsoot+=1;
						if(!audio.isPlaying)//头部受到伤害语音
						{
							audio.clip = attack_audios[2];
							audio.Play();
						}
						Score.OldScore+=hert*2;
						
						if(!isdown)
						{
						EnemyBody.animation.CrossFade("hit");
						}	
				break;
				case "body":
						Score.OldScore+=hert;
						if(!isdown)
						{
							if(EnemyType!=6)
							{
					        EnemyBody.animation.CrossFade("hit");
							}
							else
							{
								EnemyBody.animation.CrossFade("hurt");
							}
						}
				break;
				case "foot":
						Score.OldScore+=hert;
						switch(EnemyType)
						{
							case 2:
								// A type 2 enemy hit on the foot drops to a crawl at speed 2.4 and
								// stops running, which changes the animation names used elsewhere.
								if(!isdown)
								{
					            EnemyBody.animation.CrossFade("clamp2");	
								character.speed=2.4f;
								isrun = false;
								isdown = true;
								}
							break;
							case 3:						
								// Types 3 and 4 play leghit and lose their agent for one second.
								StartCoroutine("PlayAnimation","leghit");
							break;
							case 4:
								StartCoroutine("PlayAnimation","leghit");				
							break;
						}
				break;
			}
			MessionControl.get_score = Score.OldScore;
	        Life-=hert;
		  
		    // The bar turns yellow between 40% and 70% of the starting life and red below 40%;
		    // with oldlife 100, Life 50 is yellow and 30 is red, while exactly 40 or 70 leaves the
		    // colour unchanged.
		    if(oldlife*0.4f < Life&& Life<oldlife*0.7f)
		    {       
				if(xuetiao!=null)
					xuetiao.renderer.material.color = Color.yellow; 
		    }
		    else if(Life<oldlife*0.4f)
		    {
				if(xuetiao!=null)
		            xuetiao.renderer.material.color = Color.red; 
		    }

		}
	}
	
	/// <summary>
	/// Plays the death animation and voice, then removes a normal enemy after about 3.1 s; a worm
	/// instead bursts and spawns three children.
	/// </summary>
	IEnumerator BeDie()
	{
		StopCoroutine("AttactHert");
		
		if(EnemyType!=6)
		{
			if(EnemyType==5)
			{
				MessionControl.killedboss=true;
			}
			if(isdown)
			{
				EnemyBody.animation.CrossFade("die2");
			}
			else
			EnemyBody.animation.CrossFade("die3",0.3f);
		}
		else
			EnemyBody.animation.Play("dead");
		//死亡时语音
		
		audio.clip = attack_audios[1];
		audio.Play();//死亡语音
        if(!ifWorm)
        {
            yield return new WaitForSeconds(0.3f);
            // After 0.3 s, types other than 6 get a ZombieDie message, while type 6 spawns worm
            // blood at collider 4.
            if (EnemyType != 6)
            {
				my.SendMessage("ZombieDie");
            }
            else
            {
                Instantiate(boomblood_worm, allcolliders[4].transform.position, Quaternion.identity);
            }
            
			yield return new WaitForSeconds(1.3f);
			EnemyBody.gameObject.SetActive(false);
        }
        else
        {
            // Starts the scale burst that LateUpdate plays.
            ifExplore = true;
            yield return new WaitForSeconds(1.3f);
            my.SendMessage("ZombieDie");
        }

        // If the enemy is still frozen, ice blood is spawned; otherwise normal blood is spawned,
        // except for type 6.
        if (F_Time > 0)
        {
            Instantiate(boomblood_ice, allcolliders[4].transform.position, Quaternion.identity);
        }
        else if (EnemyType != 6)
        {
            Instantiate(boomblood, allcolliders[4].transform.position, Quaternion.identity);
        }
			
        if(!ifWorm)
		{
            yield return new WaitForSeconds(1.5f);
            Destroy(my.gameObject);
        }
        else
        {
            if (!WormBirth)
            {
                // Each child appears after up to 0.2 s, within 3.5 units of the parent, and is
                // given the parent's player.
                for (int i = 0; i <= 2; i++)
                {
                    yield return new WaitForSeconds(UnityEngine.Random.Range(0.0f, 0.2f));
                    Worm[i] = Instantiate(Resources.Load("zembines/40001012"), new Vector3(this.transform.position.x + UnityEngine.Random.Range(-3.5f, 3.5f), this.transform.position.y, this.transform.position.z + UnityEngine.Random.Range(-3.5f, 3.5f)), this.transform.rotation) as GameObject;
                    EnemyControl enemy = Worm[i].GetComponent<EnemyControl>();
                    enemy.player = player;
                    if (MessionControl.attackType == 1)
                    {
                        // When attackType is 1, children get 17% of the parent's starting life and
                        // damage; for example, oldlife 100 gives Life 17.
                        enemy.Life = Mathf.FloorToInt(oldlife * 0.17f);
                        enemy.attack_hert = Mathf.FloorToInt(attack_hert * 0.17f);
                        enemy.attack_speed = 4.0f;
                    }
                    enemy.enabled = true;
                }
                // Set only after all three children exist, so Update cannot destroy the parent
                // before they have spawned.
                WormBirth = true;
            }
		}	
	}
	
	/// <summary>
	/// Disabling the agent for one second holds the enemy in place while the animation plays.
	/// </summary>
	IEnumerator PlayAnimation(string str)
	{
		EnemyBody.animation.CrossFade(str);
		character.enabled=false;
		yield return new WaitForSeconds(1);
		character.enabled=true;
	}

    private static Dictionary<string, int> ge = new Dictionary<string, int>(10);
}
