/*
 * Shows one of the player's guns (picture, name and whether it is equipped) and, on click, sends
 * an equip request for it and waits for the reply.
 */
using UnityEngine;

public class GunItem : MonoBehaviour 
{
    public int ID;
    public UITexture gunpic;
    public UILabel gunname;
    public GameObject all;
    public GameObject had;
    void GetMes(int id)//炮车赋值
    {
        ID = id;//玩家枪的ID
        // The model key joins the id and star level as text, so id 12 at star level 3 gives "123".
        string gunid = id + "" + ConfigOfGunBase.UserGunType[id].starLevel;
        gunpic.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[gunid].picId) as Texture2D;
        gunname.text = ConfigOfGunBase.GunBase[ID].gunName;
        // A non-zero location means the gun is equipped, so the "had" marker shows.
        if (ConfigOfGunBase.UserGunType[id].location != 0)
        {
            had.SetActive(true);
        }
        else
        {
            had.SetActive(false);
        }
    }
    void OnClick()
    {
        UserGuns.NowGunID = ID;
        SocketSend.SendMSG_30_gunEquip(UserBo.ub.userId, ID, UserGuns.skill_location);
        // The reply is handled by "HadEuipGun" on the all object, not on this item.
        StartCoroutine(ShuJuQingQiu.QingQiu(all, "HadEuipGun"));
    }
}
