/*
 * Shows one team from TeamList.Team: mission name, difficulty, picture, a countdown and a status.
 * The check button opens that mission's team view.
 */
using UnityEngine;
using System.Collections;

public class TeamOwnItem:MonoBehaviour {

    public CreatBuilding  All;
    public int ID;

    public UITexture icon;//所属section图片icon
    public UILabel _name;
    public UILabel _time;
    public UILabel _lv;
    public UILabel state;//当前小队状态

    public GameObject[] objs;//状态还原

    void Start()
    {

    }

    private int timecunt;//倒计时时间

    /// <summary>
    /// Shows the time before each one-second tick, so 3 is displayed as 3, 2, 1, 0 and so on; it
    /// runs until the object is disabled or destroyed.
    /// </summary>
    private IEnumerator TimeShow()
    {
        while (true)
        {
            _time.text = ConventTime.ConTime(timecunt);
            yield return new WaitForSeconds(1);
            timecunt--;
        }
    }

    void GetMes(int key)//赋值
    {
        // ID is the mission id, not the team key; CityList lookups and ChaKan both use it.
        ID = TeamList.Team[key].missionId;
        _name.text = CityList.List[ID].name;
        _lv.text = CityList.List[ID].difficulty.ToString();

        timecunt = TeamList.Team[key].time;
        icon.mainTexture = Resources.Load("mission/" + CityList.List[ID].backGroupPicId) as Texture2D;//所属section图片路径
        // The countdown only starts when time remaining is positive.
        if (timecunt > 0)
        {
            StartCoroutine("TimeShow");
        }
         
        // Status 1 to 3 shows a waiting or failure note in objs[1] and marks the team unfinished;
        // 4 hides the note and marks it finished; any other value changes nothing.
        switch (TeamList.Team[key].status)
        {
            case 1:
                objs[1].SetActive(true);
                objs[1].GetComponent<UILabel>().text = "等待队友完成";
                state.text = "未完成";
                break;
            case 2:
                objs[1].SetActive(true);
                objs[1].GetComponent<UILabel>().text = "等待您完成";
                state.text = "未完成";
                break;
            case 3:
                objs[1].SetActive(true);
                objs[1].GetComponent<UILabel>().text = "失败";
                state.text = "未完成";
                break;
            case 4:
                objs[1].SetActive(false);
                state.text = "完成";
                break;
            default:
                break;
        }
    }

    void ChaKan()//按钮
    {
        Team3rd.nowCityId = ID;
        Debug.Log("messionId   "+ID);
        All.ChaKan(ID);
    }
    
}
