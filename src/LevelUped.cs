/*
 * Shows a level-up popup. On enable it pauses the shared background audio, plays its own sound,
 * fills the old and new level labels and plays two scale tweens. CloseThis restores the background
 * audio, and LateUpdate hides the popup whenever XSZD_ is active in the hierarchy.
 */
using UnityEngine;

public class LevelUped : MonoBehaviour {
    public UISprite[] junxian;

    public UILabel[] junxianname;

    public TweenScale[] icons;

    public AudioSource Audio_;

    private AudioSource ALLAu;

    public GameObject XSZD_;

    public GameObject GunLock;

    public GameObject[] objs;

    private void OnEnable() {
        ALLAu = GameObject.Find("Audio").GetComponent<AudioSource>();

        ALLAu.Pause();

        Audio_.Play();

        objs[0].SetActive(false);

        objs[1].SetActive(true);

        // The previous level is taken to be one below the current level.
        junxianname[2].text = "Lv:" + (UserBo.ub.userLv - 1);

        junxianname[3].text = "Lv:" + UserBo.ub.userLv;

        icons[0].Play(true);

        icons[1].Play(true);
    }

    private void LateUpdate() {
        if (XSZD_.activeInHierarchy) gameObject.SetActive(false);
    }

    private void CloseThis() {
        Audio_.Pause();

        ALLAu.Play();

        gameObject.SetActive(false);
    }
}
