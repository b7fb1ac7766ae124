/*
 * Fills one skill row from SkillList, UserHadSkill and SlotStatue, and sends the equip and buy
 * requests. OnClick sends an equip message and BuySkill sends a purchase message. Each starts
 * ShuJuQingQiu.QingQiu with this object, so the named method HadDo or HadBuy receives true on
 * success and updates the local skill and slot records to match.
 */
using UnityEngine;
using Multiple;

public class SkillItem : MonoBehaviour
{
    public int ID;

    public UILabel skill_name;
    public UILabel skill_dec;
    public UILabel skill_price;
    public UILabel skill_num;
    public UITexture skill_pic;
    public UILabel[] TextLabel;

    public GameObject lockicon;
    public GameObject buybutton;
    public GameObject hadicon;
    public UISprite backimage;
    public SkillGrop grop;
    public static GameObject backi;

    public GameObject xszd;

    public GameObject[] icons;
    public GameObject chongzhi;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 技能装载
    /// </summary>
    void OnClick()
    {
        // Locked skills and skills already in a slot cannot be equipped again.
        if (lockicon.activeInHierarchy || hadicon.activeInHierarchy)
        {
            return;
        }
        // The slot comes from the static UserGuns.skill_location, which is read again in HadDo. If
        // that value changes between the two calls, the record for a different slot is updated.
        SocketSend.SendMSG_64(UserBo.ub.userId, ID, UserGuns.skill_location);
        StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadDo"));
    }
    void HadDo(bool T)
    {
        if (T)
        {
            SlotStatue.SList[UserGuns.skill_location].skillId = ID;
            // Skills 15 and 16 show "∞" in skill_num, which int.Parse cannot read, so their slot
            // count is left untouched.
            if (ID == 15 || ID == 16)
            {

            }
            else
            {
                SlotStatue.SList[UserGuns.skill_location].count = int.Parse(skill_num.text);
            }
            // CloseItem destroys every row, this one included, and the next HadGetSkillList call
            // rebuilds the list.
            grop.CloseItem();
        }
    }

    /// <summary>
    /// 显示技能属性
    /// </summary>
    void GetSkillMes(int id)
    {
        ID = id;
        skill_name.text = SkillList.SkillsDic[id].name;
        skill_dec.text = SkillList.SkillsDic[id].des;
        skill_price.text = SkillList.SkillsDic[id].price.ToString();

        skill_pic.mainTexture = Resources.Load("Skills/" +id.ToString()) as Texture2D;

        // The stat lines use TextLabel indices 3 to 5, so the array needs at least six labels.
        if (Localization.language == "中文")
        {
            TextLabel[3].text = "伤害:" + SkillList.SkillsDic[id].dps;
            TextLabel[4].text = "持续时间:" + SkillList.SkillsDic[id].keepTime;
            TextLabel[5].text = "冷却时间:" + SkillList.SkillsDic[id].codeTime;
        }
        else
        {
            TextLabel[3].text = "Damage:" + SkillList.SkillsDic[id].dps;
            TextLabel[4].text = "Sustain Time:" + SkillList.SkillsDic[id].keepTime;
            TextLabel[5].text = "Cool Time:" + SkillList.SkillsDic[id].codeTime;
        }

        if (SkillList.SkillsDic[id].unlockLv <= UserBo.ub.userLv)
        {//技能等级小于当前等级
            lockicon.SetActive(false);

            // A skill found in any slot is greyed out and its collider is turned off, so OnClick
            // no longer fires for it.
            foreach (int key1 in SlotStatue.SList.Keys)
            {
                if (SlotStatue.SList[key1].skillId == ID)
                {
                    for (int i = 0; i < TextLabel.Length; i++)
                    {
                        TextLabel[i].color = Color.gray;
                    }
                    backimage.color = Color.gray;
                    hadicon.GetComponent<UISprite>().color = new Color(0.3f, 0.3f, 0.3f, 1);
                    skill_pic.color = Color.gray;
                    collider.enabled = false;
                    hadicon.SetActive(true);
                }
            }

            // When the user does not own the skill, skill_num keeps the text it was created with.
            if (UserHadSkill.UList.ContainsKey(ID))
            {
                skill_num.text = UserHadSkill.UList[ID].count.ToString();
            }

            if (ID == 15 || ID == 16)
            {//除魔、魔神免费
                buybutton.SetActive(false);
                skill_price.gameObject.SetActive(false);
                icons[0].gameObject.SetActive(false);
                icons[1].gameObject.SetActive(false);
                skill_num.text = "∞";
            }
            else
            {
                buybutton.SetActive(true);
                icons[1].gameObject.SetActive(false);
            }
        }
        else
        {//技能等级大于当前等级
            lockicon.SetActive(true);
            buybutton.SetActive(false);
        }
    }

    /// <summary>
    /// 购买技能
    /// </summary>
    void BuySkill()
    {
        // The price is read back from the label set in GetSkillMes, so that label must hold a
        // plain integer.
        if (UserBo.ub.userVRmb < int.Parse(skill_price.text))
        {
            if (Localization.language == "中文")
            {
                // The popup gets chongzhi and the method name "Jinruchongzhi", which it presumably
                // calls if the user accepts.
                PopupPanel.Ask(chongzhi, "Jinruchongzhi", "金砖不足，无法购买，请前往充值!");
            }
            else
            {
                PopupPanel.Ask(chongzhi, "Jinruchongzhi", "Not enough GB. Recharge now?");
            }
        }
        else
        {
            // The third argument, 1, matches the single unit that HadBuy adds on success.
            SocketSend.SendMSG_62(UserBo.ub.userId, ID, 1);
            StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadBuy"));
        }
    }
    void HadBuy(bool T)
    {
        if (T)
        {
            if (UserHadSkill.UList.ContainsKey(ID))
            {
                UserHadSkill.UList[ID].count++;
            }
            else
            {
                // A newly bought skill starts with a count of 1 and slot 0.
                UserHadSkill us = new UserHadSkill();
                us.skillId = ID;
                us.count = 1;
                us.skillSlot = 0;
                UserHadSkill.UList.Add(ID, us);
            }
            skill_num.text = UserHadSkill.UList[ID].count.ToString();
            // Only the first slot that holds this skill gets the extra unit, because the loop
            // breaks after one match.
            foreach (int key1 in SlotStatue.SList.Keys)
            {
                if (SlotStatue.SList[key1].skillId == ID)
                {
                    SlotStatue.SList[key1].count++;
                    break;
                }
            }
        }
    }
}
