/*
 * Turns JSON objects into rank records and indexes them by level in a static dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

///<summary>
///军衔数据
///</summary>  
public class JunXian
{
    //军衔等级
    public int level;
    public int rankId;
    //下一级最大经验
    public int maxExp;
    //军衔名称
    public string rankName;
    public static Dictionary<int,JunXian> junxian=new Dictionary<int,JunXian>();
    
    public static JunXian GetJunXian(JSONObject obj)
    {
        JunXian jun = new JunXian();
        jun.level = System.Convert.ToInt32(obj.GetNumber("level"));
        jun.rankId = System.Convert.ToInt32(obj.GetNumber("rankId"));
        jun.maxExp = System.Convert.ToInt32(obj.GetNumber("maxExp"));
        jun.rankName = obj.GetString("rankName");
        // Dictionary.Add throws if this level is already present, so each level may appear only
        // once in the loaded data.
        junxian.Add(jun.level,jun);
        return jun;
    }


   
}
