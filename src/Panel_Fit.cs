/*
 * On Awake, scales the panel's clip rectangle and its own local position from a 960x640 layout to
 * the actual screen. For example, 1920x1080 gives factors 2 and 1.6875.
 */
using UnityEngine;

public class Panel_Fit : MonoBehaviour {

	void Awake () {
		GetComponent<UIPanel>().SetRect(GetComponent<UIPanel>().baseClipRegion.x * Screen.width / 960, GetComponent<UIPanel>().baseClipRegion.y * Screen.height / 640, GetComponent<UIPanel>().baseClipRegion.z * Screen.width / 960, GetComponent<UIPanel>().baseClipRegion.w * Screen.height / 640);
		transform.localPosition = new Vector3(transform.localPosition.x * Screen.width / 960, transform.localPosition.y * Screen.height / 640, transform.localPosition.z);
	}
}
