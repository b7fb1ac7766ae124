/*
 * Holds item entries parsed from JSON and merges one list into another. ConvertoModel copies six
 * integer fields into a new CardList. AddFor folds itemslist into cardlist: an item whose id
 * already has an entry in cardlist adds its amount to that entry, and any other item is appended.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;

public class CardList
{

    public int id;
    public int type;
    public int amount;
    public int itemId;
    public int item_mod;

    public int itemType;

    /// <summary>
    /// Snapshot of cardlist.Count taken before the merge, so entries appended during AddFor are not
    /// searched. For example, with cardlist ids {5} and itemslist entries with ids 5 (amount 2), 7
    /// and 7, entry 5 gains 2 and two separate id-7 entries are appended.
    /// </summary>
    private static int cunt;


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
        entity.itemType = Convert.ToInt32(jsonObject.GetNumber("itemType"));
        return entity;
    }

    public static void AddFor()
    {
        cunt = cardlist.Count;
        for (int i = 0; i < CardList.itemslist.Count; i++)
        {
            bool xp = true;
            for (int j = 0; j < cunt; j++)
            {
                if (CardList.itemslist[i].id == CardList.cardlist[j].id)
                {
                    // Only the amount is merged; the other fields of the existing entry stay as
                    // they were.
                    CardList.cardlist[j].amount = CardList.cardlist[j].amount + CardList.itemslist[i].amount;
                    Debug.Log("not add one...................!");
                    xp = false;
                    break;
                }
            }
            if (xp == true)
            {
                Debug.Log("add one......................!");
                // The same object is put in both lists, so later changes through cardlist also
                // show in itemslist.
                CardList.cardlist.Add(CardList.itemslist[i]);
            }
        }
        Debug.Log("item id cunt: " + CardList.itemslist.Count + "_car id cunt: " + CardList.cardlist.Count);
    }

    public static List<CardList> cardlist = new List<CardList>();
    public static List<CardList> itemslist = new List<CardList>();
}
