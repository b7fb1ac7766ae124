/*
 * Moves a CharacterController toward the tager transform until it is within StopDis, then turns it
 * to face the target on the horizontal plane. Distance is resampled every rotate_rate seconds.
 * When CanSee is false, a line cast to the target switches Action on or off, and Action gates all
 * movement.
 */
using UnityEngine;

public class AICharactorControl : MonoBehaviour {
	public float FindDis =50;
	public float Mspeed =10;
	public float Rspeed =20;
	public bool CanSee=true;
	
	
	
	public bool Action=false;
	public float rotate_rate =0.1f;
	public float rotate_lerp =0.1f;
    public float StopDis =1f;
    
	public bool Stoped =false;
	public Transform tager;
	private CharacterController character;

	private bool toword=false;
	private bool left=false;
	private bool right=false;
	private float nextdo=0; 
	private float dis;
	
	
	// Use this for initialization
	void Start () {
		character=GetComponent <CharacterController>();
		// Seeded here so the first Update has a distance before any resample.
		dis = Vector3.Distance (transform.position, tager.position);
		
		if (CanSee) 
		{
			Action=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// An exact side-only contact stops steering toward the target for that frame, and the
		// distance is not refreshed then.
		if (character.collisionFlags == CollisionFlags.Sides) {
			toword=false;
		} else if (Time.time > nextdo) {			
			nextdo = Time.time + rotate_rate;
			toword=true;		
				dis = Vector3.Distance (transform.position, tager.position);
			
		}
		
		if (dis > StopDis) {	
			
			if (Action) {	
				if (toword) {
					transform.rotation=Quaternion.Lerp(transform.rotation,Quaternion.LookRotation(tager.position - transform.position),Rspeed*Time.deltaTime);
					
					// While steering, if the controller barely moves, an extra yaw spin at twenty
					// times Rspeed keeps it turning in place.
					if(character.velocity.magnitude<rotate_lerp )
					{
						transform.Rotate(Vector3.up *Rspeed*20*Time.deltaTime);
					}
				}
				Vector3 direction = transform.TransformDirection (Vector3.forward);
				
				if (character.isGrounded) {
				} else {
					// In the air, gravity is added to the per-second direction before scaling, so
					// Mspeed also scales the fall.
					direction +=Physics.gravity;				
				}
				
				character.Move (direction * Mspeed * Time.deltaTime);
				
				FaceMovementDirection ();
			}
			Stoped=false;
		} else {			
			// The target's Y is replaced with this object's own height so the look stays level.
			transform.LookAt (new Vector3(tager.position.x,transform.position.y,tager.position.z));
			Stoped=true;
		}
		if (!CanSee) {
			if (dis < FindDis) {
				RaycastHit hit;
				// Only a hit on the target itself turns Action on. Any other collider in between
				// turns it off, and beyond FindDis it is also cleared.
				if (Physics.Linecast (transform.position, tager.position, out hit)) {	
					
					Debug.DrawLine(transform.position,hit.point, Color.green);
					if (hit.transform == tager) {						
						if (!Action) {
							Action = true;
						}
					} else {							
						if (Action) {
							Action = false;
						}				
					}
				}
				
			} else {
				if (Action) {
					Action = false;
				}
				
			}
		}
	}
	
	/// <summary>
	/// Once horizontal speed exceeds rotate_lerp, this overrides the Lerp rotation applied earlier
	/// in the same Update.
	/// </summary>
	void FaceMovementDirection()  {
		Vector3 direction = character.velocity;
		direction.y = 0;
		
		if (direction.magnitude > rotate_lerp)
			transform.forward = direction.normalized;
	}
}
