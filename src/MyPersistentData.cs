/*
 * Reads, writes and deletes UTF-8 text files under Unity's persistent data folder. Instance must
 * run first to set strPath; before that, every path is just the separator followed by the file
 * name. None of the three operations throws: each catches exceptions and logs them to the Unity
 * console when MySocket.isUnity is set. Create and read failures are also sent to ErrorRecord.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

// 项目描述 : 僵尸防御者
// 文件功能 : 文件操作

public class MyPersistentData
//实现文件的保存与读取
{
    public MyPersistentData ( ) { }
    private static string strPath = string.Empty;

    public static void Instance ( )
    {
        strPath = Application.persistentDataPath;
    }
    //写入文件的函数
    public static void CreateFile (string filename , string info)
    {
        try 
        {
            // Passing false as the append flag overwrites any existing file instead of appending
            // to it.
            StreamWriter ss = new StreamWriter(strPath + "//" + filename, false, Encoding.UTF8);
            ss.Write(info);
            ss.Close();
        }
	    catch (Exception er) 
        {
            if (MySocket.isUnity) { Debug.Log(" 201303071737 "+er.Message); }
            ErrorRecord.Record ("201303071738 :"+er.Message);
	    }        
    }

    //读取文件
    public static string ReadFile (string filename)
    {
        try 
        {
            StreamReader ss = new StreamReader(strPath + "//" + filename, Encoding.UTF8);
            string data = ss.ReadToEnd();
            ss.Close();
            return data ;
        }
        catch (Exception er) 
        {
            if (MySocket.isUnity) { Debug.Log(" 201303071735 " + er.Message); }
            ErrorRecord.Record (" 201212291651"+er.Message);
	         // Any read failure, including a missing file, yields an empty string, so callers
	         // cannot tell a missing file from an empty one.
	         return string.Empty ;
        }
    }

    //删除文件
    public static void DeleteFile (string name)
    {
        try {
            // File.Delete does not throw for a file that does not exist. Other failures are only
            // written to the console and never reach ErrorRecord.
            File.Delete(strPath + "//" + name);
        }
        catch (Exception er) 
        {
            if (MySocket.isUnity) { Debug.Log(" 201303071736 " + er.Message); }
        }
    }

}
