using UnityEngine;

public class Score : MonoBehaviour {

	
	public static int OldScore;
	
	public UILabel score;
	private int NowScore;
	
	// Use this for initialization
	void Start () {
		
		

		

	}
	
	// Update is called once per frame
	void Update () {
		// Counts up 15 per frame, then snaps down, so the label can never show more than OldScore.
		if(NowScore < OldScore){
		NowScore +=15;
		}else if(NowScore > OldScore){
			NowScore =OldScore;
		}
		
		score.text = NowScore.ToString();
	}
}
