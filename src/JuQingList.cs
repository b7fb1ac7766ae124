using System;
using System.Collections.Generic;

using UnityEngine;

using Boomlagoon.JSON;

/// <summary>
/// Holds one guide step's completion state, keyed by guideId in the static List.
/// </summary>
public class JuQingList : MonoBehaviour {
    public int guideId;

    public int isSuccess;

    public static Dictionary<int, JuQingList> List = new Dictionary<int, JuQingList>();

    public static JuQingList ConventM(JSONObject obj) {
        JuQingList juqing = new JuQingList();

        juqing.guideId = Convert.ToInt32(obj.GetNumber("guideId"));

        juqing.isSuccess = Convert.ToInt32(obj.GetNumber("isSuccess"));

        Debug.Log("新手指导：" + juqing.guideId + "完成状态：" + juqing.isSuccess);

        // Dictionary.Add throws on a duplicate guideId, so each id may be converted only once per
        // session.
        List.Add(juqing.guideId, juqing);

        return juqing;
    }
}
