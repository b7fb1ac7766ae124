/*
 * One entry in the gun upgrade list. UpmyGun calls GetMes by message to show the gun's picture,
 * name, level and stars, and a click passes the entry back to UpmyGun.Showgun.
 */
using Boomlagoon.JSON;
using UnityEngine;

public class UpgunMes : MonoBehaviour {
	public int ID;
	public UITexture gunpic;
	public UILabel gunname;
	public GameObject[] xingji;
	public UpmyGun ug;
	public UILabel level;

	void GetMes (int id){
		ID = id;
			string gunstar="";
		if (ConfigOfGunBase.UserGunType.ContainsKey(ID)) {
			// Picture key is gun ID followed by star level, for example "1012"; an unowned gun
			// uses star 0.
			gunstar = ID + "" + ConfigOfGunBase.UserGunType [ID].starLevel;
		level.text="+"+ConfigOfGunBase.UserGunType [ID].gunLevel;
		}else{
			level.text="+0";
			gunstar =ID+"0";
		}
		gunpic.mainTexture = Resources.Load ("gunspic/" + GunModleList.GList[gunstar].picId) as Texture2D;
		gunname.text = ConfigOfGunBase.GunBase [ID].gunName;

		// Only turns on the first starLevel icons.
		for (int i = 0; i < ConfigOfGunBase.UserGunType [ID].starLevel; i++) {
			xingji[i].SetActive (true);
		}

	}

	void OnClick() {
		ug.Showgun (this);
	}
}
