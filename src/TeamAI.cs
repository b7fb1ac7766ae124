/*
 * Publishes the active point set in the static nowPoint. Start takes the first PointColor's
 * points, and Update swaps to parts_point[YDCount] whenever the static YDCount changes.
 */
using UnityEngine;


public class TeamAI : MonoBehaviour {
	public static Transform[] nowPoint;
	public PointColor[] parts_point;
	
	public static int oldpoint;
	public static int YDCount;
	
	
	
	void Start () {
		if(parts_point.Length>0)
		{
			nowPoint=parts_point[0].points;
		}
		YDCount=0;
	}
	void Update () {
		if (oldpoint != YDCount) {
			oldpoint=YDCount;
			nowPoint=parts_point[YDCount].points;
			Debug.Log("now_point_Length:"+nowPoint.Length);
		}
	}
}
