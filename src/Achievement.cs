/*
 * Builds Achievement records from parsed JSON objects and registers each one in the static
 * acheiCfg lookup, keyed by achieId. ConvertoModel fills only that dictionary; it never adds to
 * achievelist.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Boomlagoon.JSON;

public class Achievement
{
    public int id;
    public int achieId;
    public string achieName;
    public string achieDes;
    public int achieNum;
    public int achieLv;
    public int achieType;
    public int achieMod;
    public int achiePoint;
    public static List<Achievement> achievelist = new List<Achievement>();
    public static Dictionary<int, Achievement> acheiCfg = new Dictionary<int, Achievement>();
  
    /// <summary>
    /// Each numeric field is read as a JSON number and passed through Convert.ToInt32, which rounds
    /// to the nearest integer (ties go to even, so 2.5 becomes 2) instead of truncating.
    /// </summary>
    public static Achievement ConvertoModel(JSONObject jsonObject)
    {

        Achievement info = new Achievement();
        info.id = Convert.ToInt32(jsonObject.GetNumber("id"));
        info.achieId = Convert.ToInt32(jsonObject.GetNumber("achieId"));
        info.achieName = jsonObject.GetString("achieName");
        info.achieDes = jsonObject.GetString("achieDes");
        info.achieNum = Convert.ToInt32(jsonObject.GetNumber("achieNum"));
        info.achieLv = Convert.ToInt32(jsonObject.GetNumber("achieLv"));
        info.achieType = Convert.ToInt32(jsonObject.GetNumber("achieType"));
        info.achieMod = Convert.ToInt32(jsonObject.GetNumber("achieMod"));
        info.achiePoint = Convert.ToInt32(jsonObject.GetNumber("achiePoint"));
        // Dictionary.Add throws on a duplicate key, so loading the same achieId twice without
        // first emptying acheiCfg fails at the repeated record, and the record is never returned.
        acheiCfg.Add(info.achieId,info);
        return info;
    }

}
