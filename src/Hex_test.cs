/*
 * Holds a shape object, three stroke sizes, a speed, timer fields and a static counter; Start and
 * Update are empty.
 */
using UnityEngine;

public class Hex_test : MonoBehaviour {
	
	
	
	public GameObject HexObj;			//几边形物体
	float x = 0.396f;					//第一笔大小
	float y = 0.462f;					//第二笔大小
	float z = 0.2f;						//第三笔大小
	float Round = 1f;					//线条速度
	float OldRound = 1f;
	public GameObject Tt;
	
	//--------
	float vx;
	float vy;
	float temp1;
	float temp2;
	float stack;							//时间累积
	
	public static int ims;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
