/*
 * Sets which map parts are visible and which of their parents are switched on or animated, based
 * on UserBo.ub.userDramaId.
 */
using UnityEngine;

public class PartControl : MonoBehaviour
{
		public GameObject[] parts;
		public UIPanel map;
		public GameObject close;
		float point;
	// Use this for initialization
		void Start ()
		{
		if (UserBo.ub.userDramaId == -1) {
			for (int i=0; i<parts.Length; i++) {
					parts [i].gameObject.SetActive (false);
			}
			point=-2400;
		}
		if (UserBo.ub.userDramaId == 1) {
				parts[0].gameObject.SetActive(true);
		}
		if (UserBo.ub.userDramaId > 1) {
			// For userDramaId n, only the first n-1 parts are handled, and never the last element
			// of parts. The newest of them gets ShowAnim and the rest get OnOff: for n 4, parts 0
			// and 1 are switched on and part 2 is animated.
			for (int i=0; i<UserBo.ub.userDramaId-1; i++) {
						if (i < parts.Length-1) {
				if(i==UserBo.ub.userDramaId-2){
									parts[i].transform.parent.SendMessage("ShowAnim");
								}else{
									parts[i].transform.parent.SendMessage("OnOff",true);
								}
								} else {
										break;
								}
						}
		}
		// For -1, every parent is switched on while the parts themselves are hidden again.
		if (UserBo.ub.userDramaId == -1) {
			for (int i=0; i<parts.Length; i++) {
				parts[i].transform.parent.SendMessage("OnOff",true);
			}
			for (int i=0; i<parts.Length; i++) {
				parts [i].gameObject.SetActive (false);
			}
		}
		}
}
