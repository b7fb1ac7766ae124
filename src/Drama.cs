/*
 * Holds one story chapter, with fields such as picture, order, summary, name, experience and gold
 * rewards, map and follow-on chapter, all in private fields behind get/set method pairs.
 * ConvertoModel reads every field from JSON through the setters and stores the result in the
 * static DramaDic under its dramaId, replacing any earlier chapter with the same id. The remaining
 * static members (dramaList, carDic, dramaInfo, carList) are shared slots that this class does not
 * set itself.
 */
using Boomlagoon.JSON;
using System.Collections.Generic;
using System;
using UnityEngine;

public class Drama
{

    /// <summary>
    /// Some accessors are lower-cased after the prefix, such as getdramaEnd and setmapId, and must
    /// be called with that exact spelling.
    /// </summary>
    private int dramaId;
    private int dramaPic;
    private int queue;
    private string summary;
    private string name;
    private int exp;
    private int dramaEnd;
    private int mapId;
    private int nextDramaId;
    private int gold;
    private int rewardId;
    private int dramaType;
    private int huntDramaGameId;

    /// <summary>
    /// Null until assigned, as it has no initializer; the same holds for carList.
    /// </summary>
    public static List<Drama> dramaList;

    /// <summary>
    /// Chapters keyed by dramaId; a later parse with the same id replaces the earlier one.
    /// </summary>
    public static Dictionary<int, Drama> DramaDic = new Dictionary<int, Drama>();

    public static Dictionary<int, List<int>> carDic = new Dictionary<int, List<int>>();

    public static Drama dramaInfo;

    public static List<int> carList;

    #region 数据结构体(get..set..)
    public int getDramaId()
    {
        return dramaId;
    }

    public void setDramaId(int dramaId)
    {
        this.dramaId = dramaId;
    }

    public int getDramaPic()
    {
        return dramaPic;
    }

    public void setDramaPic(int dramaPic)
    {
        this.dramaPic = dramaPic;
    }

    public int getQueue()
    {
        return queue;
    }

    public void setQueue(int queue)
    {
        this.queue = queue;
    }

    public string getSummary()
    {
        return summary;
    }

    public void setSummary(string summary)
    {
        this.summary = summary;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public int getExp()
    {
        return exp;
    }

    public void setExp(int exp)
    {
        this.exp = exp;
    }

    public int getGold()
    {
        return gold;
    }

    public void setGold(int gold)
    {
        this.gold = gold;
    }

    public int getRewardId()
    {
        return rewardId;
    }

    public void setRewardId(int rewardId)
    {
        this.rewardId = rewardId;
    }

    public int getdramaEnd()
    {
        return dramaEnd;
    }

    public void setdramaEnd(int dramaEnd)
    {
        this.dramaEnd = dramaEnd;
    }

    public int getmapId()
    {
        return mapId;
    }

    public void setmapId(int mapId)
    {
        this.mapId = mapId;
    }

    public int getdramaType()
    {
        return dramaType;
    }

    public void setdramaType(int dramaType)
    {
        this.dramaType = dramaType;
    }

    public int getnextDramaId()
    {
        return nextDramaId;
    }

    public void setnextDramaId(int nextDramaId)
    {
        this.nextDramaId = nextDramaId;
    }

    public int gethuntDramaGameId()
    {
        return huntDramaGameId;
    }

    public void sethuntDramaGameId(int huntDramaGameId)
    {
        this.huntDramaGameId = huntDramaGameId;
    }
    #endregion

    /// <summary>
    /// Each number goes through Convert.ToInt32, which rounds to the nearest integer with halves
    /// going to even (2.5 becomes 2) and throws OverflowException outside the int range. A throw
    /// leaves DramaDic unchanged.
    /// </summary>
    public static Drama ConvertoModel(JSONObject jsonObject)
    {
        Drama d = new Drama();
        d.setDramaId(Convert.ToInt32(jsonObject.GetNumber("dramaId")));
        d.setDramaPic(Convert.ToInt32(jsonObject.GetNumber("dramaPic")));
        d.setQueue(Convert.ToInt32(jsonObject.GetNumber("queue")));
        d.setSummary(jsonObject.GetString("summary"));
        d.setName(jsonObject.GetString("name"));
        d.setExp(Convert.ToInt32(jsonObject.GetNumber("exp")));
        d.setGold(Convert.ToInt32(jsonObject.GetNumber("gold")));
        d.setRewardId(Convert.ToInt32(jsonObject.GetNumber("rewardId")));
        d.setdramaEnd(Convert.ToInt32(jsonObject.GetNumber("dramaEnd")));
        d.setmapId(Convert.ToInt32(jsonObject.GetNumber("mapId")));
        d.sethuntDramaGameId(Convert.ToInt32(jsonObject.GetNumber("huntDramaGameId")));
        d.setdramaType(Convert.ToInt32(jsonObject.GetNumber("dramaType")));
        d.setnextDramaId(Convert.ToInt32(jsonObject.GetNumber("nextDramaId")));
        // Add throws ArgumentException on an existing dramaId; the catch removes the old entry and
        // adds the new one, so the last parsed chapter wins.
        try
        {
            DramaDic.Add(d.getDramaId(), d);
        }
        catch (Exception)
        {
            DramaDic.Remove(d.getDramaId());
            DramaDic.Add(d.getDramaId(), d);
        }

        return d;
    }
}
