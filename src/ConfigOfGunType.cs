/*
 * Parses gun-type rows (id, typeId, typeName) from JSON into the static GunType dictionary, keyed
 * by id.
 */
using UnityEngine;
using LitJson;
using P31RestKit;
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// 枪械种类属性静态类，配表专用
/// </summary>
public class ConfigOfGunType
{
    public int id;//枪的ID号
    public int typeId;//枪的typeid号
    public string typeName;//枪的名字
   
    //静态类系统枪的种类列表字典
    public static Dictionary<int, ConfigOfGunType> GunType = new Dictionary<int, ConfigOfGunType>();

    public static ConfigOfGunType ConvertoModel(JSONObject obj)
    {
        ConfigOfGunType model = new ConfigOfGunType();
        model.id = System.Convert.ToInt32(obj.GetNumber("id"));
        model.typeId = System.Convert.ToInt32(obj.GetNumber("typeId"));
        model.typeName = obj.GetString("typeName");
        // A duplicate id makes Add throw after the model has been built, so that row is neither
        // stored nor returned.
        GunType.Add(model.id, model);
        return model;
    }
   
}
