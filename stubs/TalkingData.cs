// Stand-in for TalkingData Game Analytics (TalkingDataGA, TDGAAccount, AccountType): keeps the session state and events in memory, sends nothing.
using System.Collections.Generic;

public static class TalkingDataGA
{
	/// <summary>True between OnStart and OnEnd.</summary>
	public static bool Started { get; private set; }

	/// <summary>Every event given to OnEvent, in order, with a copy of its parameters.</summary>
	public static readonly List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();

	public static void OnStart(string appId, string channelId)
	{
		Started = true;
	}

	public static void OnEnd()
	{
		Started = false;
	}

	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
		// Callers clear and reuse their dictionary, so keep a copy.
		Dictionary<string, object> copy = parameters == null ? null : new Dictionary<string, object>(parameters);
		Events.Add(new KeyValuePair<string, Dictionary<string, object>>(actionId, copy));
	}

	public static string GetDeviceId()
	{
		return UnityEngine.SystemInfo.deviceUniqueIdentifier;
	}
}

public enum AccountType
{
	ANONYMOUS
}

public class TDGAAccount
{
	/// <summary>The account set last.</summary>
	public static TDGAAccount Current { get; private set; }

	public string AccountId { get; private set; }
	public AccountType Type { get; private set; }

	public static TDGAAccount SetAccount(string accountId)
	{
		Current = new TDGAAccount { AccountId = accountId };
		return Current;
	}

	public void SetAccountType(AccountType type)
	{
		Type = type;
	}
}
