using System;
using UnityEngine;

/// <summary>
/// 错误记录: error log sink. Tags are timestamp-like ids that say where the error came from.
/// Writes to the Unity log only; nothing is kept.
/// </summary>
public static class ErrorRecord
{
	public static void Record(string message)
	{
		Debug.LogError(message);
	}

	public static void Record(Exception e, string tag)
	{
		Debug.LogError(tag + " " + e);
	}
}
