/*
 * Parses gun, gun-part and gun-assembly records from JSON and registers each in a static
 * dictionary, so any code can look them up. Every converter builds a fresh instance and adds it to
 * GunParts, GunCompo, GunBase or UserGunType. GetUserGuns takes per-user stats from its JSON
 * object and copies display fields from GunBase, so GunBase needs to be loaded first.
 * UpdateUserGun, BuyGun and SallGun then change UserGunType in place as the user's guns change.
 */
using UnityEngine;
using LitJson;
using P31RestKit;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;

/// <summary>
/// 枪械属性静态类，哪里都能取到枪械属性；默认读取UserGunType
/// </summary>
public class ConfigOfGunBase
{
    public int id;
    public int gunId;//枪的ID号
    public int modeId;//枪的模型id号
    public int picId;//枪的图片id号
    public string gunName;//枪的名字
    public string gunContent;//枪简介
    public int count;//能拥有的数量
    public int gunType;//枪的类型
    public int gunClaimLv;//领取等级
    public int gunLevel;//当前等级
    public int starLevel;//星级

    /// <summary>
    /// 以上值通过gunid读取gun表
    /// 以下值如果能通过gunid读取usergun表则读取，如果读不到则使用上面那句取数值
    /// </summary>

    public int payType;//升级所需货币类型
    /// <summary>
    /// ConvertoModel fills the pay fields from JSON, while GetUserGuns leaves them at zero in user
    /// entries.
    /// </summary>
    public int payGold;//升级所需游戏币
    public int payMoney;//升级所需钻石
    public int fire;//伤害
    public int clips;//子弹数


    ///////////////////////////////////
    ///
    /// 枪的部件，静态类，合成
    /// 
    ///////////////////////////////////
    public int location;
    /// <summary>
    /// Only ConvertoModel_Parts and ConvertoModel_Compo set the part fields, so gun records keep
    /// them at zero.
    /// </summary>
    public int PartsID;
    public string PartsName;
    public int PartsType;
    public int CompoID;
    public int CompoPart1;
    public int CompoPart2;
    public int CompoPart3;
    //部件列表字典
    public static Dictionary<int, ConfigOfGunBase> GunParts = new Dictionary<int,ConfigOfGunBase>();
    /// <summary>
    /// Maps a gun id to its assembly recipe and is filled by ConvertoModel_Compo.
    /// </summary>
    public static Dictionary<int, ConfigOfGunBase> GunCompo = new Dictionary<int, ConfigOfGunBase>();
    //静态类系统枪的列表字典
    public static Dictionary<int, ConfigOfGunBase> GunBase = new Dictionary<int, ConfigOfGunBase>();
    //用户可用枪的列表字典
    public static Dictionary<int, ConfigOfGunBase> UserGunType = new Dictionary<int, ConfigOfGunBase>();
    //获取好友枪数据
    public static Dictionary<int, ConfigOfGunBase> FriendGunDic = new Dictionary<int, ConfigOfGunBase>();

    /// <summary>
    /// Builds a part record from id, name and partType only, leaving the other fields at their
    /// defaults. A repeated id makes Dictionary.Add throw, so each part table can be loaded only
    /// once per run.
    /// </summary>
    public static ConfigOfGunBase ConvertoModel_Parts(JSONObject jsonObject)
    {
        ConfigOfGunBase model = new ConfigOfGunBase();
        model.PartsID = Convert.ToInt32(jsonObject.GetNumber("id"));
        model.PartsName = jsonObject.GetString("name");
        model.PartsType = Convert.ToInt32(jsonObject.GetNumber("partType"));
        GunParts.Add(model.PartsID, model);
        return model;
    }
    /// <summary>
    /// The key is gunId, so a gun holds one recipe of up to three part ids. A second recipe for the
    /// same gun throws on Add.
    /// </summary>
    public static ConfigOfGunBase ConvertoModel_Compo(JSONObject jsonObject)
    {
        ConfigOfGunBase model = new ConfigOfGunBase();
        model.CompoID = Convert.ToInt32(jsonObject.GetNumber("gunId"));
        model.CompoPart1 = Convert.ToInt32(jsonObject.GetNumber("partId"));
        model.CompoPart2= Convert.ToInt32(jsonObject.GetNumber("partId2"));
        model.CompoPart3 = Convert.ToInt32(jsonObject.GetNumber("partId3"));
        GunCompo.Add(model.CompoID, model);
        return model;
    }

