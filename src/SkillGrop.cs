/*
 * Builds the scrollable skill list, with one item per entry in SkillList.SkillsDic, and tears it
 * down again. HadGetSkillList creates and tags the items. CloseItem destroys them and hides the
 * list, so each later HadGetSkillList call starts from an empty grid.
 */
using UnityEngine;
using Multiple;

public class SkillGrop : MonoBehaviour
{
    public UIGrid Grid;
    public GameObject item;

    private UIScrollView panel;

    public static int skill_location;

    public UserGuns ug;

    // Use this for initialization
    void Start()
    {
        panel = Grid.transform.parent.GetComponent<UIScrollView>();
        // The clip height scales with screen height: at 640 pixels it is 375, and at 1280 it is
        // 750.
        Grid.transform.parent.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 10, 2048, 375 * Screen.height / 640f);
    }

    void HadGetSkillList()
    {
        Grid.transform.parent.parent.gameObject.SetActive(true);
        Debug.Log("技能个数：" + SkillList.SkillsDic.Count);
        GameObject go;
        int index = 0;
        foreach (int key in SkillList.SkillsDic.Keys)
        {
            go = Instantiate(item) as GameObject;
            go.transform.parent = Grid.transform;
            go.transform.localScale = new Vector3(1, 1, 1);
            // Items step down 115 units from 135, so index 0 sits at 135, index 1 at 20 and index
            // 2 at -95.
            go.transform.localPosition = new Vector3(0, 135 - index * 115, 0);
            go.SendMessage("GetSkillMes", key);
            // Item names record state: "skillLock" when the skill is above the user's level,
            // "skill" when a slot already holds it, otherwise "skillh".
            if (SkillList.SkillsDic[key].unlockLv <= UserBo.ub.userLv)
            {//技能等级小于当前等级
                go.transform.name = "skillh";
                foreach (int key1 in SlotStatue.SList.Keys)
                {
                    if (SlotStatue.SList[key1].skillId == key)
                    {
                        go.transform.name = "skill";
                        break;
                    }
                }
            }
            else
            {
                go.transform.name = "skillLock";
            }
            index++;
        }
        Grid.Reposition();
        XSZD.cando = true;
    }


    void CloseThis()
    {
        gameObject.SetActive(false);
    }

    public void CloseItem()
    {
        panel.ResetPosition();
        // Destroy takes effect at the end of the frame, so the children are still present while
        // ShowMes runs.
        foreach (Transform child in Grid.transform)
        {
            Destroy(child.gameObject);
        }
        ug.ShowMes();
        Grid.transform.parent.parent.gameObject.SetActive(false);
    }
}
