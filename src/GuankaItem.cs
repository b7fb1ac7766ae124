/*
 * Shows one stage entry in a level list. GuanKaMes fills its labels from the GameInfo and Reward
 * tables and tints it by comparing the stage id with userDramaId. OnClick passes the stage id and
 * the cleared flag to LevelSelect.
 */
using UnityEngine;

public class GuankaItem : MonoBehaviour {
	public int ID;
	public LevelSelect LS;
	
	public UILabel gk_xulie;
	public UILabel gk_name;
	public UILabel EXP;
	public UILabel Money;
	public UILabel Tili;

	public GameObject newObj;
	public GameObject lockObj;

	/// <summary>
	/// Set true for stages below userDramaId; nothing here sets it back to false.
	/// </summary>
	bool canSD;

	Color defult_color = new Color(0.4f,0.4f,0.4f,1f);

	void Start ()
	{

	}

	void GuanKaMes(int location)
	{
		ID = location;
		// Number within a page of five: stage 12 on page 2 shows 2.
		gk_xulie.text = (location - LevelSelect.now_location*5).ToString ();
		gk_name.text = GameInfo.DicGameInfo [location].name;

        // Experience and cash come from the reward tables keyed by the stage's rewardId.
        int rewardnum = GameInfo.DicGameInfo[ID].rewardId;
        EXP.text = Reward.rewardExp[rewardnum].rewardNum.ToString();

        Money.text = Reward.rewardCash[rewardnum].rewardNum.ToString();
        Tili.text = UserHpList.gameCostPower.ToString();

            // 已经解锁
		if (location < UserBo.ub.userDramaId )
		{

			transform.FindChild("bg").GetComponent<UISprite>().color = Color.white;

			transform.FindChild("Sprite_EXP").GetComponent<UISprite>().color = Color.white;
			transform.FindChild("Sprite_Money").GetComponent<UISprite>().color = Color.white;
			transform.FindChild("Sprite_type").GetComponent<UISprite>().color = Color.white;

			newObj.SetActive(false);
			lockObj.SetActive(false);
			
			gk_xulie.color = Color.white;
			gk_name.color = Color.white;
			EXP.color = Color.white;
			Money.color = Color.white;

			canSD = true;
		}
            else if(location == UserBo.ub.userDramaId){
            // 当前关卡

            transform.FindChild("bg").GetComponent<UISprite>().color = Color.white;

            transform.FindChild("Sprite_EXP").GetComponent<UISprite>().color = Color.white;
            transform.FindChild("Sprite_Money").GetComponent<UISprite>().color = Color.white;
            transform.FindChild("Sprite_type").GetComponent<UISprite>().color = Color.white;

            newObj.SetActive(true);
            lockObj.SetActive(false);

            gk_xulie.color = Color.white;
            gk_name.color = Color.white;
            EXP.color = Color.white;
            Money.color = Color.white;
        }
        else
        {
        // 未解锁

			transform.FindChild("bg").GetComponent<UISprite>().color = defult_color;
			
			transform.FindChild("Sprite_EXP").GetComponent<UISprite>().color = defult_color;
			transform.FindChild("Sprite_Money").GetComponent<UISprite>().color = defult_color;
			transform.FindChild("Sprite_type").GetComponent<UISprite>().color = defult_color;
			
			newObj.SetActive(false);
			lockObj.SetActive(true);
			
			gk_xulie.color = defult_color;
			gk_name.color = defult_color;
			EXP.color = defult_color;
			Money.color = defult_color;
		}
	}

	void OnClick()
	{ 
		// Reward values are parsed back from the label text, so the labels must hold plain
		// integers.
		LevelSelect.exp = int.Parse (EXP.text);
		LevelSelect.money = int.Parse (Money.text);
		LS.GetGuanKa (ID,canSD);
	}
}
