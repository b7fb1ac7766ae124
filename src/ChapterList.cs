/*
 * Turns a JSON object into a ChapterList record holding its id and name, and appends that record
 * to the shared static CList.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

//章节列表
public class ChapterList : MonoBehaviour {
    public static List<ChapterList> CList = new List<ChapterList>();

    ///章节ID
    public int chapterId;
    ///章节名
    public string chapterName;

    public static ChapterList ConventM(JSONObject obj) {
        ChapterList _cl = new ChapterList();

        // Convert.ToInt32 rounds a fractional number to the nearest int.
        _cl.chapterId = System.Convert.ToInt32(obj.GetNumber("chapterId"));
        _cl.chapterName = obj.GetString("chapterName");

        try{
            CList.Add(_cl);
        }catch (System.Exception e){
            Debug.LogError("章节Error："+e);
        }
        return _cl;
    }
}
