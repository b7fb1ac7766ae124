using UnityEngine;
using System.Collections;

public class GunLock : MonoBehaviour {
    public UITexture pic;
    public UILabel name_;
    public UISprite gunpic;

    public GameObject partical;

    /// <summary>
    /// Fills the panel from the config entry at id, which must be a valid key or index; a missing
    /// resource or non-Texture2D leaves mainTexture null.
    /// </summary>
    void GetGun(int id)
    {
        name_.text = ConfigOfGunBase.GunBase[id].gunName;
        pic.mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[id].picId) as Texture2D;
        gunpic.spriteName = "gun" + ConfigOfGunBase.GunBase[id].gunType;
    }
    void Close()
    {
        this.gameObject.SetActive(false);
    }
    void OnEnable()
    {
        // The string must match the coroutine's method name exactly.
        StartCoroutine("PlayePart");
    }
    void OnDisable()
    {
        // Deactivation stops the coroutine, so this hides particles if it closes within the one
        // second.
        partical.SetActive(false); 
    }
    IEnumerator PlayePart()
    {
        partical.SetActive(true);
        yield return new WaitForSeconds(1);
        partical.SetActive(false);
    }
}
