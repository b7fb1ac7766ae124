/*
 * Builds store price entries from JSON objects and caches them in static dictionaries, cashPrice
 * by an integer id and goldPrice by a string id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;



public class cashPrice
{  
	public int id;
	public int gold;
	public int cash;
	public string title;
	public string Contents;
	public int system;
	
	public static Dictionary<int,cashPrice> DicCash = new Dictionary<int, cashPrice>();
	public static List<cashPrice> cashPriceList = new List<cashPrice>();
	
	public static cashPrice ConvertoModel(JSONObject jsonObject)
	{
		cashPrice cp = new cashPrice();
		// These reads have no try blocks, so an exception from any read leaves ConvertoModel
		// before the entry is cached.
		cp.id = System.Convert.ToInt32(jsonObject.GetNumber("id"));
		cp.gold = System.Convert.ToInt32(jsonObject.GetNumber("gold"));
		cp.cash  =System.Convert.ToInt32( jsonObject.GetNumber("cash"));
		cp.title = jsonObject.GetString("title");
		cp.system = System.Convert.ToInt32(jsonObject.GetNumber("system"));
		// A repeated id replaces the cached entry. Add throws ArgumentException, and the catch
		// removes the old entry and adds the new one.
		try{
			DicCash.Add(cp.id,cp);
		}catch(Exception)
		{
			DicCash.Remove(cp.id);
			DicCash.Add(cp.id,cp);
		} 
		return cp;
	}
}
 
public class goldPrice
{ 
	public string id;
	public int gold;
	public float priceUS;
	public float priceCNY;
	public string title;
	public string contents;
	public string summry;
	public int system;
	
	public static Dictionary<string,goldPrice> DicGold = new Dictionary<string, goldPrice>();
	public static List<goldPrice> goldlPriceist = new List<goldPrice>();
	
	public static goldPrice ConvertoModel(JSONObject jsonObject)
	{
		goldPrice gp = new goldPrice();
		gp.id = jsonObject.GetString("id");
		gp.gold = System.Convert.ToInt32(jsonObject.GetNumber("gold"));
		gp.priceUS  =System.Convert.ToSingle( jsonObject.GetNumber("priceUS"));
		gp.priceCNY = System.Convert.ToSingle(jsonObject.GetNumber("priceCNY"));
		gp.title = jsonObject.GetString("title");
		gp.system = System.Convert.ToInt32(jsonObject.GetNumber("system"));
		// Logs each gold entry's platform code and product id.
		Debug.Log("支付类型1_安卓 2_IOS: "+gp.system+"    支付 id: "+gp.id);
		// Same replace-on-duplicate rule as cashPrice, keyed by the string id.
		try{
			DicGold.Add(gp.id,gp);
		}catch(Exception)
		{
			DicGold.Remove(gp.id);
			DicGold.Add(gp.id,gp);
		} 
		return gp;
	}
}
