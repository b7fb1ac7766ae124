/*
 * Shows a map path marker between stages. A chain of dot sprites in dians lights up one by one,
 * and the last element is shown by activating it. Objects in zhixians are activated and given a
 * stage id through SendMessageTo.inter. When there are at least three heads, OnEnable also shows
 * up to three stars for the stage named in this object's own SendMessageTo. ShowAnim plays the
 * animated reveal, OnOff(true) jumps straight to the finished state, and OnOff(false) resets the
 * dots.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LujingDian : MonoBehaviour {
    public GameObject[] dians;

    public Transform part;

    public Transform camera;

    public Transform selectPart;

    /// <summary>
    /// True from ShowAnim until Doing reaches the last dot. Deactivating the object stops its
    /// coroutines, so OnEnable uses this flag to replay an interrupted reveal.
    /// </summary>
    private bool doing;

    public GameObject[] zhixians;

    public int start;

    public int end;

    public UISprite[] heads;

    public GameObject hadpart;

    private void ShowAnim() {
        if (dians.Length > 0) {
            if (zhixians.Length > 0) {
                foreach (GameObject gz in zhixians) {
                    gz.SetActive(true);

                    // The integer Random.Range excludes its upper bound, so the id falls between 1
                    // and userDramaId - 1; for example, userDramaId 5 gives 1 to 4.
                    gz.GetComponent<SendMessageTo>().inter = UnityEngine.Random.Range(1, UserBo.ub.userDramaId);
                }
            }

            if (this.hadpart != null) {
                this.hadpart.SetActive(true);
            }

            StartCoroutine("Doing");

            doing = true;
        }
    }

    private void OnEnable() {
        if (heads.Length >= 3) {
            // The stage id comes from SendMessageTo on this same object, and GameInfo.DicGameInfo
            // must contain that id.
            int gkId = transform.GetComponent<SendMessageTo>().inter;

            int gkQ = GameInfo.DicGameInfo[gkId].queue;

            // Stars are drawn only for stages the user has reached; otherwise the sprites keep
            // whatever names they already have.
            if (UserBo.ub.userDramaId >= gkId) {
                int cunt = 0;

                // Counts achievements at this stage's queue position that TagetList marks as
                // succeeded. Entries missing from TagetList count as not done.
                for (int i = 0; i < AchievementList.AList.Count; i++) {
                    if (AchievementList.AList[i].locationId == gkQ) {
                        if (TagetList.TList.ContainsKey(AchievementList.AList[i].id)) {
                            if (TagetList.TList[AchievementList.AList[i].id].isSuccess == 1) {
                                cunt++;
                            }
                        }
                    }
                }

                // A count of 0 to 3 fills that many stars from the left; for example, 2 gives
                // star1, star1, star0. Higher counts leave the sprites unchanged.
                switch (cunt) {
                    case 0:
                        heads[0].spriteName = "star0";

                        heads[1].spriteName = "star0";

                        heads[2].spriteName = "star0";
                        break;
                    case 1:
                        heads[0].spriteName = "star1";

                        heads[1].spriteName = "star0";

                        heads[2].spriteName = "star0";
                        break;
                    case 2:
                        heads[0].spriteName = "star1";

                        heads[1].spriteName = "star1";

                        heads[2].spriteName = "star0";
                        break;
                    case 3:
                        heads[0].spriteName = "star1";

                        heads[1].spriteName = "star1";

                        heads[2].spriteName = "star1";
                        break;
                    default:
                        break;
                }
            }
        }

        if (doing) {
            // Resets every dot except the last to "dot" before replaying, because the last element
            // is shown by activation rather than by sprite name.
            for (int i = 0; i < dians.Length - 1; i++) {
                dians[i].GetComponent<UISprite>().spriteName = "dot";
            }

            StartCoroutine("Doing");
        }
    }

    private void Start() {
        
    }

    private void OnClick() {
        
    }

    private IEnumerator Doing() {
        // Shows part, waits 0.4 s, then switches the next dot to "dot1" every 0.1 s. The final
        // element is activated instead and clears doing. With five entries, the last one appears
        // 0.8 s after the start.
        part.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.4f);

        for (int i = 0; i < dians.Length; i++) {
            if (i == dians.Length - 1) {
                doing = false;
                
                dians[i].SetActive(true);
            }
            else {
                dians[i].GetComponent<UISprite>().spriteName = "dot1";
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    private void Update() {
       
    }

    void OnOff(bool t) {
        if (t && this.hadpart != null) {
            // hadpart is optional and may be left unassigned.
            this.hadpart.SetActive(true);
        }

        if (dians.Length > 0) {
            if (t) {
                if (zhixians.Length > 0) {
                    foreach (GameObject gz in zhixians) {
                        gz.SetActive(true);

                        // Here the id is drawn from start to end - 1, since the integer overload
                        // excludes end.
                        gz.GetComponent<SendMessageTo>().inter = UnityEngine.Random.Range(start, end);
                    }
                }

                if (this.hadpart != null) {
                    this.hadpart.SetActive(true);
                }

                // Jumps to the end state that Doing reaches, without animation.
                for (int i = 0; i < dians.Length - 1; i++) {
                    dians[i].GetComponent<UISprite>().spriteName = "dot1";
                }

                dians[dians.Length - 1].SetActive(true);

                part.gameObject.SetActive(true);
            }
            else {
                // Turning off resets every dot, including the last, but leaves part and the last
                // element as they are.
                for (int i = 0; i < dians.Length; i++) {
                    dians[i].GetComponent<UISprite>().spriteName = "dot";
                }
            }
        }
    }
}
