/*
 * Shows the picture of the gun chosen by ChangeMenu.gunId, sets three part labels to fixed zero
 * counts, and answers a confirm with a fixed popup message.
 */
using UnityEngine;

public class HeCheng : MonoBehaviour {
	
	public UITexture 	gunpic;
	public UILabel[] names;

	void Start()
	{
		 names[0].text = "枪管X6(0)";
		 names[1].text = "枪身X4(0)";
		 names[2].text = "枪托X1(0)";
	}
	
	void ShowDetail()
	{
		Debug.Log("now gun ID:" + ChangeMenu.gunId);
		gunpic.mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[ChangeMenu.gunId].picId) as Texture2D;
	}
	
	void SuerHeCheng()
	{
		PopupPanel.Ask(null, "", "材料不足");

	}
}
