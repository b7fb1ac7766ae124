/*
 * Reads one dialog line from JSON into public fields and stores it in DicDialog. The dictionary is
 * keyed by dramaId, not dialogId, so it holds only one dialog per drama.
 */
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class Dialog
{
    public int dialogId;
    public string dialogContent;
    public int npcId;
    public int dramaId;
    public int queue;
    public int gameId;
    public short isComplete;
    public short isExistGame;
    public short dialogType;
    public int nextDramaId;
    public int nextGameId;
    public static Dictionary<int, Dialog> DicDialog = new Dictionary<int, Dialog>();

    public static List<Dialog> dlist;

    public static Dialog ConvertoModel(JSONObject jsonObject)
    {
        Dialog d = new Dialog();
        d.dialogId = Convert.ToInt32(jsonObject.GetNumber("dialogId"));
        d.dialogContent = jsonObject.GetString("dialogContent");
        d.npcId = Convert.ToInt32(jsonObject.GetNumber("npcId"));
        d.dramaId = Convert.ToInt32(jsonObject.GetNumber("dramaId"));
        d.queue = Convert.ToInt32(jsonObject.GetNumber("queue"));
        d.gameId = Convert.ToInt32(jsonObject.GetNumber("gameId"));
        d.isComplete = Convert.ToInt16(jsonObject.GetNumber("isComplete"));
        d.isExistGame = Convert.ToInt16(jsonObject.GetNumber("isExistGame"));
        d.dialogType = Convert.ToInt16(jsonObject.GetNumber("dialogType"));
        d.nextDramaId = Convert.ToInt32(jsonObject.GetNumber("nextDramaId"));
        d.nextGameId = Convert.ToInt32(jsonObject.GetNumber("nextGameId"));
        // Add throws ArgumentException when the dramaId is already present; the catch then
        // replaces the entry, so the last parsed line wins. For example, two lines with dramaId 4
        // and queue 1 then 2 leave the queue 2 line in the map.
        try
        {
            DicDialog.Add(d.dramaId, d);
        }
        catch (Exception)
        {
            DicDialog.Remove(d.dramaId);
            DicDialog.Add(d.dramaId, d);
        }
        return d;
    }
}
