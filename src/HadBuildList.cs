/*
 * Parses an owned-building record from Boomlagoon JSON into a HadBuildList and appends it to the
 * static HList. The map coordinates get an offset chosen by the static CreatBuilding.buildLv, not
 * by the record's own buildLv.
 */
using UnityEngine;
using System.Collections.Generic;

public class HadBuildList : MonoBehaviour
{
    public int id;
    public int buildLv;
    public int buildId;
    public int longitude;
    public int latitude;
    public int updateTime;
    public int buildTime;
    public int value;
    /// <summary>
    /// A List, so repeated records are all kept, in parse order.
    /// </summary>
    public static List<HadBuildList> HList = new List<HadBuildList>();

    public static HadBuildList ConventM(Boomlagoon.JSON.JSONObject obj)
    {
        HadBuildList a = new HadBuildList();
        a.id = System.Convert.ToInt32(obj.GetNumber("id"));
        a.buildLv = System.Convert.ToInt32(obj.GetNumber("buildLv"));
        a.buildId = System.Convert.ToInt32(obj.GetNumber("buildId"));
        // Levels 1 to 5 use the raw coordinates, while 21, 31, 41 and 51 add fixed offsets; level
        // 31 with longitude 10 and latitude 4 gives 18 and 11. Any other level leaves both at 0.
        switch (CreatBuilding.buildLv)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                a.longitude = System.Convert.ToInt32(obj.GetNumber("longitude"));
                a.latitude = System.Convert.ToInt32(obj.GetNumber("latitude"));
                break;
            case 21:
                a.longitude = System.Convert.ToInt32(obj.GetNumber("longitude")) + 2;
                a.latitude = System.Convert.ToInt32(obj.GetNumber("latitude")) + 2;
                break;
            case 31:
                a.longitude = System.Convert.ToInt32(obj.GetNumber("longitude")) + 8;
                a.latitude = System.Convert.ToInt32(obj.GetNumber("latitude")) + 7;
                break;
            case 41:
                a.longitude = System.Convert.ToInt32(obj.GetNumber("longitude")) + 13;
                a.latitude = System.Convert.ToInt32(obj.GetNumber("latitude")) + 12;
                break;
            case 51:
                a.longitude = System.Convert.ToInt32(obj.GetNumber("longitude")) + 18;
                a.latitude = System.Convert.ToInt32(obj.GetNumber("latitude")) + 17;
                break;
        }
        a.updateTime = System.Convert.ToInt32(obj.GetNumber("updateTime"));
        a.buildTime = System.Convert.ToInt32(obj.GetNumber("buildTime"));
        a.value = System.Convert.ToInt32(obj.GetNumber("value"));
        HList.Add(a);
        return a;
    }
}
