// Stand-in for UniShare (social share / sign-in plug-in: Sina Weibo, Tencent Weibo, Facebook, Twitter): no network; each call answers at once through OnCallBack.
using System;
using UniShare;

namespace UniShare
{
	public enum ReturnType
	{
		Success,
		Failure
	}

	public enum PlatformType
	{
		SinaWeibo,
		TencentWeibo,
		Facebook,
		Twitter
	}

	public class ResponseResult
	{
		public ReturnType returnType;
		public PlatformType platformType;
		public string description;
	}
}

public abstract class OpenPlatformBase
{
	/// <summary>
	/// What the next Share/Authorize answers; a test sets Failure, and it goes back to Success after
	/// one answer.
	/// </summary>
	public static ReturnType NextResult = ReturnType.Success;

	private readonly PlatformType platform;

	protected OpenPlatformBase(PlatformType platform)
	{
		this.platform = platform;
	}

	public bool IsBinded { get; private set; }

	public event Action<ResponseResult> OnCallBack;

	/// <summary>Success echoes the text; an unbound platform fails with "not authorized".</summary>
	public void Share(string text)
	{
		ReturnType r = TakeResult();
		if (!IsBinded) r = ReturnType.Failure;
		Answer(r, r == ReturnType.Success ? text : (IsBinded ? "share failed" : "not authorized"));
	}

	public void Authorize()
	{
		ReturnType r = TakeResult();
		if (r == ReturnType.Success)
		{
			IsBinded = true;
			// The plug-in keeps the signed-in account where the game reads it (DengLuDaQu, ShareMessage).
			UnityEngine.PlayerPrefs.SetString("Wzhanghao", platform + "_" + UnityEngine.SystemInfo.deviceUniqueIdentifier);
			UnityEngine.PlayerPrefs.SetString("weiboname", platform + "用户");
		}
		Answer(r, r == ReturnType.Success ? "authorized" : "authorize failed");
	}

	public void Logout()
	{
		IsBinded = false;
	}

	private static ReturnType TakeResult()
	{
		ReturnType r = NextResult;
		NextResult = ReturnType.Success;
		return r;
	}

	private void Answer(ReturnType r, string description)
	{
		Action<ResponseResult> handler = OnCallBack;
		if (handler != null)
			handler(new ResponseResult { returnType = r, platformType = platform, description = description });
	}
}

public class SinaWeibo : OpenPlatformBase
{
	public static readonly SinaWeibo instance = new SinaWeibo();
	private SinaWeibo() : base(PlatformType.SinaWeibo) { }
}

public class TencentWeibo : OpenPlatformBase
{
	public static readonly TencentWeibo instance = new TencentWeibo();
	private TencentWeibo() : base(PlatformType.TencentWeibo) { }
}

public class Facebook : OpenPlatformBase
{
	public static readonly Facebook instance = new Facebook();
	private Facebook() : base(PlatformType.Facebook) { }
}

public class Twitter : OpenPlatformBase
{
	public static readonly Twitter instance = new Twitter();
	private Twitter() : base(PlatformType.Twitter) { }
}
