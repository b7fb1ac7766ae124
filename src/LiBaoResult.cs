/*
 * Parses a gift pack result entry from JSON. ConvertoModel builds and returns a CardList rather
 * than a LiBaoResult, filling five of its fields; itemType keeps its default of 0 because it is
 * not read here.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;
using System.Collections.Generic;

public class LiBaoResult : MonoBehaviour
{

    public int id;
    public int type;
    public int amount;
    public int itemId;
    public int item_mod;

    /// <summary>
    /// A separate list from CardList.cardlist, even though it holds the same type.
    /// </summary>
    public static List<CardList> cardlist = new List<CardList>();
    
    /**
     * 将JSONObject对象转换成Entity对象
     * 
     * @param jsonObject
     *            ，JSONObject对象；
     * @return CardList，转换结果。
     */
    public static CardList ConvertoModel(JSONObject jsonObject)
    {
        CardList entity = new CardList();
        entity.id = Convert.ToInt32(jsonObject.GetNumber("id"));
        entity.type = Convert.ToInt32(jsonObject.GetNumber("type"));
        entity.amount = Convert.ToInt32(jsonObject.GetNumber("amount"));
        entity.itemId = Convert.ToInt32(jsonObject.GetNumber("itemId"));
        entity.item_mod = Convert.ToInt32(jsonObject.GetNumber("item_mod"));

        return entity;
    }
}
