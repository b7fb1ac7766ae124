/*
 * Fills one reward row of the settlement panel from itemPick.itemPickList[Num] and credits that
 * reward to the player's stored data. GetMesSkill treats the entry's Id as a skill id, shows its
 * icon and name, and adds the count to UserHadSkill.UList. GetMesParts treats the Id as a part id
 * and adds the count to MyGunParts.TList.
 */
using UnityEngine;

public class DropList : MonoBehaviour {
    //结算面版掉落物品列表
    public UITexture Icon;//小图标
    public UILabel Name;//掉落物品或奖励描述
    public UILabel Count;//掉落物品数量或奖励数
	void Start ()
    {
	}

    void Update ()
    {
	}

    void GetMesSkill(int Num)
    {
        Icon.mainTexture = Resources.Load("Skills/" + itemPick.itemPickList[Num].Id) as Texture2D;
        Count.text = itemPick.itemPickList[Num].Count.ToString();
        Name.text = SkillList.SkillsDic[itemPick.itemPickList[Num].Id].name;
        //itemPick.itemPickList[Num].Id为技能ID
        if (UserHadSkill.UList.ContainsKey(itemPick.itemPickList[Num].Id))
        {
            // A skill the player already owns gains the count, and a new one is added with
            // skillSlot 0.
            UserHadSkill.UList[itemPick.itemPickList[Num].Id].count += itemPick.itemPickList[Num].Count;
        }
        else
        { 
            UserHadSkill _model=new UserHadSkill();
            _model.skillId = itemPick.itemPickList[Num].Id;
            _model.count=itemPick.itemPickList[Num].Count;
            _model.skillSlot=0;
            UserHadSkill.UList.Add(itemPick.itemPickList[Num].Id,_model);
        }
            
    }
    void GetMesParts(int Num)
    {
        // The icon path is built from the part's debLevel, not its id.
        Icon.mainTexture = Resources.Load("Module/" + GunpartList.PList[itemPick.itemPickList[Num].Id].debLevel) as Texture2D;
        bool IsN = false;
        // Every TList entry with this PartId is credited, not only the first. AddPart runs only
        // when none matched.
        foreach (int n in MyGunParts.TList.Keys)
        {
            if (MyGunParts.TList[n].PartId == itemPick.itemPickList[Num].Id)
            {
                MyGunParts.TList[n].PartNum += itemPick.itemPickList[Num].Count;
                IsN = true;
            }
        }
        if (IsN == false)
        {
            MyGunParts.AddPart(itemPick.itemPickList[Num].Id, itemPick.itemPickList[Num].Count);
        }
        Count.text = itemPick.itemPickList[Num].Count.ToString();
        Name.text = GunpartList.PList[itemPick.itemPickList[Num].Id].name;
    }
}
