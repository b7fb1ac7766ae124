using UnityEngine;
using Boomlagoon.JSON;
using System.Collections.Generic;
using System;

/// <summary>
/// 装备配表数据静态类。
/// </summary>
public class EquipmenInfot : MonoBehaviour {

    ///<summary>
    ///装备ID。
    ///</summary>
    public int equipmentId;
    ///<summary>
    ///装备图片ID。
    ///</summary>
    public int picId;
    ///<summary>
    ///提升经验值。
    ///</summary>
    public int addExp;
    ///<summary>
    ///提现金额。
    ///</summary>
    public int addcash;
    ///<summary>
    ///提升HP。
    ///</summary>
    public int appHP;
    ///<summary>
    ///提升背包容量。
    ///</summary>
    public int addPackge;
    ///<summary>
    ///提升伤害。
    ///</summary>
    public int addFire;
    ///<summary>
    ///经验类型。
    ///</summary>
    public int typeExp;
    ///<summary>
    ///现金类型。
    ///</summary>
    public int typeCash;
    ///<summary>
    ///HP类型。
    ///</summary>
    public int typeHP;
    ///<summary>
    ///背包容量类型。
    ///</summary>
    public int typePackge;
    ///<summary>
    ///伤害类型。
    ///</summary>
    public int typeFire;
    ///<summary>
    ///装备等级。
    ///</summary>
    public int lv;
    ///<summary>
    ///装备标题。
    ///</summary>
    public string title;
    ///<summary>
    ///装备描述。
    ///</summary>
    public string content = "描述";
    ///<summary>
    ///套装ID。
    ///</summary>
    public int setId;
    ///<summary>
    ///装备部位。
    ///</summary>
    public int setPoint;
    ///<summary>
    ///可套装的部位。
    ///</summary>
    public int setTotalPoint;
    ///<summary>
    ///排序位置。
    ///</summary>
    public int location;
    ///<summary>
    ///改装属性。
    ///</summary>
    public int pro;
    ///<summary>
    ///装备位置。
    ///</summary>
    public int equiped;



    ///<summary>
    ///装备配表数据。
    ///</summary>
    public static Dictionary<int, EquipmenInfot> PeizhiBiao = new Dictionary<int, EquipmenInfot>();
    
    /// <summary>
    /// 根据从服务器获取的json数据创建装备配表数据模型。
    /// </summary>
    /// <param name="obj">从服务器获取的json数据对象</param>
    /// <returns>装备配表数据</returns>
    public static EquipmenInfot PeiZhi(JSONObject obj) {
        // Every key is read without a guard, so one missing or bad field stops the whole row from
        // being added.
        EquipmenInfot ei = new EquipmenInfot();
        ei.equipmentId = Convert.ToInt32(obj.GetNumber("equipmentId"));
        ei.picId = Convert.ToInt32(obj.GetNumber("picId"));
        ei.addExp = Convert.ToInt32(obj.GetNumber("addExp"));
        ei.addcash = Convert.ToInt32(obj.GetNumber("addcash"));
        ei.appHP = Convert.ToInt32(obj.GetNumber("appHP"));
        ei.addPackge = Convert.ToInt32(obj.GetNumber("addPackge"));
        ei.addFire = Convert.ToInt32(obj.GetNumber("addFire"));
        ei.typeExp = Convert.ToInt32(obj.GetNumber("typeExp"));
        ei.typeCash = Convert.ToInt32(obj.GetNumber("typeCash"));
        ei.typeHP = Convert.ToInt32(obj.GetNumber("typeHP"));
        ei.typePackge = Convert.ToInt32(obj.GetNumber("typePackge"));
        ei.typeFire = Convert.ToInt32(obj.GetNumber("typeFire"));
        ei.lv = Convert.ToInt32(obj.GetNumber("lv"));
        ei.title = obj.GetString("title");
        // This overwrites the "描述" default set on the field.
        ei.content = obj.GetString("content");
        ei.setId = Convert.ToInt32(obj.GetNumber("setId"));
        ei.setPoint = Convert.ToInt32(obj.GetNumber("setPoint"));
        ei.setTotalPoint = Convert.ToInt32(obj.GetNumber("setTotalPoint"));
        ei.location = Convert.ToInt32(obj.GetNumber("location"));
        ei.pro = Convert.ToInt32(obj.GetNumber("pro"));
        // Keyed by equipmentId. Loading the same table twice throws on the first repeated id.
        PeizhiBiao.Add(ei.equipmentId, ei);
        return ei;
    }
}
