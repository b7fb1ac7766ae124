/*
 * Runs a rage mode driven by the static gauge cuntadd, which GetLuQi fills toward cuntH (100).
 * When the gauge is full, FixedUpdate shows the huoyan flames. StartBaoZou then swaps the normal
 * objects for the rage objects, disables PlayerControl and plays the rage clip. While rage is
 * active, the gauge drains each fixed step, and StopBaoZou restores the objects, the control and
 * the old clip once it reaches 0.
 */
using UnityEngine;

public class BaoZouControl : MonoBehaviour {
	public GameObject[] normalObj;
	public GameObject[] baozouObj;
	public PlayerControl player;
	public GameObject[] huoyan;
	private float cutspeed=0.2f;
	public static float cuntadd;
	private static float cuntH=100;
	public static bool isBaozou;
	public static int addbeishu=1;
	public UISlider sider;
	public AudioClip baozou;
	private AudioClip old;
	private AudioSource audios;
	// Use this for initialization
	void Start () {
		cuntadd=0;
		audios=GameObject.Find("Audio").audio;
		old=audios.clip;
	}

	void StartBaoZou(){
		if(cuntadd>=cuntH&&MessionControl.hadstart){
			Shows(true);
			isBaozou=true;
			huoyan[0].SetActive(false);
			huoyan[1].SetActive(false);
			MessionControl.baozou++;
			audios.clip=baozou;
			audios.Play();
		}
	}
	void Shows(bool baozou){
		if(baozou){
			player.enabled=false;
		}else{
			player.enabled=true;
		}
		for(int i=0;i<normalObj.Length;i++){
			if(baozou){
				normalObj[i].SetActive(false);
			}else{
				normalObj[i].SetActive(true);
			}
		}
		for(int i=0;i<baozouObj.Length;i++){
			if(baozou){
				baozouObj[i].SetActive(true);
			}else{
				baozouObj[i].SetActive(false);
			}
		}
	}
	void FixedUpdate () {
		if(isBaozou){
			if(!MessionControl.gonextpoint){
				// The gauge drops 0.2 per fixed step, so a full gauge lasts 500 steps. Draining
				// pauses while MessionControl.gonextpoint is set.
				cuntadd=Mathf.MoveTowards(cuntadd,0,cutspeed);
			}
			if(cuntadd<=0){
				StopBaoZou();
			}
		}else{
			if(cuntadd>=cuntH&&!huoyan[0].activeInHierarchy){
				huoyan[0].SetActive(true);
				huoyan[1].SetActive(true);
			}
		}
		if(cuntadd<cuntH&&huoyan[0].activeInHierarchy){
			huoyan[0].SetActive(false);
			huoyan[1].SetActive(false);
		}
		sider.sliderValue=cuntadd/cuntH;
	}
	private static float LastTimeRecord;
	/// <summary>
	/// Gains are accepted at most once per second. A head hit adds 2*addbeishu, capped at cuntH,
	/// and raises the multiplier up to 5. Any other hit adds 1 and resets the multiplier to 0.
	/// Starting from 1, head hits add 2, 4, 6, 8, 10, then 10 each time. After a body hit, the next
	/// head hit adds 0 and only raises the multiplier to 1.
	/// </summary>
	public static void GetLuQi(bool ishead){
		if(!isBaozou){
			if(Time.time>LastTimeRecord+1){
				if(ishead){
					cuntadd+=2*addbeishu;
					if(cuntadd>=cuntH){
						cuntadd=cuntH;
					}
					if(addbeishu<5){
						addbeishu ++;
					}
				}else{
					addbeishu=0;
					cuntadd++;
				}
				LastTimeRecord=Time.time;
			}
		}

	}

	public void StopBaoZou(){
		isBaozou=false;
		addbeishu=1;
		Shows(false);
		audios.clip=old;
		audios.Play();
	}
}
