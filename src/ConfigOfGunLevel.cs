using UnityEngine;
using LitJson;
using P31RestKit;
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// 枪械等级属性静态类，哪里都能取到枪械属性
/// </summary>
public class ConfigOfGunLevel
{
    public int gunId;//枪的typeid号
    public int propertyType;
    public int propertyValue;
    public int level;
    //升级所需游戏币
    public int payGold;
    //升级所需钻石
    public int payMoney;
    public int payType;

 

    //静态类系统枪的等级列表字典
    public static Dictionary<string, ConfigOfGunLevel> GunLevel = new Dictionary<string, ConfigOfGunLevel>();
    

    public static ConfigOfGunLevel ConvertoModel(JSONObject obj)
    {
        ConfigOfGunLevel model = new ConfigOfGunLevel();
        model.gunId = System.Convert.ToInt32(obj.GetNumber("gunId"));
        model.propertyType = System.Convert.ToInt32(obj.GetNumber("propertyType"));
        model.level = System.Convert.ToInt32(obj.GetNumber("level"));
        model.payGold = System.Convert.ToInt32(obj.GetNumber("payGold"));
        model.payMoney = System.Convert.ToInt32(obj.GetNumber("payMoney"));
        model.payType = System.Convert.ToInt32(obj.GetNumber("payType"));
        model.propertyValue = System.Convert.ToInt32(obj.GetNumber("propertyValue"));
      
        // The key is gunId, propertyType and level joined as text, for example "100114" (UpGun reads
        // ID + "1" + level). A duplicate combination throws.
        GunLevel.Add(model.gunId + "" + model.propertyType + model.level, model);
        return model;
    }
}
