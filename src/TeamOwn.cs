/*
 * Builds one item per entry in TeamList.Team each time it is enabled, and destroys those items
 * when it is disabled so that entries are not duplicated.
 */
using UnityEngine;

public class TeamOwn : MonoBehaviour {
	
    public GameObject item;
    public UIGrid grid;

    void OnEnable ()
    {
        // The panel height scales with screen height: 333.8 at 640 pixels high, 667.6 at 1280.
        grid.transform.parent.GetComponent<UIPanel>().SetRect(-80, -45, 2048, 333.8f * Screen.height / 640);
        Debug.Log("拥有数量: "+TeamList.Team.Count);
        foreach (int key in TeamList.Team.Keys)
        {
            GameObject clone = Instantiate(item) as GameObject;
            clone.transform.parent = grid.transform;
            clone.transform.localScale  = new Vector3(1,1,1);
            clone.transform.localPosition = new Vector3(0,0,0);
            clone.SendMessage("GetMes",key);
        }
        grid.Reposition();
	}
    void OnDisable()
    {
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }
    }

    
}
