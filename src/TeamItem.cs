/*
 * Fills a mission entry from CityList and, when the mission is chosen, opens the team screen for
 * it with a fresh set of empty slots.
 */
using UnityEngine;

public class TeamItem : MonoBehaviour {
    
    public int ID;
    public CreatBuilding All;
    public UILabel name;//mission名称
    public UILabel desc;//描述
    public UILabel lv;//挑战需要等级
    public Team3rd t3d;
    public UITexture icon;//所属mission的section的图片

    private void GetMes(int key)
    {
        ID = key;
        name.text = CityList.List[key].name;
        desc.text = CityList.List[key].desc;
        lv.text = CityList.List[key].difficulty.ToString();
        icon.mainTexture = Resources.Load("mission/" + CityList.List[key].backGroupPicId) as Texture2D;//所属section图片icon路径
    }
    void GoInCity()
    {
        Team3rd.nowCityId = ID;
        // New empty arrays make Team3rd.OnEnable put the player in slot 0 when the team screen
        // opens.
        t3d.playerId = new int[3];
        t3d.playerName = new string[] {"无","无","无"}; 
        All.R3rd();
    }
}