    /// <summary>
    /// Each field is read in its own try block. A field that fails to read leaves only that field
    /// at its default (0 or null), and the rest still load.
    /// </summary>
    public static ConfigOfGunBase ConvertoModel(JSONObject jsonObject)
    {
        ConfigOfGunBase model = new ConfigOfGunBase();
        try
        {
            model.gunId = Convert.ToInt32(jsonObject.GetNumber("gunId"));
        }
        catch 
        { }
        try
        {
            model.modeId = Convert.ToInt32(jsonObject.GetNumber("modeId"));
        }
        catch
        { }
        try
        {
            model.picId = Convert.ToInt32(jsonObject.GetNumber("picId"));
        }
        catch
        { }
        try
        {
            model.gunName = jsonObject.GetString("gunName");
        }
        catch
        { }
        try
        {
            model.fire = Convert.ToInt32(jsonObject.GetNumber("fire"));
        }
        catch
        { }
        try
        {
            model.clips = Convert.ToInt32(jsonObject.GetNumber("clips"));
        }
        catch
        { }
        try
        {
            model.count = Convert.ToInt32(jsonObject.GetNumber("count"));
        }
        catch
        { }
        try
        {
            model.payGold = Convert.ToInt32(jsonObject.GetNumber("payGold"));
        }
        catch
        { }
        try
        {
            model.payMoney = Convert.ToInt32(jsonObject.GetNumber("payMoney"));
        }
        catch
        { }
        try
        {
            model.payType = Convert.ToInt32(jsonObject.GetNumber("payType"));
        }
        catch
        { }
        try
        {
            model.gunLevel = Convert.ToInt32(jsonObject.GetNumber("gunLevel"));
        }
        catch
        { }
        try
        {
            model.gunContent = jsonObject.GetString("gunContent");
        }
        catch
        { }
        try
        {
            model.gunType = Convert.ToInt32(jsonObject.GetNumber("gunType"));
        }
        catch
        { }
        try
        {
            model.gunClaimLv = Convert.ToInt32(jsonObject.GetNumber("gunClaimLv"));
        }
        catch
        { }
        try
        {
            model.starLevel = Convert.ToInt32(jsonObject.GetNumber("starLevel"));
        }
        catch
        { }
        // A duplicate gunId is swallowed here. The first record stays in GunBase, while the new
        // model is still returned to the caller.
        try
        {
            GunBase.Add(model.gunId, model);
        }
        catch
        { }
        return model;
    }
    
    /// <summary>
    /// Builds a user-owned gun. Stats come from the JSON, and model, picture, name and description
    /// come from the GunBase entry with the same gunId. Each of those stays at its default when
    /// that entry is absent, because the KeyNotFoundException is caught.
    /// </summary>
    public static ConfigOfGunBase GetUserGuns(JSONObject obj)
    {
        ConfigOfGunBase model = new ConfigOfGunBase();
        try
        {
            model.gunId = Convert.ToInt32(obj.GetNumber("gunId"));
        }
        catch
        { }
        try
        {
            model.location = Convert.ToInt32(obj.GetNumber("location"));
        }
        catch
        { }
        try
        {
            model.gunType = Convert.ToInt32(obj.GetNumber("gunType"));
        }
        catch
        { }
        try
        {
            model.gunLevel = Convert.ToInt32(obj.GetNumber("gunLevel"));
        }
        catch
        { }
        try
        {
            model.fire = Convert.ToInt32(obj.GetNumber("fire"));
        }
        catch
        { }
        try
        {
            model.clips = Convert.ToInt32(obj.GetNumber("clips"));
        }
        catch
        { }
        try
        {
            model.count = Convert.ToInt32(obj.GetNumber("count"));
        }
        catch
        { }
        try
        {
            model.starLevel = Convert.ToInt32(obj.GetNumber("starLevel"));
        }
        catch
        { }
        //-----------------------------从base里面找
        try
        {
            model.modeId = ConfigOfGunBase.GunBase[model.gunId].modeId;
        }
        catch
        { }
        try
        {
            model.picId = ConfigOfGunBase.GunBase[model.gunId].picId;
        }
        catch
        { }
        try
        {
            model.gunName = ConfigOfGunBase.GunBase[model.gunId].gunName;
        }
        catch
        { }
        try
        {
            model.gunContent = ConfigOfGunBase.GunBase[model.gunId].gunContent;
        }
        catch
        { }

        // A location of 1 or 2 stores the gun id in UserGuns.zhushouID or UserGuns.fushouID. Any
        // other value leaves both as they are.
        if (model.location == 1)
        {
            UserGuns.zhushouID = model.gunId;
        }
        else if (model.location == 2)
        {
            UserGuns.fushouID = model.gunId;
        }

        // This Add has no try block, so a gunId already in UserGunType throws here. UpdateUserGun
        // checks ContainsKey before calling in.
        UserGunType.Add(model.gunId, model);
        return model;
    }
    //更新usergun字典
    public static void UpdateUserGun(JSONObject obj)
    {
        // Reading gunId is not guarded. For a known gun only the five stat fields are overwritten,
        // and location and the names copied from GunBase are kept.
        int _gunId = Convert.ToInt32(obj.GetNumber("gunId"));
        if (UserGunType.ContainsKey(_gunId))
        {
            UserGunType[_gunId].fire = Convert.ToInt32(obj.GetNumber("fire"));
            UserGunType[_gunId].clips = Convert.ToInt32(obj.GetNumber("clips"));
            UserGunType[_gunId].count = Convert.ToInt32(obj.GetNumber("count"));
            UserGunType[_gunId].gunLevel = Convert.ToInt32(obj.GetNumber("gunLevel"));
            UserGunType[_gunId].starLevel = Convert.ToInt32(obj.GetNumber("starLevel"));
        }
        else
        {
            // An unknown gun is added as a new entry, and its location is applied as in
            // GetUserGuns.
            ConfigOfGunBase.GetUserGuns(obj);
        }

    }

    /// <summary>
    /// Does nothing if the user already has the gun, so buying twice keeps the first entry's stats.
    /// </summary>
    public static void BuyGun(int gunId)
    {
        // A copy of the GunBase entry is stored, so later edits through UserGunType leave GunBase
        // as it is. An id missing from GunBase throws.
        if (!UserGunType.ContainsKey(gunId))
        { UserGunType.Add(gunId, (ConfigOfGunBase)ConfigOfGunBase.GunBase[gunId].MemberwiseClone()); }
    }

    /// <summary>
    /// Removing an id that is absent does nothing, because Dictionary.Remove only returns false.
    /// zhushouID and fushouID are not cleared here.
    /// </summary>
    public static void SallGun(int gunId)
    {
        UserGunType.Remove(gunId);
    }
}
