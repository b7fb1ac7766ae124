/*
 * Builds a CDKList from one JSON reward record. Each field is read inside its own try, so an
 * exception on one field leaves that field at its default (type 6, itemId 0, value 1000, title
 * null) and the rest are still read. The result is only returned, not stored in any list.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;
using System.Text;
using LitJson;

public class CDKList : MonoBehaviour {
	public int type=6;
	public int itemId;
	public int value=1000;
	public string title;
	public static CDKList ConM(JSONObject obj){
		CDKList CS=new CDKList();
		try{
			CS.type=Convert.ToInt32(obj.GetNumber("type"));
		}catch{}
		try{
			CS.itemId=Convert.ToInt32(obj.GetNumber("itemId"));
		}catch{}
		try{
			CS.value=Convert.ToInt32(obj.GetNumber("value"));
		}catch{}
		try{
			CS.title=obj.GetString("title");
		}catch{}
		return CS;
	}
}
