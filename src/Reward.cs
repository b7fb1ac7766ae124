/*
 * Reads one reward row from JSON and routes it by rewardType: type 3 goes to rewardExp and type 4
 * to rewardCash, both keyed by rewardId, and every other type is appended to rewardList. The
 * parsed row is returned either way.
 */
using Boomlagoon.JSON;
using System.Collections.Generic;
using System;
using UnityEngine;

public class Reward
{
    public int id;
    public int rewardId;
    public int setId;
	
	public int rewardType;
    public int itemId;
    public int rewardNum;
    /// <summary>
    /// rewardProa is read as a string, not a number.
    /// </summary>
    public string rewardProa;
    public int classLv;

    public static List<Reward> rewardList = new List<Reward>();
    public static Dictionary<int,Reward> rewardExp = new Dictionary<int, Reward>();
    public static Dictionary<int, Reward> rewardCash = new Dictionary<int, Reward>();

    /**
     * 将JSONObject对象转换成Entity对象
     * */
    public static Reward ConvertoModel(JSONObject jsonObject)
    {
        Reward entity = new Reward();

        entity.id = Convert.ToInt32(jsonObject.GetNumber("id"));
        entity.itemId = Convert.ToInt32(jsonObject.GetNumber("itemId"));
        entity.rewardId = Convert.ToInt32(jsonObject.GetNumber("rewardId"));
        entity.setId = Convert.ToInt32(jsonObject.GetNumber("setId"));

        entity.rewardType = Convert.ToInt32(jsonObject.GetNumber("rewardType"));
        entity.rewardNum = Convert.ToInt32(jsonObject.GetNumber("rewardNum"));
        entity.rewardProa = jsonObject.GetString("rewardProa");
        entity.classLv = Convert.ToInt32(jsonObject.GetNumber("classLv"));
        // A repeated rewardId for type 3 or 4 makes Add throw ArgumentException; the catch only
        // logs it, so the first row stays in the dictionary and the later one is still returned.
        // For example, two type 3 rows with rewardId 9 leave the first in rewardExp.
        try
        {
            switch (entity.rewardType)
            {
                case 3:
                    rewardExp.Add(entity.rewardId, entity);
                    break;
                case 4:
                    rewardCash.Add(entity.rewardId, entity);
                    break;
                default:
                    rewardList.Add(entity);
                    break;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }

        return entity;
		
		
    }
}
