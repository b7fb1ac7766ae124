/*
 * Fills one of two scrollable NGUI lists with building entries each time the object is enabled,
 * and clears both lists when it is disabled. OnEnable inverts nowT, then ChangeCreatPanel shows
 * the type 1 list when nowT is true and the type 2 list otherwise. ChangeCreatPanel inverts nowT
 * again, so the following call shows the other list. Camera dragging is off while the object is
 * enabled.
 */
using UnityEngine;

public class Buildings : MonoBehaviour {

    public UIPanel panel;
    public UIGrid grid;
    public GameObject item;
    public UIPanel panel2;
    public UIGrid grid2;
    public GameObject item2;

    public UIDragScrollView usv;

    private GameObject clone;

    public UILabel mes;

    void Start() {
        // Sizes both panels against a 960 by 640 reference: on a 1920 by 1080 screen each clip
        // area is 1460 by 438.75, and each grid shifts left by 520.
        panel.SetRect(0, 0, 730 * Screen.width / 960.0f, 260 * Screen.height / 640.0f);
        grid.transform.localPosition = new Vector3(-260 * Screen.width / 960.0f, 0, 0);
        panel2.SetRect(0, 0, 730 * Screen.width / 960.0f, 260 * Screen.height / 640.0f);
        grid2.transform.localPosition = new Vector3(-260 * Screen.width / 960.0f, 0, 0);

        // The switch label's parent stays hidden unless Talking.xBuild is set.
        if (!Talking.xBuild) {
            mes.transform.parent.gameObject.SetActive(false);
        }
    }
    private bool nowT;
    void OnEnable() {
        CameraRect.UserDrag = false;//禁用相机拉伸
        if (nowT) {
            nowT = false;
        } else {
            nowT = true;
        }
        // Destroy is deferred to the end of the frame, so removing children while iterating the
        // transform does not disturb the loop.
        foreach (Transform tr in grid.transform) {
            Destroy(tr.gameObject);
        }
        foreach (Transform tr in grid2.transform) {
            Destroy(tr.gameObject);
        }
        ChangeCreatPanel();
    }

    private void ChangeCreatPanel() {
        if (nowT) {
            // The shared drag handler is pointed at the scroll view of whichever panel is visible.
            usv.scrollView = panel.GetComponent<UIScrollView>();
            panel.gameObject.SetActive(true);
            panel2.gameObject.SetActive(false);
            if (Localization.language == "中文") {
                mes.text = "切换到装饰建筑";
            }else{
                mes.text = "Switch to factories decoration";
            }
            nowT = false;
            // Only level 1 entries of type 1 are listed; each clone receives its id through
            // GetMes.
            foreach (string Bid in BuildList.BList.Keys) {
                if (BuildList.BList[Bid].type == 1 && BuildList.BList[Bid].lv == 1) {
                    clone = Instantiate(item) as GameObject;
                    clone.transform.parent = grid.transform;
                    clone.transform.localPosition = new Vector3(0, 0, 0);
                    clone.transform.localScale = new Vector3(1, 1, 1);
                    clone.SendMessage("GetMes", Bid);
                }
            }
            grid.Reposition();
        } else {
            usv.scrollView = panel2.GetComponent<UIScrollView>();
            panel.gameObject.SetActive(false);
            panel2.gameObject.SetActive(true);
            if (Localization.language == "中文") {
                mes.text = "切换到主建筑";
            }else{
                mes.text = "Switch to main decoration";
            }
            nowT = true;
            foreach (string Bid in BuildList.BList.Keys) {
                // Same as above for type 2 entries, in the second grid.
                if (BuildList.BList[Bid].type == 2 && BuildList.BList[Bid].lv == 1) {
                    clone = Instantiate(item2) as GameObject;
                    clone.transform.parent = grid2.transform;
                    clone.transform.localPosition = new Vector3(0, 0, 0);
                    clone.transform.localScale = new Vector3(1, 1, 1);
                    clone.SendMessage("GetMes", Bid);
                }
            }
            grid2.Reposition();
        }
    }

    void OnDisable() {
        CameraRect.UserDrag = true;//启用相机拉伸
        foreach (Transform tr in grid.transform) {
            Destroy(tr.gameObject);
        }
        foreach (Transform tr in grid2.transform) {
            Destroy(tr.gameObject);
        }
    }

}
