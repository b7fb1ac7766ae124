/*
 * Holds shop fields only: a static counter, a ShopPay link, strings and a list of pay ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopLisoner : MonoBehaviour {
	public static int Le = 0;
	
	public ShopPay ShopScript;
	
	public string[] sss;
	
	private List<string> payId = new List<string>();

}
