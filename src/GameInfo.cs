/*
 * Reads one level's settings from JSON and indexes the result in DicGameInfo by its queue value,
 * not by gameId. recomWeapon is optional, and every other field is required.
 */
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameInfo
{
    public int gameId;
    public string name;
    public string summary;
    public int backtime;
    public int queue;
    public string tag;
    public int rewardId;
    public int chapterId;

    public string recomWeapon;

    /// <summary>
    /// The key is a long, and the int queue widens to it implicitly, so lookups must use the queue
    /// value.
    /// </summary>
    public static Dictionary<long, GameInfo> DicGameInfo = new Dictionary<long, GameInfo>();


    /**
     * 将JSONObject对象转换成Model决结果对象
     *
     * @param jsonObject
     *            ，JSONObject对象；
     * @return 结果对象，转换结果。
     */
    public static GameInfo ConvertoModel(JSONObject jsonObject)
    {
        GameInfo result = new GameInfo();

        result.gameId = Convert.ToInt32(jsonObject.GetNumber("gameId"));
        result.name = jsonObject.GetString("name");
        result.summary = jsonObject.GetString("summary");
        result.backtime = Convert.ToInt32(jsonObject.GetNumber("backtime"));
        result.queue = Convert.ToInt32(jsonObject.GetNumber("queue"));
        result.tag = jsonObject.GetString("tag");
        result.rewardId = Convert.ToInt32(jsonObject.GetNumber("rewardId"));
        result.chapterId = Convert.ToInt32(jsonObject.GetNumber("chapterId"));

        // If reading recomWeapon throws, only a log line is written and the field stays null,
        // while the rest of the record is kept.
        try
        {
            result.recomWeapon = jsonObject.GetString("recomWeapon");
        }
        catch (Exception)
        {
            Debug.Log("gameinfo error");
        }
        // Unlike Dialog and Drama there is no replace path: a repeated queue makes Add throw
        // ArgumentException, and the record is not returned.
        DicGameInfo.Add(result.queue, result);
        return result;
    }
}
