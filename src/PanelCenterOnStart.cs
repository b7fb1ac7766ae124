/*
 * Each time this object is enabled and Kuang is active, it waits 0.1 seconds and then springs the
 * enclosing scroll panel so this object sits at the panel's centre.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class PanelCenterOnStart : MonoBehaviour {

	public GameObject Kuang;

	void OnEnable ()
	{
		StartCoroutine (GetCenter());
	}	
	
	IEnumerator GetCenter()
	{
		yield return new WaitForSeconds(0.1f);
		
		if(Kuang.activeSelf){
			UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
 			UIScrollView sv = panel.GetComponent<UIScrollView>();
  			// Negates this object's position in panel space to move it to the centre; an axis that
  			// cannot scroll keeps the panel's current position. The spring strength is 6.
  			Vector3 offset = -panel.cachedTransform.InverseTransformPoint(transform.position);
  			if (!sv.canMoveHorizontally) offset.x = panel.cachedTransform.localPosition.x;
   			if (!sv.canMoveVertically) offset.y = panel.cachedTransform.localPosition.y;
 			SpringPanel.Begin(panel.cachedGameObject, offset, 6f);
		}
	}
}
