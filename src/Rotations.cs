/*
 * Rotates loadobj about one axis. When plat is true it turns speed degrees every frame. Otherwise
 * it turns one step of speed degrees each time velot_rate seconds have passed.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/Object/旋转 Rotations")]
public class Rotations : MonoBehaviour
{
	public GameObject loadobj;
	public enum Vector {x=0,y=1,z=2}
	public float speed = 3f;
	public float velot_rate;
	/// <summary>
	/// Holds the time of the next allowed step. It starts at 0, so the first step happens on the
	/// first frame.
	/// </summary>
	private float next;

	public bool plat = true;
	public Vector vector_ = Vector.z;
	
	void Update ()
	{
		if (vector_ == Vector.x) {
			if (plat) {
				loadobj.transform.Rotate(Vector3.right, speed);
			} else {
				// With velot_rate 0.5 and speed 3, this gives about 6 degrees per second, however
				// high the frame rate is.
				if (Time.time > next) {
					next = Time.time + velot_rate;
					loadobj.transform.Rotate (Vector3.right, speed);
				}
			}
		}else if (vector_ == Vector.y) {
			if (plat) {
				loadobj.transform.Rotate(Vector3.up, speed);
			} else {
				if (Time.time > next) {
					next = Time.time + velot_rate;
					loadobj.transform.Rotate (Vector3.up, speed);
				}
			}
		}else {
			// Any value other than x or y, which means z by default, rotates about
			// Vector3.forward.
			if (plat) {
				loadobj.transform.Rotate(Vector3.forward, speed);
			} else {
				if (Time.time > next) {
					next = Time.time + velot_rate;
					loadobj.transform.Rotate (Vector3.forward, speed);
				}
			}
		}
	}
}
