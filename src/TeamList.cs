/*
 * Parses a team entry from JSON and registers it in the static Team dictionary under its id.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;

public class TeamList : MonoBehaviour {

    public int id;//玩家小队
    public int missionId;//关卡ID
    public int time;//限定时间
    public int status;//当前小队状态
    public static Dictionary<int, TeamList> Team = new Dictionary<int,TeamList> ();
    public static TeamList GetTeamList(JSONObject obj)
    {
        TeamList tl = new TeamList();
        tl.id = System.Convert.ToInt32(obj.GetNumber("id"));
        tl.missionId = System.Convert.ToInt32(obj.GetNumber("missionId"));
        tl.time = System.Convert.ToInt32(obj.GetNumber("time"));
        tl.status = System.Convert.ToInt32(obj.GetNumber("status"));
        // Dictionary.Add throws if the id is already present, so each id can be parsed only once
        // until Team is cleared.
        Team.Add(tl.id, tl);
        return tl;
    }
}
