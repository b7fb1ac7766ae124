/*
 * One gun entry in a list. GetMeesage fills its name and picture from the gun table. A click
 * passes the id to MSE and shows the gun's fire and clips values.
 */
using UnityEngine;

public class FriendGun : MonoBehaviour {

    public int gunId;
    public DragMove MSE;
    public UILabel name;
    public UITexture texture;
    public UILabel[] message;

    private void GetMeesage(int id)
    {
        gunId = id;
        name.text = ConfigOfGunBase.GunBase[id].gunName;
        texture.mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[id].picId) as Texture2D;
    }

    private void OnClick()
    {
        MSE.GetAction(gunId, gameObject);
        message[0].text = ConfigOfGunBase.FriendGunDic[gunId].fire.ToString();
        message[3].text = ConfigOfGunBase.FriendGunDic[gunId].clips.ToString();
    }


}
