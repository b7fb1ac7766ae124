/*
 * Collects incoming JSON messages in a queue guarded by a lock and dispatches a message by its
 * numeric "code", logging or reading extra fields per case. CommandEnQue adds messages, and
 * DealMSG reads "result" and "code" before switching. The static panel references are checked for
 * null in some branches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;

public class SocketReceiveRespond
{

	public  Queue<JSONObject> _commandQue;
	private object obj = new object();
	private float myTimer ;
	public static UpdateVersionPanel uvp;
	public static DengLuDaQu denglu;
	public static ButtonTOMain btnMain;
	public static CreateRole role;




	public SocketReceiveRespond()
	{
	
		_commandQue = new Queue<JSONObject>();
		myTimer = 0.1f;
	}


	public IEnumerator WaitForSecondsDoSomethingBack(float seconds)
	{
		
		yield return 0;
	}

	public void CommandEnQue(JSONObject imList)
	{
		// Enqueueing holds the lock on obj, so it cannot interleave with other code that locks
		// obj; if the queue is null, the message is dropped.
		lock (obj) {
			if(this._commandQue!=null)
			{
				this._commandQue.Enqueue(imList);
			}
		}
	}

	void DealMSG(JSONObject jsonObject)
	{
		// Convert.ToInt16 rounds the number, so 6.6 becomes 7, and it throws OverflowException
		// outside -32768..32767.
		Int16 result = Convert.ToInt16(jsonObject.GetNumber("result"));
		Int16 code = Convert.ToInt16(jsonObject.GetNumber("code"));
		switch (code) {
		case 1 :
			break;
		case 2:
			break;
		case 5:
			break;
		case 6:
			Debug.Log(Dialog.dlist.Count+"::ccccccccccccccc");
			Debug.Log("5.................................uvp ");
			break;
		case 7:
			// The authorize and accountId fields are read only when the login reference is set.
			if(denglu!=null)
			{
				string reg =Convert.ToString(jsonObject.GetString("authorize"));
				int accountId = Convert.ToInt32(jsonObject.GetNumber("accountId"));
				Debug.Log("result                                  "+result);
			}

			break;
			case 8:
			Int32 finish = Convert.ToInt32(jsonObject.GetNumber("result"));
			if(btnMain!=null)
			{
			}
			break;
		case 9:
		
		   break;
		case 10:
			Debug.Log("1111111111111111111111        "+result);
			break;
			case 12:
				Debug.Log("qqqqqqqqqqqqqqqqqqqqqqqqq        "+Convert.ToInt32(jsonObject.GetNumber("result")));
				break;
			case 11:
				Debug.Log("jingyan        "+result);
				break;
		case 13:
			Int32 reslt = Convert.ToInt32(jsonObject.GetNumber("result"));
			Debug.Log("111331313133331331313        "+reslt);
			break;
		// Any code not listed, such as 3 or 4, does nothing.
		default :
			break;
			
		}
		
	}

	public void GotoLogin()
	{
		
	}
}
