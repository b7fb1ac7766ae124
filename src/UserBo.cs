/*
 * Holds a player's profile fields and fills them from JSON objects. ConvertoModel builds a new
 * UserBo and, depending on type, registers it by userId in the static FriendsList or PPF
 * dictionary. UpData copies the same keys onto the static ub instance. Each key is read in its own
 * try block, so an exception while reading one key leaves that field unchanged while the others
 * still load. OnGUI draws a fixed text label near the bottom of the screen.
 */
using UnityEngine; 
using System.Collections.Generic; 
using System; 
using Boomlagoon.JSON;

public class UserBo : MonoBehaviour  { 
	
	public int accountId;
	public int userId;
	public short userSex;
	public string userName;
	public int userLv;
	public int userExp;
	public int userVRmb; //元宝
	public int userMoney; //金币
	public int vipLv;
	
	public int userPower; // 体力
	public int userMPower; // 总体力
	public int userMaxHp; // 生命总量

	public int userEnergy; // 精力
	public int userMEnergy; // 精力总量 
	
	/// <summary>
	/// Filled from the JSON key maxLvExp.
	/// </summary>
	public long userMaxExp;
	public int relation; // 关系
	public int maxRoster;// 允许好友数上限
	public int roster;// 当前好友数
	public int userDramaId;// 玩家当前剧情点
	public long surplusTime;//好友创建时间限制倒计时
	public int teamId; //战队ID
	public int guide; //引导步骤 0 未开启引导
    public int isInvite; // 是否领过邀请码奖励
	public int fireTime;// 发热量
	public int ugroup; // 接口传递的参数

    public int actId;
    public string actMeg;
    public int exchangeTime;



	public static string url ;
	public static int pageTotal;
	/// <summary>
	/// Friends and matched players keyed by userId, filled by ConvertoModel when type is "friend"
	/// or "pipei".
	/// </summary>
	public static Dictionary<int,UserBo> FriendsList = new  Dictionary <int,UserBo>();
	public static Dictionary<int, UserBo> PPF = new Dictionary<int, UserBo>();
	
	public static UserBo ConvertoModel(JSONObject jsonObject,string type)
	{ 
		// Any key that fails to read leaves its field at the type's default.
		UserBo ub = new UserBo();
		try{
			ub.userName = jsonObject.GetString("userName");
		}catch{}
		try{
			ub.userId = System.Convert.ToInt32(jsonObject.GetNumber("userId"));
		}catch{}
		try{
			ub.userSex = System.Convert.ToInt16(jsonObject.GetNumber("userSex"));
		}catch{}
		try{
			ub.userLv = System.Convert.ToInt32(jsonObject.GetNumber("userLv"));
		}catch{}
		try{
			ub.userExp =System.Convert.ToInt32(jsonObject.GetNumber("userExp"));
		}catch{}
		try{
			ub.userMoney =System.Convert.ToInt32(jsonObject.GetNumber("userMoney"));
		}catch{}
	    try{
			ub.userVRmb =System.Convert.ToInt32(jsonObject.GetNumber("userVRmb"));
		}catch{}
		try{
			ub.userPower =System.Convert.ToInt32(jsonObject.GetNumber("userPower"));
			// Negative power values are clamped to 0.
			if(ub.userPower<0){
				ub.userPower=0;	
			}
		}catch{}
		try{
			ub.userMPower =System.Convert.ToInt32( jsonObject.GetNumber("userMPower"));
		}catch{}
		try{
			ub.userEnergy =System.Convert.ToInt32(jsonObject.GetNumber("userEnergy"));
		}catch{}
		try{
			ub.userMEnergy =System.Convert.ToInt32(jsonObject.GetNumber("userMEnergy"));
		}catch{}
		try{
			ub.userMaxExp =System.Convert.ToInt64(jsonObject.GetNumber("maxLvExp"));
		}catch{}
		try{
			ub.relation =System.Convert.ToInt32(jsonObject.GetNumber("relation"));
		}catch{}
		try{
			ub.maxRoster =System.Convert.ToInt32( jsonObject.GetNumber("maxRoster"));
		}catch{}
		try{
			ub.roster =System.Convert.ToInt32( jsonObject.GetNumber("roster"));
		}catch{}
		try{
			ub.userDramaId =System.Convert.ToInt32(jsonObject.GetNumber("userDramaId"));
		}catch{}
        try
        {
			ub.surplusTime = System.Convert.ToInt64(jsonObject.GetNumber("surplusTime"));
        }catch{}
        try
        {
			ub.teamId = System.Convert.ToInt32(jsonObject.GetNumber("teamId"));
        }catch{}
        try
        {
			ub.guide = System.Convert.ToInt32(jsonObject.GetNumber("guide"));
        }catch{}
		try
		{
			ub.userMaxHp =System.Convert.ToInt32(jsonObject.GetNumber("userMaxHp"));
		}catch{}
		try
		{
			ub.fireTime =System.Convert.ToInt32(jsonObject.GetNumber("fireTime"));
		}catch{}
		try
		{
			ub.vipLv =System.Convert.ToInt32(jsonObject.GetNumber("vipLv"));
		}catch{}
		try
		{
			ub.actId = System.Convert.ToInt32(jsonObject.GetNumber("actId"));
		}catch{}
		try
		{
			ub.actMeg = jsonObject.GetString("actMeg");
		}catch{}
		// Dictionary.Add throws ArgumentException for a userId already present. The call is
		// outside any try, so a repeat escapes after the object is built. Any other type just
		// returns the object.
		if(type=="friend"){
			FriendsList.Add(ub.userId,ub);
		}else if(type=="pipei")
		{
			PPF.Add(ub.userId,ub);
		}
		return ub;
	}
	
