/*
 * Draws a wire sphere in the editor view at this object's position, using radius and color.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/Object/点着色 PointColor")]
public class PointColor : MonoBehaviour {
	
	public Transform[] points;
	public float radius = 1.5f;
	public Color color = Color.green;

	void OnDrawGizmos(){

		Gizmos.color = color;
		Gizmos.DrawWireSphere (this.transform.position, radius);
	}
}
