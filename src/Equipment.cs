/*
 * Shows, for one slot category, either the player's owned items or the shop's items. InType picks
 * the source, openType remembers the category, and GetButtonAction destroys the old rows before
 * CreatiTem instantiates one row per match, filled by a SetItem message. ShowMes, reached from a
 * row click, compares the chosen item with the item worn in the same slot and opens a detail
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Equipment : MonoBehaviour {

	/// <summary>
	/// 0 lists owned items, and any other value lists shop items; EquipmentMain sets it to 0.
	/// </summary>
	public static int InType;

	public UIPanel panel;
	public UIGrid grid;
	public Transform iTem;

	public UITexture icon;
	public UILabel[] message;
	public GameObject Mes;

	public Transform[] kuangs;

	private int _addFire;
	private int _addHp;
	private int _addExp;
	private int _addCash;
	private int _addFuzh;

	private List<GameObject> obj=new List<GameObject>();
	private int etype=1;

	private void ShowMes(int eqID){
		_addFire=0;
		_addHp=0;
		_addExp=0;
		_addCash=0;
		_addFuzh=0;
		bool wear=false;
		// Finds the first worn item in the same slot as eqID and stores per-stat differences
		// against it.
		for(int i=0;i<UserEquip.UserEq.Count;i++){
			if(UserEquip.UserEq[i].location==EquipmenInfot.PeizhiBiao[eqID].location)
			{
				if(UserEquip.UserEq[i].euiped==1)
				{
					int wearEquipID=UserEquip.UserEq[i].equipId;
					_addFire=EquipmenInfot.PeizhiBiao[eqID].addFire-EquipmenInfot.PeizhiBiao [wearEquipID].addFire;
					
					_addHp=EquipmenInfot.PeizhiBiao[eqID].appHP-EquipmenInfot.PeizhiBiao [wearEquipID].appHP;
					
					_addExp=EquipmenInfot.PeizhiBiao[eqID].addExp-EquipmenInfot.PeizhiBiao [wearEquipID].addExp;
					
					_addCash=EquipmenInfot.PeizhiBiao[eqID].addcash-EquipmenInfot.PeizhiBiao [wearEquipID].addcash;
					
					_addFuzh=EquipmenInfot.PeizhiBiao[eqID].addPackge-EquipmenInfot.PeizhiBiao [wearEquipID].addPackge;
					wear=true;
					break;
				}
				
			}
		}
		string _firestr=string.Empty;
		string _hpstr=string.Empty;
		string _expstr=string.Empty;
		string _cashstr=string.Empty;
		string _fuzhstr=string.Empty;
		// Differences are shown with NGUI colour tags: green for gains, red for losses, nothing
		// when equal. Chosen addFire 15 against worn 10 gives "[00ff00](+5%)[-]", and against worn
		// 20 gives "[ff0000](-5%)[-]". Viewing the worn item itself gives all zeros.
		if(wear){
			if(_addFire>0){
				_firestr="[00ff00](+"+_addFire+"%)[-]";
			}else if(_addFire<0)
			{
				_firestr="[ff0000]("+_addFire+"%)[-]";
			}
			
			if(_addHp>0){
				_hpstr="[00ff00](+"+_addHp+"%)[-]";
			}else if(_addHp<0)
			{
				_hpstr="[ff0000]("+_addHp+"%)[-]";
			}
			
			if(_addExp>0){
				_expstr="[00ff00](+"+_addExp+"%)[-]";
			}else if(_addExp<0)
			{
				_expstr="[ff0000]("+_addExp+"%)[-]";
			}
			
			if(_addCash>0){
				_cashstr="[00ff00](+"+_addCash+"%)[-]";
			}else if(_addCash<0)
			{
				_cashstr="[ff0000]("+_addCash+"%)[-]";
			}
			
			if(_addFuzh>0){
				_fuzhstr="[00ff00](+"+_addFuzh+"%)[-]";
			}else if(_addFuzh<0)
			{
				_fuzhstr="[ff0000]("+_addFuzh+"%)[-]";
			}
		}
		else
		{
			// With nothing worn in that slot, each full bonus is shown as a gain.
			_firestr="[00ff00](+"+EquipmenInfot.PeizhiBiao[eqID].addFire+"%)[-]";
			_hpstr="[00ff00](+"+EquipmenInfot.PeizhiBiao[eqID].appHP+"%)[-]";
			_expstr="[00ff00](+"+EquipmenInfot.PeizhiBiao[eqID].addExp+"%)[-]";
			_cashstr="[00ff00](+"+EquipmenInfot.PeizhiBiao[eqID].addcash+"%)[-]";
			_fuzhstr="[00ff00](+"+EquipmenInfot.PeizhiBiao[eqID].addPackge+"%)[-]";
		}
		string massg=string.Empty;
		message[0].text=EquipmenInfot.PeizhiBiao[eqID].title;
		message[1].text="生命加成:"+EquipmenInfot.PeizhiBiao[eqID].appHP+"%"+_hpstr+"\n攻击加成:"+EquipmenInfot.PeizhiBiao[eqID].addFire+"%"+_firestr+
			"\n钞票加成:"+EquipmenInfot.PeizhiBiao[eqID].addcash+"%"+_cashstr+"\n经验加成:"+EquipmenInfot.PeizhiBiao[eqID].addExp+"%"+_expstr+
			"\n负重加成:"+EquipmenInfot.PeizhiBiao[eqID].addPackge+"%"+_fuzhstr+massg;
		message[2].text=EquipmenInfot.PeizhiBiao[eqID].content;
		icon.mainTexture=Resources.Load("Equip/"+EquipmenInfot.PeizhiBiao[eqID].picId) as Texture2D;
		Mes.SetActive(true);
	}

	public static int openType;

	private void CloseShow(){
		Mes.SetActive(false);
	}

	void Start () {
		// Scales the clip height with screen height against a 640 baseline; at 1280 pixels tall
		// the height is 840.
		panel.clipRange=new Vector4(0,0,2048,420*Screen.height/640f);
		grid.transform.localPosition=new Vector3(0,180*Screen.height/640f,0);
	}

	private void OnEnable(){
		// The owned view reopens the last category, and the shop view starts at category 1.
		if(InType==0)
			GetButtonAction(openType);
		else
			GetButtonAction(1);
	}

	private void CreatiTem(int num){

		// Moves kuangs[0] to the chosen category's kuangs entry over 0.2 s, so kuangs needs an
		// entry for every category number.
		TweenPosition.Begin(kuangs[0].gameObject,0.2f,kuangs[num].localPosition);
		panel.clipRange=new Vector4(0,0,2048,420*Screen.height/640f);
		panel.transform.localPosition=new Vector3(0,0,-20);
		int heig=90;
		if(InType==0){
			for(int i=0;i<UserEquip.UserEq.Count;i++){
				
				if(UserEquip.UserEq[i].location==num){
					
					Transform time=Instantiate(iTem)as Transform;
					time.SendMessage("SetItem",UserEquip.UserEq[i].id+"_"+UserEquip.UserEq[i].euiped);
					time.parent=grid.transform;
					time.localScale=new Vector3(1,1,1);
					// heig starts at 90 and drops by 85 per row, giving rows at y 5, -80, -165 and
					// so on.
					time.localPosition=new Vector3(0,heig=heig-85,0);
					obj.Add(time.gameObject);
				}
			}
		}else{
			etype=1;
			
			for(int i=0;i<Mall.StoreEquip.Count;i++)
			{
				if(Mall.StoreEquip[i].itemType==num){

					Transform time=Instantiate(iTem)as Transform;
					// Shop rows always send type 1; the row reads the type only in owned mode.
					time.SendMessage("SetItem",Mall.StoreEquip[i].itemId+"_"+etype);
					time.parent=grid.transform;
					time.localScale=new Vector3(1,1,1);
					time.localPosition=new Vector3(0,heig=heig-85,0);
					obj.Add(time.gameObject);
				}
			}
		}
		print(" intype   "+InType);
	}



	private void GetButtonAction(int num){
		openType=num;
		// Old rows are destroyed first, so rows from the previous category do not stay in the
		// grid.
		for(int i=0;i<obj.Count;i++){
			Destroy(obj[i]);
		}
		obj.Clear();
		CreatiTem(num);
	}

}
