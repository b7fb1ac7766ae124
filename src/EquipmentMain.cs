/*
 * Builds the equipment summary page each time it is enabled. It finds the worn item in each of the
 * five slots, shows their icons, totals their bonuses into the static fields and saves those
 * totals. The totals also set carrying capacity, and two extra icons show the primary and
 * secondary guns. Tapping a slot goes through GetAction, which shows the worn item's details or,
 * for an empty slot, opens the owned list for that slot through GoInEquip.
 */
using UnityEngine;

public class EquipmentMain : MonoBehaviour {

	public GameObject MessageShow;
	public UILabel[] messages;
	public UITexture[] equipIcons;
	public UITexture nowTexture;

	public UILabel[] Mesgs;
	/// <summary>
	/// Percent totals of the worn items' bonuses, rebuilt from zero on every OnEnable.
	/// </summary>
	public static int addExp;
	public static int addcash;
	public static int appHP;
	public static int addPackge;
	public static int addFire;
	private void OnEnable(){
		addExp=0;
		addcash=0;
		appHP=0;
		addPackge=0;
		addFire=0;

		// Slot index i maps to location i+1, and only the first worn entry at a location counts.
		for(int i=0;i<5;i++){
			equipId[i]=0;
			equipIcons[i].gameObject.SetActive(false);
			if(UserEquip.UserEq.Count>0){
				for(int j=0;j<UserEquip.UserEq.Count;j++){	
					if(UserEquip.UserEq[j].location==i+1&&UserEquip.UserEq[j].euiped==1){
						equipIcons[i].mainTexture=Resources.Load("Equip/"+EquipmenInfot.PeizhiBiao[UserEquip.UserEq[j].equipId].picId)as Texture2D;
						equipId[i]=UserEquip.UserEq[j].equipId;
						addExp+=EquipmenInfot.PeizhiBiao[equipId[i]].addExp;
						addcash+=EquipmenInfot.PeizhiBiao[equipId[i]].addcash;
						appHP+=EquipmenInfot.PeizhiBiao[equipId[i]].appHP;
						addPackge+=EquipmenInfot.PeizhiBiao[equipId[i]].addPackge;
						addFire+=EquipmenInfot.PeizhiBiao[equipId[i]].addFire;
						print("fire  "+addFire+"  HP  "+appHP+"   Exp   "+addExp+"   cash   "+addcash+"   pack   "+addPackge);
						equipIcons[i].gameObject.SetActive(true);
						break;
					}
					// Reached only for entries that do not match, so equipId[i] ends at 0 when the
					// slot has nothing worn; the break above keeps a found id.
					equipId[i]=0;
				}
			}
		}
		// Saved as "pack_hp_fire_exp_cash". Anything that reads it must split on '_' in this
		// order, which differs from the field order.
		PlayerPrefs.SetString("AddZ",addPackge+"_"+appHP+"_"+addFire+"_"+addExp+"_"+addcash);
		Mesgs[0].text=addPackge+"%";
		Mesgs[1].text=appHP+"%";
		Mesgs[2].text=addFire+"%";
		Mesgs[3].text=addExp+"%";
		Mesgs[4].text=addcash+"%";
		// Base capacity 200 grows by the package bonus: addPackge 25 gives 200 × 1.25 = 250, and
		// the cast truncates any fraction.
		UserBo.ub.userMEnergy=(int)(200f*(1+addPackge/100f));

        // equipIcons[5] and [6] show the gun pictures, or the hand image when an id is 0, so
        // equipIcons needs seven entries.
        if (UserGuns.zhushouID != 0)
            equipIcons[5].mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[UserGuns.zhushouID].picId) as Texture2D;
        else
            equipIcons[5].mainTexture = Resources.Load("Equip/hand") as Texture2D;

