/*
 * Fills one gun entry from ConfigOfGunBase and passes itself to the GaiZaoPanel gzp when tapped.
 */
using UnityEngine;

public class DuanZaoItem : MonoBehaviour
{


    public int GunId;
    public UILabel gunname;

    public UILabel guncount;
    public UITexture gunpic;
    public UISprite back;
    public GaiZaoPanel gzp;

    public GameObject locked;
    public UILabel level;

    public GameObject[] stars;


    public GameObject[] Star_flames;

    public void GetMes(int ID)
    {
        GunId = ID;
        gunname.text = ConfigOfGunBase.GunBase[ID].gunName;


        // The GunModleList key is the gun id followed by its star level: id 12 at 3 stars gives
        // 123. A gun missing from UserGunType uses star 0, shows +0 and shows the lock.
        string _type = string.Empty;
        if (ConfigOfGunBase.UserGunType.ContainsKey(GunId))
        {

            locked.SetActive(false);
             _type = ID + "" + ConfigOfGunBase.UserGunType[ID].starLevel;
            level.text = "+"+ConfigOfGunBase.UserGunType[ID].gunLevel;
            // stars needs at least as many entries as the highest starLevel.
            for (int i = 0; i < ConfigOfGunBase.UserGunType[ID].starLevel; i++)
            {
                stars[i].SetActive(true);
            }


        }
        else
        {
            level.text = "+0";
             _type = ID + "0";
			locked.SetActive(true);
        }
        gunpic.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[_type].picId) as Texture2D;
    }

    /// <summary>
    /// Like GetMes without the lock and level label, but it also lights the flame and plays the
    /// animation on the highest star, then plays the picture's animation and sound.
    /// </summary>
    public void GetMesLevelUp(int ID)
    {
        GunId = ID;
        gunname.text = ConfigOfGunBase.GunBase[ID].gunName;
        string _type = string.Empty;
        if (ConfigOfGunBase.UserGunType.ContainsKey(ID))
        {
             _type = ID + "" + ConfigOfGunBase.UserGunType[ID].starLevel;

            for (int i = 0; i < ConfigOfGunBase.UserGunType[ID].starLevel; i++)
            {
                stars[i].SetActive(true);
                if (i == ConfigOfGunBase.UserGunType[ID].starLevel-1)
                {
                    Star_flames[i].gameObject.SetActive(true);
                    stars[i].animation.Play();
                }
            }


        }
        else
            _type = ID+ "0";

        gunpic.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[_type].picId) as Texture2D;
        gunpic.animation.Play();
        gunpic.audio.Play();
    }


    public void OnClick()
    {
        gzp.GetObj(this);
    }
}
