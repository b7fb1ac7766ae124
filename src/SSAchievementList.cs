/*
 * Parses achievement entries from JSON and appends each one to a shared static list. Numeric
 * fields arrive as doubles and are converted to int, while string fields are read directly.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

///<summary>
///成就列表数据
///</summary>  
public class SSAchievementList : MonoBehaviour
{
    public int id;
    public int achieveId;
    public int type;
    public string achieveType;
    public string achieveTitle;
    public int achieveCondition;
    public string title;
    //成就描述
    public string desc;
    //奖励数量
    public int reward;
    //奖励类型
    public int rewardType;

    public int isSua;


    private int sort;
    /// <summary>
    /// Every GetList call adds a new entry without checking achieveId, so loading the same data
    /// again duplicates records.
    /// </summary>
    public static List<SSAchievementList> SAList = new List<SSAchievementList>();
    public static SSAchievementList GetList(JSONObject obj)
    {
        SSAchievementList ssal = new SSAchievementList();
        ssal.achieveId = System.Convert.ToInt32(obj.GetNumber("achieveId"));
        ssal.type = System.Convert.ToInt32(obj.GetNumber("type"));
        ssal.achieveType = obj.GetString("achieveType");
        ssal.achieveTitle = obj.GetString("achieveTitle");
        // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties going to the
        // even number, so 2.5 becomes 2 and 3.5 becomes 4.
        ssal.achieveCondition =System.Convert.ToInt32(obj.GetNumber("achieveCondition"));
        ssal.title = obj.GetString("title");
        ssal.desc = obj.GetString("desc");
        ssal.reward = System.Convert.ToInt32(obj.GetNumber("reward"));
        ssal.rewardType = System.Convert.ToInt32(obj.GetNumber("rewardType"));
        ssal.sort = System.Convert.ToInt32(obj.GetNumber("sort"));
        ssal.isSua = System.Convert.ToInt32(obj.GetNumber("isSua"));
        SAList.Add(ssal);

        return ssal;
    }
     
}
