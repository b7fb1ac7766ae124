/*
 * Holds shop payment state: a data-received flag, a ping level and a result string.
 */
using UnityEngine;
using LitJson;

public class ShopPay : MonoBehaviour
{
	public bool RecivedData = false;//从后台数据返回完成
	public float pingLevel;
	public string ResultString = string.Empty;

}
