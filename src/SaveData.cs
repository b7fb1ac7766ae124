/*
 * Keeps one record per building ID in the static Datas map and writes all of them to PlayerPrefs.
 * GetData parses a nine-field, '|'-separated record and registers it. SaveDataNow updates an
 * existing record, or builds that same string and passes it to GetData, then raises a static save
 * flag. The Update of any live instance serializes all records on the next frame and sets hadSave.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SaveData : MonoBehaviour {

	/// <summary>
	/// False from each SaveDataNow call until Update has written PlayerPrefs.
	/// </summary>
	public static bool hadSave=false;
	public int ID;
	public string _name;
	public int _time;
	public int _hadbuild;
	public int _isUpbuilding;
	public int _x;
	public int _y;
	public float _z;
	public long systemTime;

	public static Dictionary<int,SaveData> Datas = new Dictionary<int, SaveData>();

	/// <summary>
	/// Field order: ID, name, time, hadbuild, isUpbuilding, x, y, z, systemTime; the string Update
	/// writes uses the same order. A duplicate ID is logged and not stored, but the parsed record
	/// is still returned.
	/// </summary>
	public static SaveData GetData(string str){
		string[] baocun = str.Split ('|');
		SaveData sdata = new SaveData ();
		sdata.ID = int.Parse (baocun [0]);
		sdata._name = baocun[1];
		sdata._time = int.Parse (baocun[2]);
		sdata._hadbuild = int.Parse (baocun[3]);
		sdata._isUpbuilding = int.Parse (baocun[4]);
		sdata._x = int.Parse (baocun[5]);
		sdata._y = int.Parse (baocun[6]);
		sdata._z = float.Parse (baocun[7]);
		sdata.systemTime = long.Parse (baocun[8]);
		try{
			Datas.Add(sdata.ID,sdata);
		}
		catch(Exception e){
			Debug.LogError(e);
		}
		return sdata;
	}

	static bool save=false;
	public static void SaveDataNow(int id,string nam,int time,int hadbuil,int isup,float x,float y,float z){
		hadSave = false;
		// x and y are cast to int below, so 3.7 is stored as 3; z keeps its float value.
		long now = ConventTime.GetNowTimeSeconds ()/1000;
		Debug.Log (
			"ID:"+id+
			"name:"+nam+
			"  time:"+time+
			"  hadb:"+hadbuil+
			"  isup:"+isup+
			"  xyz:"+x+":"+y+":"+z+
			"  stime: "+now
			);
		if (Datas.ContainsKey (id)) {
			Datas[id]._time = time;
			Datas[id]._hadbuild = hadbuil;
			Datas[id]._isUpbuilding = isup;
			Datas[id]._x = (int)x;
			Datas[id]._y = (int)y;
			Datas[id]._z = z;
			Datas[id].systemTime = now;
		}else{
			GetData (id+"|"+
			         nam+"|"+
			         time+"|"+
			         hadbuil+"|"+
			         isup+"|"+
			         (int)x+"|"+
			         (int)y+"|"+
			         z+"|"+
			         now);
		}
		save = true;
	}

	public static void DeletData (int id){
		if (Datas.ContainsKey (id)) {
			Datas.Remove(id);
			// The flag is raised only when a record was really removed.
			save=true;
		}

	}

	void Update() {
		if (save) {
			string str=string.Empty;
			// Records are joined with a leading '_' each, for example "_1|...|_2|..."; the
			// Substring call below removes the first '_'. With no records an empty string is
			// saved.
			foreach (int i in Datas.Keys) {
				str += "_"+Datas[i].ID+"|"+Datas[i]._name+"|"+Datas [i]._time+"|"+Datas [i]._hadbuild+"|"+
					Datas [i]._isUpbuilding+"|"+Datas [i]._x+"|"+Datas [i]._y+"|"+Datas [i]._z+"|"+Datas [i].systemTime;
			}
			string save_str=str.Length>0?str.Substring(1,str.Length-1):string.Empty;

			Debug.Log("保存之前：" + save_str);
			PlayerPrefs.SetString ("BuildDatas",save_str);
			save = false;

			Debug.Log("保存成功 :  "+PlayerPrefs.GetString("BuildDatas"));

			hadSave = true;
		}
	}
}
