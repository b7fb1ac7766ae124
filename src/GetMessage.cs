/*
 * Reads one message from JSON, covering sender, recipient, type, date, read flag and an optional
 * mission invitation, and indexes it in DicMess by its id. A message with an id already in the
 * dictionary replaces the earlier one, so re-fetching a page updates entries rather than failing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

public class GetMessage
{

    public int id;
    public string message;
    public int toUserId;
    public int fromUserId;
    public int fromUserFid;
    public string toUserName;
    public string fromUserName;
    public int type;
    public string date;
    public int item_id;
    /// <summary>
    /// An int read from "hasRead", not a bool.
    /// </summary>
    public int hasRead;

    public static int pageTotal;

    public int userLv;

    //邀请入组
    public int missionId;
    public int missionTime;
    

    public static int hasnew;

    public static Dictionary<int, GetMessage> DicMess = new Dictionary<int, GetMessage>();


    public static List<GetMessage> messagelist = new List<GetMessage>();

    public static int TeamId;

    public static string MSG;

    public static GetMessage ConvertoModel(JSONObject jsonObject)
    {
        GetMessage messageInfo = new GetMessage();
        messageInfo.id = Convert.ToInt32(jsonObject.GetNumber("id"));
        messageInfo.message = jsonObject.GetString("message");
        messageInfo.toUserId = Convert.ToInt32(jsonObject.GetNumber("toUserId"));
        messageInfo.fromUserId = Convert.ToInt32(jsonObject.GetNumber("fromUserId"));
        messageInfo.fromUserFid = Convert.ToInt32(jsonObject.GetNumber("fromUserFid"));
        messageInfo.toUserName = jsonObject.GetString("toUserName");
		messageInfo.hasRead = Convert.ToInt32(jsonObject.GetNumber("hasRead"));
        messageInfo.fromUserName = jsonObject.GetString("fromUserName");
        messageInfo.type = Convert.ToInt32(jsonObject.GetNumber("type"));
        // The JSON key is spelled "iteamId" while the field is item_id; renaming either side
        // breaks the mapping.
        messageInfo.item_id = Convert.ToInt32(jsonObject.GetNumber("iteamId"));
        messageInfo.date = jsonObject.GetString("date");
        messageInfo.userLv = Convert.ToInt32(jsonObject.GetNumber("userLv"));

       messageInfo.missionId = Convert.ToInt32(jsonObject.GetNumber("missionId"));
       // Filled from the JSON key "time", not "missionTime".
       messageInfo.missionTime = Convert.ToInt32(jsonObject.GetNumber("time"));
       
		  // Add throws ArgumentException on an id already present; the catch removes the old
		  // message and adds the new one, so the last parsed version wins.
		  try{
        DicMess.Add(messageInfo.id, messageInfo);
		  }
        catch(Exception)
        {
        	DicMess.Remove(messageInfo.id);
        	DicMess.Add(messageInfo.id,messageInfo);
        }
        return messageInfo;
    }


}
