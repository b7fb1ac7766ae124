/*
 * Builds drop-setting records from JSON objects and collects them in one shared static list.
 * GetGift reads each numeric field as a double, converts it to int, and then appends the record.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

///<summary>
///掉落设置类
///</summary>  
public class GiftList : MonoBehaviour
{
    public int locationId;
    public int type;
    public int valueNum;
    public int pro;
    public string desc;
    public int  totalPro;
    /// <summary>
    /// Shared by all callers; each GetGift call appends, so loading the same data twice leaves
    /// duplicate entries.
    /// </summary>
    public static List<GiftList> GList = new List<GiftList>();
    public static GiftList GetGift(JSONObject obj)
    {
        GiftList gift = new GiftList();
        gift.locationId = System.Convert.ToInt32(obj.GetNumber("locationId"));
        gift.type = System.Convert.ToInt32(obj.GetNumber("type"));
        gift.valueNum = System.Convert.ToInt32(obj.GetNumber("value"));
        gift.pro = System.Convert.ToInt32(obj.GetNumber("pro"));
        gift.desc = obj.GetString("desc");
        gift.totalPro = System.Convert.ToInt32(obj.GetNumber("totalPro"));
        GList.Add(gift);
        return gift;
    }


}
