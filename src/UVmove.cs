/*
 * Scrolls the uvRect of the UITexture on this object along x or y. Every speed seconds it adds
 * addpart to the offset. In loop mode the offset wraps back to 0; otherwise scrolling stops for
 * good once the offset passes 1.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/UI/UV移动插值 UVmove")]
public class UVmove : MonoBehaviour
{
	public enum Vector
	{
		x, y
	}
	UITexture texture;
	public bool loop;
	public Vector vector_;
	/// <summary>
	/// This is the wait in seconds between steps, not a distance.
	/// </summary>
	public float speed = 0.01f;
	public float addpart = 0.25f;
	/// <summary>
	/// Holds the time of the next allowed step. It starts at 0, so the first step happens right
	/// away.
	/// </summary>
	private float rate;
	bool ismoving = true;
	
	void Start ()
	{
		texture = this.GetComponent<UITexture> (); //调用当前脚本所在的组件
		
	}
	
	/// <summary>
	/// Because this runs at the fixed physics rate, the step interval is rounded up to whole fixed
	/// steps.
	/// </summary>
	void FixedUpdate ()
	{
		if (loop) {
			if (Time.time > rate) {
				rate = Time.time + speed;
				if (vector_ == Vector.x) {
					float X = texture.uvRect.x + addpart;
					// The test checks the old offset, not the new one. With addpart 0.25 the
					// offset goes 0, 0.25, 0.5, 0.75, 1.0, then 1.25 (because 1.0 is not above 1),
					// and only then wraps to 0.
					if (texture.uvRect.x > 1)
						X = 0; 
					texture.uvRect = new Rect (X, texture.uvRect.y, texture.uvRect.width, texture.uvRect.height); 
				} else {
					float Y = texture.uvRect.y + addpart;
					if (texture.uvRect.y > 1)
						Y = 0; 
					texture.uvRect = new Rect (texture.uvRect.x, Y, texture.uvRect.width, texture.uvRect.height); 
				}
			}
		} else {
			if (ismoving) {
				if (Time.time > rate) {
					rate = Time.time + speed;
					if (vector_ == Vector.x) {
						float X = texture.uvRect.x + addpart;
						// The step that clears ismoving is still written. With addpart 0.25 the
						// offset ends at 1.5, since that step starts from 1.25.
						if (texture.uvRect.x > 1) {
							ismoving = false;
						}
						texture.uvRect = new Rect (X, texture.uvRect.y, texture.uvRect.width, texture.uvRect.height); 
					} else {
						float Y = texture.uvRect.y + addpart;
						if (texture.uvRect.y > 1) {
							ismoving = false;
						}
						texture.uvRect = new Rect (texture.uvRect.x, Y, texture.uvRect.width, texture.uvRect.height); 
					}
				}
			}
		}
	}
}
