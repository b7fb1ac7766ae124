/*
 * Fills the achievement screen each time it is enabled. It resets the scroll panel, scales every
 * slot to the screen ratio and lays the slots out two per row. It then writes the player's earned
 * achievements into the slots and shows their summed points.
 */
using UnityEngine;

public class ChengJiu : MonoBehaviour 
{
    public Transform items;//个人界面
    public Transform Chengjiu_;//界面深度
    public UISprite pic;//背景
    public UILabel chengjiuzonghe;//成就总和
    public Transform[] items_;//item
    /// <summary>
    /// Running total of achieNum for the achievements shown; it is reset on every enable.
    /// </summary>
    int num = 0;
	
    void OnEnable()
    {
        num = 0;
        // Keeps z and returns the scroll content to its origin, so the list opens at the top after
        // every enable.
        items.localPosition = new Vector3(0, 0, items.localPosition.z);
        items.GetComponent<UIPanel>().clipRange = new Vector4(0, -Screen.height * 0.5f - 80 * ScreenWide.dis_wh.y, 0 , Screen.height - 160 * ScreenWide.dis_wh.y);
        Chengjiu_.localScale = new Vector3(ScreenWide.dis_wh.x, ScreenWide.dis_wh.y, 1);
        for(int i = 0; i< items_.Length; i++)
        {
            items_[i].localScale = new Vector3(ScreenWide.dis_wh.x, ScreenWide.dis_wh.y, 1);
            // Each row holds two slots 115 * 2 = 230 units apart: i=2 (left, x=-250) and i=3
            // (right, x=100) both get y = -300 - 230 = -530, before scaling by dis_wh.
            if (i % 2 == 0)
                items_[i].localPosition = new Vector3(-250 * ScreenWide.dis_wh.x, (-300 - 115 * i) * ScreenWide.dis_wh.y, 0);
            else
                items_[i].localPosition = new Vector3(100 * ScreenWide.dis_wh.x, (-300 - 115 * (i - 1)) * ScreenWide.dis_wh.y, 0);
        }
        Debug.Log("成就配置个数：                    " + Achievement.achievelist.Count);
        Debug.Log("玩家成就个数：                    " + UserAchievement.userachievelist.Count);
        for (int i = 0; i < UserAchievement.userachievelist.Count;i++)
        {
            Debug.Log("玩家成就ID:      "+UserAchievement.userachievelist[i].achieve_id);
            int ID = UserAchievement.userachievelist[i].achieve_id;
            Achievement sss = new Achievement();
            sss = Achievement.acheiCfg[ID];
            // achieMod is 1-based and picks the slot, so two achievements with the same achieMod
            // write to the same slot and the later one wins. Label gets the level, Label1 the
            // name, Label2 the description and Label3 the points.
            items_[sss.achieMod - 1].FindChild("Label").GetComponent<UILabel>().text = sss.achieLv.ToString();
            items_[sss.achieMod - 1].FindChild("Label1").GetComponent<UILabel>().text = sss.achieName;
            items_[sss.achieMod - 1].FindChild("Label2").GetComponent<UILabel>().text = sss.achieDes;
            items_[sss.achieMod - 1].FindChild("Label3").GetComponent<UILabel>().text = sss.achieNum.ToString();
            num += sss.achieNum;
        }
        chengjiuzonghe.text = "成就点数:" + num;
       
    }
	
}
