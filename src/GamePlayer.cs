/*
 * Holds one participant's race result: car id, skill ids, finishing place, time, display time, car
 * name and location, in private fields behind get/set method pairs. ConvertoModel reads the
 * required fields and fills skillList and carName only when the JSON contains them. The static
 * lists are shared slots for the results and are not filled by ConvertoModel.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;

public class GamePlayer
{
    private int id;
    private int carId;
    /// <summary>
    /// Null when the JSON has no skillList, so getSkill can return null.
    /// </summary>
    List<int> skill;
    private short places;
    /// <summary>
    /// places, time and location are short; Convert.ToInt16 throws OverflowException for values
    /// outside -32768 to 32767.
    /// </summary>
    private short time;
    private string timeDisplay;
    private string carName;
    private short location;



    #region 数据结构体(get..set..)

    public short getlocation()
    {
        return location;
    }

    public void setlocation(short location)
    {
        this.location = location;
    }

    public string getTimeDisplay()
    {
        return timeDisplay;
    }

    public void setTimeDisplay(string timeDisplay)
    {
        this.timeDisplay = timeDisplay;
    }

    public short getTime()
    {
        return time;
    }

    public void setTime(short time)
    {
        this.time = time;
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that changes it changes this player's skills.
    /// </summary>
    public List<int> getSkill()
    {
        return (skill);
    }

    public void setSkill(List<int> skill)
    {
        this.skill = skill;
    }

    public short getPlaces()
    {
        return places;
    }

    public void setPlaces(short places)
    {
        this.places = places;
    }

    public int getCarId()
    {
        return carId;
    }

    public void setCarId(int carId)
    {
        this.carId = carId;
    }

    public void setName(string name)
    {
        carName = name;
    }

    public string getName()
    {
        return carName;
    }
    #endregion

    public static List<GamePlayer> myplayerlist = new List<GamePlayer>();

    public static List<GamePlayer> gameplayerlist = new List<GamePlayer>();

    /**
     * 将JSONObject对象转换成Entity对象
     *
     * @param jsonObject
     *            ，JSONObject对象；
     * @return GamePlayer，转换结果。
     */
    public static GamePlayer ConvertoModel(JSONObject jsonObject)
    {
        GamePlayer entity = new GamePlayer();
        entity.setCarId(Convert.ToInt32(jsonObject.GetNumber("carId")));
        if (jsonObject.ContainsKey("skillList"))
        {
            List<int> newSkillList = new List<int>();
            newSkillList.Clear();
            JSONArray carArr = jsonObject.GetArray("skillList");
            for (int j = 0; j < carArr.Length; j++)
            {
                // Each array element is turned into text and parsed with int.Parse, which throws
                // FormatException if that text is not a plain integer.
                String itemSkillId = carArr[j].ToString();
                newSkillList.Add(int.Parse(itemSkillId));
            }
            entity.setSkill(newSkillList);
        }
        entity.setTimeDisplay(jsonObject.GetString("timeDisplay"));
        entity.setPlaces(Convert.ToInt16(jsonObject.GetNumber("places")));
        entity.setTime(Convert.ToInt16(jsonObject.GetNumber("time")));
        entity.setlocation(Convert.ToInt16(jsonObject.GetNumber("location")));
        // carName is optional and stays null when the key is absent.
        if (jsonObject.ContainsKey("carName"))
        {
            entity.setName(jsonObject.GetString("carName"));
        }
        Debug.Log("success");
        return entity;
    }
}
