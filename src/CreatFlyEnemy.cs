/*
 * Spawns EnemyCunt flying enemies one at a time, every creatRate seconds, at random spawn points,
 * and keeps the live ones in Obj.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreatFlyEnemy : MonoBehaviour {
    public List<GameObject> Obj = new List<GameObject>();
    public int EnemyCunt = 3;
    public float creatRate = 2f;
	public GameObject Enemy;
	public Transform[] points;

	// Use this for initialization
	void Start () {
        StartCoroutine(Creat(EnemyCunt));
	}
	
	// Update is called once per frame
	void Update () {
        if (Obj.Count > 0)
        {
            for (int i = 0; i < Obj.Count; i++)
            {
                // Destroyed objects compare equal to null in Unity, so this removes enemies that
                // have been destroyed.
                if (Obj[i] == null)
                {
                    Obj.RemoveAt(i);
                }
            }
        }
	}

    IEnumerator Creat(int num) {
        while (num > 0)
        {
            num--;            
            // Random.Range with ints excludes the upper bound, so any index of points can be
            // picked; each clone receives the whole points array.
            GameObject Clone = (GameObject)Instantiate(Enemy, points[Random.Range(0, points.Length)].position, Quaternion.identity);
            Clone.GetComponent<EnemyFly>().points = points;
            Obj.Add(Clone);
            yield return new WaitForSeconds(creatRate);
        }
    }
}
