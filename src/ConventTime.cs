/*
 * Static helpers that format second counts as clock strings and read the current UTC time as a
 * number; the static fields are scratch values shared by every call.
 */
using LitJson;
using UnityEngine;

public class ConventTime : MonoBehaviour {
	static int day;
	static int hour;
	static int min;
	static int sec;
	static System.DateTime Jan1st1970=new System.DateTime(2000,1,1,0,0,0,System.DateTimeKind.Utc);
	
	public static string ConTime(int T){
		// Hours are not capped at 24: 3725 gives 01:02:05, and 90000 gives 25:00:00.
		hour=T/(60*60);
		min=T%(60*60)/60;
		sec=T%(60*60)%60%60;
		return hour.ToString("d2")+":"+min.ToString("d2")+":"+sec.ToString("d2");
	}
	
	public static string ConDayTime(int T){
		// For example, 90061 gives "1Day 01:01:01".
		day=T/(60*60*24);
		hour=T%(60*60*24)/(60*60);
		min=T%(60*60*24)%(60*60)/60;
		sec=T%(60*60*24)%(60*60)%60%60;
		return day+"Day "+hour.ToString("d2")+":"+min.ToString("d2")+":"+sec.ToString("d2");
	}
	
	public static long GetNowTimeSeconds(){
		// Returns UtcNow minus the Jan1st1970 field, as whole milliseconds truncated to long.
		return (long)(System.DateTime.UtcNow-Jan1st1970).TotalMilliseconds;		
	}
}
