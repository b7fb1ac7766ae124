using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class AllFunctionControl : MonoBehaviour
{
	public AllFunctionControl(){

	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	public void Equipment ()
	{

	}
}
