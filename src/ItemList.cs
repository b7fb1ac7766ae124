/*
 * Maps one item description JSON object to its id, item id, name, description and picture id.
 * ConvertoModel does not add to the static itemlist.
 */
using Boomlagoon.JSON;
using System.Collections.Generic;
using System;

public class ItemList
{

    public int id;
    public int itemId;
    public string itemName;
    public string itemDes;
    public int itemPicId;



    /**
     * 将JSONObject对象转换成Entity对象
     * 
     * @param jsonObject
     *            ，JSONObject对象；
     * @return ItemList，转换结果。
     */
    public static ItemList ConvertoModel(JSONObject jsonObject)
    {
        ItemList entity = new ItemList();
        // Convert.ToInt32 rounds halves to even and throws OverflowException outside the int
        // range.
        entity.id = Convert.ToInt32(jsonObject.GetNumber("id"));
        entity.itemId = Convert.ToInt32(jsonObject.GetNumber("itemId"));
        entity.itemName = jsonObject.GetString("itemName");
        entity.itemDes = jsonObject.GetString("itemDes");
        entity.itemPicId = Convert.ToInt32(jsonObject.GetNumber("itemPicId"));

        return entity;
    }

    public static List<ItemList> itemlist = new List<ItemList>();
}
