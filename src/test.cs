/*
 * Drag-to-aim control. Pressing the left mouse button records the press point and the target's
 * position. While the button is held, the target follows the drag scaled by _Rate, so a 100-pixel
 * drag moves it 6 units, and its z is forced to 0. The gun root's angles are set from the target's
 * screen position once in Start and again after each move.
 */
using UnityEngine;

public class test : MonoBehaviour {
	
	public Transform              AimTarget;
	public Transform              GunRoot;
	
	private float                 _AimX;
	private float                 _AimY;
	private float                 _Rate       = 0.06f;
	private float                 _TurnRate   = 0.05f;
	
	private Vector3               DownPos;
	private Vector3               NowPos;
	
	private bool                  ifDown;
	
	/// <summary>
	/// 初始化
	/// </summary>
	private void Start () 
	{
		Vector3 ScreenPoint = Camera.main.WorldToScreenPoint(AimTarget.transform.position);
		GunRoot.transform.localEulerAngles = new Vector3(-(ScreenPoint.y - Screen.height) * _TurnRate, (ScreenPoint.x - Screen.width * 0.5f) * _TurnRate, 0f);
	}
	
	/// <summary>
	/// 更新
	/// </summary>	
	private void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			DownPos		= Input.mousePosition;
			_AimX		= AimTarget.transform.position.x;
			_AimY		= AimTarget.transform.position.y;
			ifDown		= true;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			ifDown		= false;
		}
		
		if(ifDown)
		{
			NowPos							=	Input.mousePosition;
			AimTarget.transform.position	=	new Vector3(_AimX + (NowPos.x - DownPos.x) * _Rate, _AimY + (NowPos.y - DownPos.y) * _Rate, 0f);
			Vector3 ScreenPoint = Camera.main.WorldToScreenPoint(AimTarget.transform.position);
			// Yaw is zero at the horizontal screen centre. Pitch is zero at the top edge and grows
			// as the target moves down, reaching Screen.height times 0.05 at the bottom.
			GunRoot.transform.localEulerAngles = new Vector3(-(ScreenPoint.y - Screen.height) * _TurnRate, (ScreenPoint.x - Screen.width * 0.5f) * _TurnRate, 0f);
		}
	}
}
