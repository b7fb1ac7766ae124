/*
 * Moves a flying enemy in a loop. It circles toward a random waypoint for circlecunt physics
 * steps, then flies toward a point 6 units above the player until within 20 units. It then hovers
 * for 90 steps, sending OnHert every attackSpeed seconds, and picks a new waypoint. BeHert lowers
 * Life, and the next FixedUpdate destroys the enemy and counts the kill.
 */
using UnityEngine;

public class EnemyFly : MonoBehaviour {

	public float distance = 0.0f;
	public float moveSpeed = 0.2f;
	public float rotateSpeed = 0.3f;
	public int Life = 100;
	public int Attack = 20;
	public float attackSpeed = 1;
	private float nextattack=0.5f;
	public Transform player;
	public Transform[] points;
	private Transform movepint;
	
    private Transform my ;
	private Vector3 tagerpoint;
	private bool circle=true;
    
	public int circlecunt=300;
	private int movecunt = 90;
	private bool moveto;
	
	private float rateS ;
	private int nowcircle;
	// Use this for initialization
	void Start () {
		player  = GameObject.FindWithTag("Player").transform;
		my = transform;
		movepint= points[Random.Range(0,points.Length)];
		nowcircle=circlecunt;
	}
	
	void FixedUpdate () 
	{
		tagerpoint= new Vector3(player.position.x,player.position.y+6,player.position.z);
		distance = Vector3.Distance(tagerpoint,my.position);
		// Turn rate falls with distance: rotateSpeed 0.3 at distance 30 gives a lerp factor of
		// 0.01 per step, so turning sharpens as it closes in.
		rateS = rotateSpeed / distance;
		if(circle)
		{
			nowcircle--;
			if(movepint!=null)
			{
        				// Translate moves in local space by a fixed amount each physics step, with
        				// no scaling by time.
        				my.Translate(Vector3.forward*moveSpeed);
		        		my.rotation = Quaternion.Lerp(my.rotation,Quaternion.LookRotation(movepint.position-my.position),rateS);
			}
			if(nowcircle<=0)
			{
				circle=false;
				nowcircle=circlecunt;
				moveto =true;
			}
		}
		else if(moveto)
		{
			if(distance>20)
			{
				my.Translate(Vector3.forward*moveSpeed);
		        my.rotation = Quaternion.Lerp(my.rotation,Quaternion.LookRotation(tagerpoint-my.position),rateS);
			}
			else
			{
				moveto = false;
				// The first strike comes attackSpeed seconds after arrival, not on arrival.
				nextattack = Time.time + attackSpeed;
			}
		}
		else
		{
			// In the hover phase the enemy does not move; movecunt counts down its stay.
			movecunt--;
			if( Time.time > nextattack)
			{
				nextattack = Time.time + attackSpeed;
		        player.SendMessage("OnHert",Attack+ "_zhua");
			}
			if(movecunt<=0)
			{
				circle=true;
				movecunt=90;
				movepint= points[Random.Range(0,points.Length)];
			}
		}
	    if (Life <= 0)
	    {
	        MessionControl.kill_num += 1;//击杀计数
            Destroy(this.gameObject);
	    }
	}

	/// <summary>
	/// Only lowers Life; the removal happens in FixedUpdate.
	/// </summary>
	void BeHert(int nowhert)
	{
			Life -= nowhert;
	}
}
