using UnityEngine;

/// <summary>
/// 怪物出生点: the mission scripts send "CreatEnemys" with "active_path" or "active_path_index"
/// ("true_null_2", "false_null_0", "true_null", "true_free"). The point builds the zombie of entry
/// index of MessionJianMie.zembineNames (without an index: any entry of the stage's ZembinList)
/// from "zembines/" + its modeId near itself, gives it the zombie's life, damage and speed from
/// ZombiesMES, lets it roam on "free", enables it on "true", and hands it to tager by "GetObj".
/// </summary>
public class CreatPoint : MonoBehaviour {
	public GameObject tager;		//接收 GetObj 的任务脚本对象
	public float rangeDis = 2f;		//出生范围

	void CreatEnemys(string mes)
	{
		string[] strs = mes.Split('_');
		ZembinList zom = strs.Length > 2 ? MessionJianMie.zembineNames[int.Parse(strs[2])] : ZembinList.Zoms[Random.Range(0, ZembinList.Zoms.Count)];
		ZombiesMES zm = ZombiesMES.Zoms[zom.zombiesId];
		Vector3 pos = transform.position + new Vector3(Random.Range(-rangeDis, rangeDis), 0, Random.Range(-rangeDis, rangeDis));
		GameObject obj = Instantiate(Resources.Load("zembines/" + zm.modeId), pos, transform.rotation) as GameObject;
		EnemyControl ec = obj.GetComponent<EnemyControl>();
		if (ec != null)
		{
			ec.Life = zm.hp;
			ec.attack_hert = zm.dps;
			ec.move_speed = zm.speed;
			ec.Free = strs[1] == "free";
			ec.enabled = strs[0] == "true";
		}
		tager.SendMessage("GetObj", obj);
	}
}
