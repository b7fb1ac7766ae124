/*
 * Fills one VIP level card from vipList.List: the description with each '_'-separated part on its
 * own line, plus either an unlock progress bar or the unlocked marker, depending on how the static
 * neednum compares with unlockGold.
 */
using UnityEngine;

public class vipItem : MonoBehaviour {

	public UILabel _name;
	public UILabel _miaoshu;
	public UILabel _need;
	public GameObject _dec;
	public UISprite _value;
	
	public static int neednum;
	void GetMes(int vipLv)
	{
		_name.text = "VIP" + vipLv;
		
		string[] tempStr = vipList.List[vipLv].desc.Split('_');
		string tempStr1 = string.Empty; 
		
		_miaoshu.text = string.Empty;
		
		for(int k = 0;k < tempStr.Length;k++)
		{
			tempStr1 = tempStr[k] + "\n";
			_miaoshu.text += tempStr1;	
		}
		
			int tempCash = neednum;
			
			if(vipList.List[vipLv].unlockGold > tempCash)
			{
				_value.transform.parent.gameObject.SetActive(true);
				if(Localization.language == "中文")
					_need.text = "充值(" + tempCash + "/" + vipList.List[vipLv].unlockGold + ")金砖解锁";
				else
					_need.text = "Recharge (" + tempCash + "/" + vipList.List[vipLv].unlockGold + ") to Unlock";
				// The 1f factor avoids integer division; for example, 300 of 1000 fills 0.3
				// instead of 0.
				_value.fillAmount = tempCash*1f/vipList.List[vipLv].unlockGold;
				_dec.SetActive(false);
			}
			else	
			{
				_dec.SetActive(true);
				_value.transform.parent.gameObject.SetActive(false);
			}
	}
}
