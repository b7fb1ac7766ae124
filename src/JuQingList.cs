/*
 * Parses one guide-step record from JSON into a JuQingList holding its id and completion flag. It
 * then stores the record in the static List keyed by guideId, so later lookups find the latest
 * state for that step.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Boomlagoon.JSON;

public class JuQingList : MonoBehaviour {
    public int guideId;

    public int isSuccess;

    public static Dictionary<int, JuQingList> List = new Dictionary<int, JuQingList>();

    public static JuQingList ConventM(JSONObject obj) {
        JuQingList juqing = new JuQingList();

        juqing.guideId = Convert.ToInt32(obj.GetNumber("guideId"));

        juqing.isSuccess = Convert.ToInt32(obj.GetNumber("isSuccess"));

        Debug.Log("新手指导：" + juqing.guideId + "完成状态：" + juqing.isSuccess);

        // A later msg 102 (another account) replaces the step's state.
        List[juqing.guideId] = juqing;

        return juqing;
    }
}