	/// <summary>
	/// The instance UpData writes into. It must be assigned first; otherwise every assignment
	/// throws inside its try and the call changes nothing.
	/// </summary>
	public static UserBo ub ;
	public static int userzu;
	/// <summary>
	/// Creates nothing and touches no dictionary. Keys that fail to read keep ub's current values,
	/// so partial updates are possible.
	/// </summary>
	public static void UpData(JSONObject obj){
		try{
			ub.userName = obj.GetString("userName");
		}catch{}
		try{
			ub.userId = System.Convert.ToInt32(obj.GetNumber("userId"));
		}catch{}
		try{
			ub.userSex = System.Convert.ToInt16(obj.GetNumber("userSex"));
		}catch{}
		try{
			ub.userLv = System.Convert.ToInt32(obj.GetNumber("userLv"));
		}catch{}
		try{
			ub.userExp =System.Convert.ToInt32(obj.GetNumber("userExp"));
		}catch{}
		try{
			ub.userMoney =System.Convert.ToInt32(obj.GetNumber("userMoney"));
		}catch{}
		try{
			ub.userVRmb =System.Convert.ToInt32(obj.GetNumber("userVRmb"));
		}catch{}
		try{
			ub.userPower =System.Convert.ToInt32(obj.GetNumber("userPower"));
		    // Same clamp to 0 as in ConvertoModel.
		    if(ub.userPower<0){
				ub.userPower=0;	
			}
		}catch{}
		try{
			ub.userMPower =System.Convert.ToInt32( obj.GetNumber("userMPower"));
		}catch{}
		try{
			ub.userEnergy =System.Convert.ToInt32(obj.GetNumber("userEnergy"));
		}catch{}
		try{
			ub.userMEnergy =System.Convert.ToInt32(obj.GetNumber("userMEnergy"));
		}catch{}
		try{
			ub.userMaxExp =System.Convert.ToInt64(obj.GetNumber("maxLvExp"));
		}catch{}
		try{
			ub.relation =System.Convert.ToInt32(obj.GetNumber("relation"));
		}catch{}
		try{
			ub.maxRoster =System.Convert.ToInt32( obj.GetNumber("maxRoster"));
		}catch{}
		try{
			ub.roster =System.Convert.ToInt32( obj.GetNumber("roster"));
		}catch{}
		try{
			ub.userDramaId =System.Convert.ToInt32(obj.GetNumber("userDramaId"));
		}catch{}
		try
        {
			ub.surplusTime = System.Convert.ToInt64(obj.GetNumber("surplusTime"));
        }catch{}
        try
        {
			ub.teamId = System.Convert.ToInt32(obj.GetNumber("teamId"));
        }catch{}
        try
        {
			ub.guide = System.Convert.ToInt32(obj.GetNumber("guide"));
        }catch{}
		try
		{
			ub.userMaxHp =System.Convert.ToInt32(obj.GetNumber("userMaxHp"));
		}catch{}
		try
		{
			ub.fireTime =System.Convert.ToInt32(obj.GetNumber("fireTime"));
		}catch{}
		try
		{
			ub.vipLv =System.Convert.ToInt32(obj.GetNumber("vipLv"));
		}catch{}
		try
		{
			ub.actId = System.Convert.ToInt32(obj.GetNumber("actId"));
		}catch{}
		try
		{
			ub.actMeg = obj.GetString("actMeg");
		}catch{}
		
}



	/// <summary>
	/// Unity calls OnGUI for each GUI event. The 300-by-40 label starts 100 pixels left of the
	/// horizontal centre and 20 pixels above the bottom edge.
	/// </summary>
	void OnGUI(){
		GUI.Label(new Rect(Screen.width*0.5f-100,Screen.height-20,300,40),"样例工作室测试版   QQ:00000000");
	}
}
