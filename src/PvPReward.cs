/*
 * Turns JSON objects into PvP reward records and stores each one in the shared static List, keyed
 * by its sort value; the reward list screen reads that dictionary to build its rows.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;
using UnityEngine.SocialPlatforms;

public class PvPReward : MonoBehaviour
{


    public int picId;

    public string rewordDesc;

    public string rewordName;

    public int rewordSort;

    public string rewordrank;

    public static Dictionary<int, PvPReward> List = new Dictionary<int, PvPReward>();
    public static PvPReward Conmont(JSONObject obj)
    {
		PvPReward pr = new PvPReward();
        pr.picId = Convert.ToInt32(obj.GetNumber("picId"));
        pr.rewordDesc = obj.GetString("rewordDesc");
        pr.rewordName = obj.GetString("rewordName");
        pr.rewordSort = Convert.ToInt32(obj.GetNumber("rewordSort"));
        pr.rewordrank = obj.GetString("rewordrank");
        // Dictionary.Add throws when a key is already present, so each reward needs a distinct
        // rewordSort.
        PvPReward.List.Add(pr.rewordSort, pr);
        return pr;
    }
}
