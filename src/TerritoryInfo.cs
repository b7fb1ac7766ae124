/*
 * Parses territory entries from JSON and stores them in one of two static dictionaries keyed by
 * id: TerritoryDic for configuration data and UserTerritory for the player's own territories. Only
 * id is required; every other field is read on its own, so one that fails to read keeps its
 * default and does not stop the rest.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;
using System.Collections.Generic;


public class TerritoryInfo : MonoBehaviour {

    public int id;
    public int difficulty;
    public string name;
    public string desc;
    public int queueId;
    public int rewardId;
    public int level;
    public int countryId;

    public int status;
    public int payGold;
    public string rewordDesc;
    public string userName;
    public int time;
    public int rewordTime;
    public int myTime;
    public int successCount;

    public static Dictionary<int, TerritoryInfo> TerritoryDic = new Dictionary<int, TerritoryInfo>();
    public static Dictionary<int, TerritoryInfo> UserTerritory = new Dictionary<int, TerritoryInfo>();

    #region 将地盘信息存储到字典中

    ///<summary>
    ///将地盘信息存储到字典中
    ///</summary>
    ///<param name="obj">Object.</param>
    public static TerritoryInfo ConvertMes(JSONObject obj, string type)
    {
        TerritoryInfo tt = new TerritoryInfo();
        // id is read outside any try block, so if it fails the whole call throws and nothing is
        // stored.
        tt.id = System.Convert.ToInt32(obj.GetNumber("id"));
        // Each field has its own try, so a failed read leaves that field at 0 or null and moves on
        // to the next one.
        try
        {
            tt.difficulty = System.Convert.ToInt32(obj.GetNumber("difficulty"));
        }
        catch
        {
        }
        try
        {
            tt.name = obj.GetString("name").ToString();
        }
        catch
        {
        }
        try
        {
            tt.desc = obj.GetString("desc").ToString();
        }
        catch
        {
        }
        try
        {
            tt.queueId = System.Convert.ToInt32(obj.GetNumber("queueId"));
        }
        catch
        {
        }
        try
        {
            tt.rewardId = System.Convert.ToInt32(obj.GetNumber("rewardId"));
        }
        catch
        {
        }
        try
        {
            tt. level = System.Convert.ToInt32(obj.GetNumber("level"));
        }
        catch
        {
        }
        try
        {
            tt.countryId = System.Convert.ToInt32(obj.GetNumber("countryId"));
        }
        catch
        {
        }
        try
        {
            tt.status = System.Convert.ToInt32(obj.GetNumber("status"));
        }
        catch
        {
        }
        try
        {
            tt.time = System.Convert.ToInt32(obj.GetNumber("time"));
        }
        catch
        {
        }


        try
        {
            tt.payGold = System.Convert.ToInt32(obj.GetNumber("payGold"));
        }
        catch
        {
        }
        try
        {
            tt.rewordDesc = obj.GetString("rewordDesc").ToString();
        }
        catch
        {
        }
        try
        {
            tt.userName = obj.GetString("userName").ToString();
        }
        catch
        {
        }
        try
        {
            tt.rewordTime = System.Convert.ToInt32(obj.GetNumber("rewordTime"));
        }
        catch
        {
        }

        try
        {
            tt.successCount = System.Convert.ToInt32(obj.GetNumber("successCount"));
        }
        catch
        {
        }

        try
        {
            tt.myTime = System.Convert.ToInt32(obj.GetNumber("myTime"));
        }
        catch
        {
        }

        // "peizhi" stores into the configuration dictionary and "user" into the player's
        // dictionary; any other type stores nothing, but the entry is still returned.
        try
        {
            if (type == "peizhi")
            {
                TerritoryDic.Add(tt.id, tt);

            }
            else if (type == "user")
            {
                UserTerritory.Add(tt.id, tt);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("地盘配置错误: " + e);
        }

        return tt;
    }
    #endregion
}
