/*
 * Reads a race result reward from JSON: experience, gold, total and lap time, count and car id go
 * into a new GameReward. The player's experience, money, power and remaining time in the same JSON
 * are written straight onto UserBo.ub instead, so UserBo.ub must exist before ConvertoModel runs.
 */
using System;
using Boomlagoon.JSON;

public class GameReward
{
    #region 数据结构体(变量声明)

    private int experience;

    private int gold;

    private short totalTime;

    private short lapTime;

    private short totalNum;
	
	private int carId;

    private long surplusTime;

	
	public static GameReward gamereward;
    

    #endregion

    #region 数据结构体(get..set..)


    /// <summary>
    /// These getters begin with "is" but return the short value, not a flag.
    /// </summary>
    public short isTotalTime()
    {
        return totalTime;
    }

    public void setTotalTime(short totalTime)
    {
        this.totalTime = totalTime;
    }

    public short isLapTime()
    {
        return lapTime;
    }

    public void setLapTime(short lapTime)
    {
        this.lapTime = lapTime;
    }

    public short isTotalNum()
    {
        return totalNum;
    }

    public void setTotalNum(short totalNum)
    {
        this.totalNum = totalNum;
    }

    public int getExperience()
    {
        return experience;
    }

    public void setExperience(int experience)
    {
        this.experience = experience;
    }

    public int getGold()
    {
        return gold;
    }

    public void setGold(int gold)
    {
        this.gold = gold;
    }
	
	public int getcarId()
	{
		return carId;
	}
	
	public void setcarId(int carId)
	{
		this.carId = carId;
	}

    
	#endregion
	
	/**
     * 将JSONObject对象转换成Entity对象*/
    public static GameReward ConvertoModel(JSONObject jsonObject)
    {    
		GameReward entity = new GameReward();
        entity.setExperience(Convert.ToInt32(jsonObject.GetNumber("experience")));
        // The UserBo.ub writes happen before the remaining reward fields are read, so if a later
        // conversion throws, the user totals are already changed while no reward object is
        // returned.
        UserBo.ub.userExp = Convert.ToInt32(jsonObject.GetNumber("userEXper"));
        UserBo.ub.userMoney = Convert.ToInt32(jsonObject.GetNumber("userGold"));
        UserBo.ub.userPower = Convert.ToInt32(jsonObject.GetNumber("userPower"));
        // Read as a 64-bit value with Convert.ToInt64.
        UserBo.ub.surplusTime = Convert.ToInt64(jsonObject.GetNumber("surplusTime"));
        entity.setGold(Convert.ToInt32(jsonObject.GetNumber("gold")));
        // The three short fields throw OverflowException from Convert.ToInt16 outside -32768 to
        // 32767.
        entity.setTotalTime(Convert.ToInt16(jsonObject.GetNumber("totalTime")));
        entity.setLapTime(Convert.ToInt16(jsonObject.GetNumber("lapTime")));
        entity.setTotalNum(Convert.ToInt16(jsonObject.GetNumber("totalNum")));
		entity.setcarId(Convert.ToInt32(jsonObject.GetNumber("carId")));
       
        return entity;
    }
}
