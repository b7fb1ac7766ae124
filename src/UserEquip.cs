/*
 * Keeps the user's equipment as a static list of UserEquip records. GetUserEquip appends entries
 * parsed from server JSON, BuyEquip appends a new unequipped one, and SaveEquip writes the whole
 * list back out as a JSON string.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// 用户装备配表。
/// </summary>
public class UserEquip : MonoBehaviour {

    ///<summary>
    ///装备ID。
    ///</summary>
    public int id;
    ///<summary>
    ///装备模型ID。
    ///</summary>
    public int equipId;
    ///<summary>
    ///装备位置。
    ///</summary>
    public int location;
    ///<summary>
    ///是否为装备状态。
    ///</summary>
    public int euiped;


    /// <summary>
    /// 用户装备列表。
    /// </summary>
    public static List<UserEquip> UserEq = new List<UserEquip>();
    /// <summary>
    /// 获取用户装备。
    /// </summary>
    /// <param name="obj">从服务器获取的json数据对象</param>
    /// <returns>用户装备配表数据</returns>
    public static UserEquip GetUserEquip(JSONObject obj)
    { 
        UserEquip ue=new UserEquip();

        ue.id = System.Convert.ToInt32(obj.GetNumber("id"));
        ue.equipId = System.Convert.ToInt32(obj.GetNumber("equipId"));
        ue.location = System.Convert.ToInt32(obj.GetNumber("location"));
        ue.euiped = System.Convert.ToInt32(obj.GetNumber("euiped"));
        UserEq.Add(ue);
        return ue;
    }

    /// <summary>
    /// 购置装备
    /// </summary>
    /// <param name="_equiId">装备模型ID</param>
    /// <param name="_location">装备位置</param>
    public static UserEquip BuyEquip(int _equiId,int _location)
    {

        UserEquip _ue = new UserEquip();
        if (UserEq.Count > 0)
        {
            // The new id is one more than the id of the last entry in the list. With ids 3, 7, 5
            // in that order it becomes 6. An empty list starts at 1.
            _ue.id = UserEq[UserEq.Count - 1].id + 1;
        }else
        {
            _ue.id = 1;
        }
            
        _ue.equipId = _equiId;
        _ue.location = _location;
        _ue.euiped = 0;
        UserEq.Add(_ue);
        return _ue;

    }

    /// <summary>
    /// 保存装备
    /// </summary>

    public static string SaveEquip()
    {
        // Only integer fields are written, so replacing every ' with " at the end gives JSON. With
        // one record the result is
        // {"result":1,"userEquipList":[{"id":1,"equipId":…,"location":…,"euiped":0}],"code":49,"type":1}.
        string DataSend = "{'result':1,'userEquipList':[";
        for (int i = 0; i < UserEq.Count;i++ )
        {
            // A comma goes before every record except the first.
            DataSend += (i > 0 ? "," : "") + "{'id':"+UserEq[i].id+ ",'equipId':" + UserEq[i].equipId+"" +",'location':"+UserEq[i].location+",'euiped':"+UserEq[i].euiped+"}";
        }
        DataSend += "],'code':49,'type':1}";
        DataSend = DataSend.Replace("'", "\"");
        return DataSend;
    }


}
