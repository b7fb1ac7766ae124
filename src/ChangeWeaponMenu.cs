/*
 * Runs a weapon-choice screen with two slots, zhushouId and fushouId, which are kept in statics so
 * other scenes can read them. Slot callbacks spawn the chosen gun model from Resources and slide
 * it in with a TweenPosition, while the previous model slides out and is destroyed; they also fill
 * stat labels from ConfigOfGunBase. Update shows a quit prompt on Escape and, when the static
 * showgun flag is set, refreshes both slot pictures and names once.
 */
using UnityEngine;

public class ChangeWeaponMenu : MonoBehaviour {
	
	public Transform[] points;
	public GameObject menu;
	public GameObject store;
	public TweenPosition pan;
    public UIPanel pan_;
	public TweenPosition old_gun;
	public TweenPosition now_gun;
	/// <summary>
	/// Id of the model now shown; ChangeGunShow skips respawning for the same id, and the slot
	/// callbacks reset it to 0 afterwards, so the next request always respawns.
	/// </summary>
	public static int now_gun_ID;
	private Transform my;
    public static int shou_now = 1;
    private float now_pan;
    private float pan_point;

	public static int zhushouId;
	public static int zhutype;
	public static int fushouId;
	public static int futype;
	public UILabel zhushouMess;
	public UILabel fushouMess;
	public UITexture pic1;
	public UITexture pic2;
	public UILabel name1;
	public UILabel name2;
    public static bool showgun;
    public UILabel[] labels;
    public UILabel[] upgrade;
    public GameObject cantmove;
	void Awake () {
		start_main.scenename="change";
		my = transform;
		// Requests one refresh of both slot pictures in the first Update.
		showgun = true;
	}

	// Use this for initialization
	void Start () {
        Debug.Log("主手：" + ChangeWeaponMenu.zhushouId + "  副手：" + ChangeWeaponMenu.fushouId);
		if(zhushouId!=0){
            SetMessge(zhushouId);
		}
	}
    /// <summary>
    /// Fills the fire and clips labels (indexes 0 and 3) from UserGunType; id 0 zeroes all four
    /// labels, while a real gun leaves labels 1 and 2 unchanged.
    /// </summary>
    void SetMessge(int gun_Id) {
        if (gun_Id != 0)
        {
            labels[0].text = ConfigOfGunBase.UserGunType[gun_Id].fire.ToString();
            labels[3].text = ConfigOfGunBase.UserGunType[gun_Id].clips.ToString();
        }
        else {
            labels[0].text = "0";
            labels[1].text = "0";
            labels[2].text = "0";
            labels[3].text = "0";
        }
    }
	void StartGame(){
		Application.LoadLevel("Main");
	}
	
	void ZhuShou(){
		ChangeGunShow(zhushouId,0);
        SetMessge(zhushouId);
		if(zhushouId!=0){
			pic1.mainTexture = Resources.Load ("gunspic/" + ConfigOfGunBase.GunBase[zhushouId].picId) as Texture2D;
			name1.text = ConfigOfGunBase.GunBase[zhushouId].gunName;
		}
		// Clearing the id keeps ChangeGunShow's same-id check from suppressing the next call.
		now_gun_ID = 0;
	}
	
	void FuShou(){
		ChangeGunShow(fushouId,2);
        SetMessge(fushouId);
		if(fushouId!=0){
			pic2.mainTexture = Resources.Load ("gunspic/" + ConfigOfGunBase.GunBase[fushouId].picId) as Texture2D;
			name2.text = ConfigOfGunBase.GunBase[fushouId].gunName;
		}
		now_gun_ID = 0;
	}
	
	/// <summary>
	/// Destroys both shown models, switches from the store panel back to the menu, and reruns Start
	/// to refresh the zhushou stats.
	/// </summary>
	void BackMenu(){
        now_gun_ID = 0;
        if (now_gun != null) {
            Destroy(now_gun.gameObject);
        }
        if (old_gun != null) {
            Destroy(old_gun.gameObject);
        }
		store.SetActive (false);
		menu.SetActive (true);
		Start ();
	}
	
	public void ChangeGunShow(int name_, int point){
		// Id 0 is an empty slot, so the old model only slides out.
		if (name_ == 0) {
			if(old_gun != null){
				if(point == 0){
					// The outgoing model leaves toward points[2] when slot point 0 is shown and
					// toward points[0] otherwise; Play(false) runs the tween in reverse toward
					// from, and the object is destroyed after 1.5 s.
					old_gun.from = points [2].position;
				}else{
					old_gun.from = points [0].position;
				}				
				old_gun.Play (false);
				Destroy(old_gun.gameObject,1.5f);
			}	
		} else {
			if(now_gun_ID!=name_){
				now_gun_ID = name_;
				if(old_gun != null){
					if(point == 0){
						old_gun.from = points [2].position;
					}else{
						old_gun.from = points [0].position;
					}				
					old_gun.Play (false);
					Destroy(old_gun.gameObject,1.5f);
				}
				// The new model is loaded from Resources under guns/ by the config's modeId and
				// starts at the slot's point.
				GameObject obj = Instantiate (Resources.Load ("guns/" + ConfigOfGunBase.GunBase [name_].modeId), points[point].position, Quaternion.identity) as GameObject;				
				// Both fields point at the new model, so the next switch treats it as the old one
				// to slide out.
				old_gun = obj.GetComponent<TweenPosition> ();
				now_gun = obj.GetComponent<TweenPosition> ();
    			now_gun.from = points[point].position;
				now_gun.Play (true);
			}			
		}		
	}
	
	void Update(){
        if (Input.GetKeyUp(KeyCode.Escape)) {

            // The prompt calls QuitGame on this object; its text follows the Localization
            // language.
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "QuitGame", "是否要退出游戏？");
            }
            else {
                PopupPanel.Ask(gameObject, "QuitGame", "Would you want to quit？");            
            }
        }
        // One-shot refresh: any code can set the static showgun to have both slots redrawn on the
        // next frame.
        if (showgun)
        {
            if (zhushouId != 0)
            {
                pic1.mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[zhushouId].picId) as Texture2D;
                name1.text = ConfigOfGunBase.GunBase[zhushouId].gunName;
            }
            else
            {
                pic1.mainTexture = null;
                name1.text = "空";
            }
            if (fushouId != 0)
            {
                pic2.mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[fushouId].picId) as Texture2D;
                name2.text = ConfigOfGunBase.GunBase[fushouId].gunName;
            }
            else
            {
                pic2.mainTexture = null;
                name2.text = "空";
            }
            showgun = false;
        }
    }  

 
}
