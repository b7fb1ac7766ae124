/*
 * Reads shop entries from JSON and sorts each one into a static list. Items with itemType 10 go to
 * one of four gun lists, chosen by the gunType that ConfigOfGunBase.GunBase holds for the item's
 * itemId, and every other item goes to StoreEquip. ConfigOfGunBase.GunBase must therefore be
 * loaded before any type 10 item is parsed.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;

public class Mall
{
	public int id;
	public int itemId;
	public string itemName;
	public string description;
	public int itemType;
	public int payType;
	public int payExpense;
	public int payCash;
	public int payGold;
	public int payLimit;
	public int limitCount;
	public string limitOpenTime;
	public int limitTime;
	public string content;
	
	/// <summary>
	/// Each GetStoreGuns call appends and nothing removes duplicates, so parsing the same shop data
	/// twice lists every item twice.
	/// </summary>
	public static List<Mall> StoreEquip = new List<Mall>();
	public static List<Mall> StoreGunType1 = new List<Mall>();
	public static List<Mall> StoreGunType2 = new List<Mall>();
	public static List<Mall> StoreGunType3 = new List<Mall>();
	public static List<Mall> StoreGunType4 = new List<Mall>();
	
	public static Mall GetStoreGuns(JSONObject obj)
	{
		Mall store = new Mall();
		store.id = System.Convert.ToInt32(obj.GetNumber("id"));
		store.itemId = System.Convert.ToInt32(obj.GetNumber("itemId"));
		store.itemName = obj.GetString("itemName");
		store.description = obj.GetString("description");
		store.itemType = System.Convert.ToInt32(obj.GetNumber("itemType"));
		store.payType = System.Convert.ToInt32(obj.GetNumber("payType"));
		store.payExpense = System.Convert.ToInt32(obj.GetNumber("payExpense"));
		store.payLimit = System.Convert.ToInt32(obj.GetNumber("payLimit"));
		store.limitCount = System.Convert.ToInt32(obj.GetNumber("limitCount"));
		store.limitOpenTime = obj.GetString("limitOpenTime");
		store.limitTime = System.Convert.ToInt32(obj.GetNumber("limitTime"));
		store.payCash = System.Convert.ToInt32(obj.GetNumber("payCash"));
		store.payGold = System.Convert.ToInt32(obj.GetNumber("payGold"));
		store.content = obj.GetString("content");
		// For example, itemType 10 with gunType 3 lands in StoreGunType3. A gunType other than 1
		// to 4 puts the item in no list, though it is still returned.
		if(store.itemType == 10)
		{
			if(ConfigOfGunBase.GunBase[store.itemId].gunType == 1)
			{
				StoreGunType1.Add(store);
			}
			else if(ConfigOfGunBase.GunBase[store.itemId].gunType == 2)
			{
				StoreGunType2.Add(store);
			}
			else if(ConfigOfGunBase.GunBase[store.itemId].gunType == 3)
			{
				StoreGunType3.Add(store);
			}
			else if(ConfigOfGunBase.GunBase[store.itemId].gunType == 4)
			{
				StoreGunType4.Add(store);
			}
		}
		else
		{
			StoreEquip.Add(store);
		}
		return store;
	}
}
