/*
 * Holds static values for power: its recovery time, its game cost, its automatic gain, and its
 * gold price.
 */
using UnityEngine;

public class UserHpList : MonoBehaviour {

	public static int powerRecoveryTime = 1;  ////体力恢复时间 每多久恢复
	
	public static int gameCostPower ;
	public static int powerAutoAddValue;////每分钟自动加
	
	public static int powerCostGold ;
	public static int powerAddValue;
}
