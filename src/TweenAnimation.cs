/*
 * Replays one NGUI tween on this object from its start each time the object is enabled. Which
 * tween is used depends on typeAction.
 */
using UnityEngine;

public class TweenAnimation : MonoBehaviour {
	public enum  Type 
	{
		position,
		rotation,
		scale,
		alpha,
	}
	
	
 public Type typeAction;
 private TweenPosition points;
 private TweenRotation  rotation;
 private TweenScale     scale;
 private TweenAlpha     alpha;
   
 /// <summary>
 /// typeAction is read only here, so changing it after Awake does not switch which tween is cached.
 /// </summary>
 void Awake()
 {
     if(typeAction==Type.position)
        points = transform.GetComponent<TweenPosition>();
	else if(typeAction == Type.rotation)
		rotation = transform.GetComponent<TweenRotation>();
	else if(typeAction == Type.scale)
		scale = transform.GetComponent<TweenScale>();
	else if(typeAction == Type.alpha)
		alpha = transform.GetComponent<TweenAlpha>();
 }
	
 /// <summary>
 /// Each enable resets the cached tween and plays it forward from its start; a typeAction with no
 /// matching tween component does nothing.
 /// </summary>
 void OnEnable()
 {
     if(points!=null)
	 {
	  points.ResetToBeginning();
	  points.Play(true);
	 }
	if(rotation!=null)
	{
	 rotation.ResetToBeginning();
	 rotation.Play(true);
	}
	if(scale!=null)
	{
	 scale.ResetToBeginning();
	 scale.Play(true);
	}
	if(alpha!=null)
	{
	 alpha.ResetToBeginning();
	 alpha.Play(true);
	}
 }
}
