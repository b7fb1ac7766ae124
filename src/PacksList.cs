/*
 * Maps one gift pack description JSON object to its id, pack id, name, description and picture id.
 * ConvertoModel does not add to the static packlist.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;

public class PacksList
{

    public int id;
    public int packsId;
    public string packsName;
    public string description;
    public int packsPicId;

    

    /**
     * 将JSONObject对象转换成Entity对象
     * 
     * @param jsonObject
     *            ，JSONObject对象；
     * @return PacksList，转换结果。
     */
    public static PacksList ConvertoModel(JSONObject jsonObject)
    {
        PacksList entity = new PacksList();
        // Convert.ToInt32 rounds halves to even and throws OverflowException outside the int
        // range.
        entity.id = Convert.ToInt32(jsonObject.GetNumber("id"));
        entity.packsId = Convert.ToInt32(jsonObject.GetNumber("packsId"));
        entity.packsName = jsonObject.GetString("packsName");
        entity.description = jsonObject.GetString("description");
        entity.packsPicId = Convert.ToInt32(jsonObject.GetNumber("packsPicId"));

        return entity;
    }

    public static List<PacksList> packlist = new List<PacksList>();
}
