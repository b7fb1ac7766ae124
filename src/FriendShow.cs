/*
 * Builds the friend list each time it is enabled, one row per friend key, laid out by the grid.
 * Disabling destroys all rows, so the next opening starts empty.
 */
using UnityEngine;

public class FriendShow : MonoBehaviour {

    public GameObject item;
    public UIGrid grid;

	void Start () {
        grid.transform.parent.GetComponent<UIPanel>().SetRect(0, -35, 2048, 420 * Screen.height / 640f);
	}

    private void OnEnable()
    {
        GameObject cher;

        foreach (int key in UserBo.FriendsList.Keys)
        {
            cher = Instantiate(item) as GameObject;
            cher.transform.parent = grid.transform;
            cher.transform.localPosition = new Vector3(0, 0, 0);
            cher.transform.localScale = new Vector3(1, 1, 1);
            cher.SendMessage("GetMes",key);
        }
        // Rows are created at the origin, and Reposition lays them out.
        grid.Reposition();
    }

    private void OnDisable()
    {
        foreach (Transform cher in grid.transform)
        {
            Destroy(cher.gameObject);
        }
    }
}