        if (UserGuns.fushouID != 0)
            equipIcons[6].mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[UserGuns.fushouID].picId) as Texture2D;
        else
            equipIcons[6].mainTexture = Resources.Load("Equip/hand") as Texture2D;
	}

	void Update () {
	
	}

	private void CloseThis(){
		MessageShow.SetActive(false);
	}

	/// <summary>
	/// Switches to the owned list (InType 0). GetAction has already set Equipment.openType, so the
	/// list opens on the tapped slot. The message name comes from DiPanControl.FunName.
	/// </summary>
	private void GoInEquip(){
		MessageShow.SetActive(false);
		Equipment.InType=0;
		ChangeMenu.nowPageTag="装备部件";
		transform.parent.SendMessage(DiPanControl.FunName,"Equipment");
	}

	/// <summary>
	/// Config ids of the worn items per slot, where 0 means empty; OnEnable fills indices 0 to 4.
	/// </summary>
	private int[] equipId=new int[7];
	/// <summary>
	/// Cases 1 to 5 run the same steps for their slot, reading equipId[location-1]; cases 6 and 7
	/// do nothing here.
	/// </summary>
	private void GetAction(int location){
		switch(location){
		case 1:
			Equipment.openType=1;
			nowTexture.mainTexture=equipIcons[0].mainTexture;
			if(equipId[0]!=0){
				messages[0].text=EquipmenInfot.PeizhiBiao[equipId[0]].content;
				messages[1].text=EquipmenInfot.PeizhiBiao[equipId[0]].title;
				messages[2].text="生命加成:"+EquipmenInfot.PeizhiBiao[equipId[0]].appHP+"%\n攻击加成:"+EquipmenInfot.PeizhiBiao[equipId[0]].addFire+"%\n钞票加成:"+EquipmenInfot.PeizhiBiao[equipId[0]].addcash+"%\n经验加成:"+EquipmenInfot.PeizhiBiao[equipId[0]].addExp+"%\n负重加成:"+EquipmenInfot.PeizhiBiao[equipId[0]].addPackge+"%";
				MessageShow.SetActive(true);
			}else{
				GoInEquip();
			}
			break;
		case 2:
			Equipment.openType=2;
			nowTexture.mainTexture=equipIcons[1].mainTexture;
			if(equipId[1]!=0){
				messages[0].text=EquipmenInfot.PeizhiBiao[equipId[1]].content;
				messages[1].text=EquipmenInfot.PeizhiBiao[equipId[1]].title;
				messages[2].text="生命加成:"+EquipmenInfot.PeizhiBiao[equipId[1]].appHP+"%\n攻击加成:"+EquipmenInfot.PeizhiBiao[equipId[1]].addFire+"%\n钞票加成:"+EquipmenInfot.PeizhiBiao[equipId[1]].addcash+"%\n经验加成:"+EquipmenInfot.PeizhiBiao[equipId[1]].addExp+"%\n负重加成:"+EquipmenInfot.PeizhiBiao[equipId[1]].addPackge+"%";
				MessageShow.SetActive(true);
			}else{
				GoInEquip();
			}
			break;
		case 3:
			Equipment.openType=3;
			nowTexture.mainTexture=equipIcons[2].mainTexture;
			if(equipId[2]!=0){
				messages[0].text=EquipmenInfot.PeizhiBiao[equipId[2]].content;
				messages[1].text=EquipmenInfot.PeizhiBiao[equipId[2]].title;
				messages[2].text="生命加成:"+EquipmenInfot.PeizhiBiao[equipId[2]].appHP+"%\n攻击加成:"+EquipmenInfot.PeizhiBiao[equipId[2]].addFire+"%\n钞票加成:"+EquipmenInfot.PeizhiBiao[equipId[2]].addcash+"%\n经验加成:"+EquipmenInfot.PeizhiBiao[equipId[2]].addExp+"%\n负重加成:"+EquipmenInfot.PeizhiBiao[equipId[2]].addPackge+"%";
				MessageShow.SetActive(true);
			}else{
				GoInEquip();
			}
			break;
		case 4:
			Equipment.openType=4;
			nowTexture.mainTexture=equipIcons[3].mainTexture;
			if(equipId[3]!=0){
				messages[0].text=EquipmenInfot.PeizhiBiao[equipId[3]].content;
				messages[1].text=EquipmenInfot.PeizhiBiao[equipId[3]].title;
				messages[2].text="生命加成:"+EquipmenInfot.PeizhiBiao[equipId[3]].appHP+"%\n攻击加成:"+EquipmenInfot.PeizhiBiao[equipId[3]].addFire+"%\n钞票加成:"+EquipmenInfot.PeizhiBiao[equipId[3]].addcash+"%\n经验加成:"+EquipmenInfot.PeizhiBiao[equipId[3]].addExp+"%\n负重加成:"+EquipmenInfot.PeizhiBiao[equipId[3]].addPackge+"%";
				MessageShow.SetActive(true);
			}else{
				GoInEquip();
			}
			break;
		case 5:
			Equipment.openType=5;
			nowTexture.mainTexture=equipIcons[4].mainTexture;
			if(equipId[4]!=0){
				messages[0].text=EquipmenInfot.PeizhiBiao[equipId[4]].content;
				messages[1].text=EquipmenInfot.PeizhiBiao[equipId[4]].title;
				messages[2].text="生命加成:"+EquipmenInfot.PeizhiBiao[equipId[4]].appHP+"%\n攻击加成:"+EquipmenInfot.PeizhiBiao[equipId[4]].addFire+"%\n钞票加成:"+EquipmenInfot.PeizhiBiao[equipId[4]].addcash+"%\n经验加成:"+EquipmenInfot.PeizhiBiao[equipId[4]].addExp+"%\n负重加成:"+EquipmenInfot.PeizhiBiao[equipId[4]].addPackge+"%";
				MessageShow.SetActive(true);
			}else{
				GoInEquip();
			}
			break;
		case 6:
			break;
		case 7:
			break;
		default:
			break;
		}
	}
}
