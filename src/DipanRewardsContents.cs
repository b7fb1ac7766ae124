/*
 * Fills a reward row from a '_'-separated string. A click parses the fourth field, kept in
 * labels[3], into the static rewardID and messages an ancestor to run Reward.
 */
using UnityEngine;

public class DipanRewardsContents : MonoBehaviour {
	public UILabel[] labels;
	private string[] str2;
	public static int rewardID;
	void ShowReward(string str){
		str2=str.Split('_');
		labels[0].text=str2[0];
		labels[1].text=str2[1];
		labels[2].text="金钱："+str2[2];
		labels[3].text=str2[3];
	}
	void Reward_Click(){
		// int.Parse throws if the fourth field is not an integer.
		rewardID=int.Parse(labels[3].text);
		transform.parent.parent.parent.SendMessage("Reward");
	}
}
