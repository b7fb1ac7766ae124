/*
 * Routes each incoming server reply, identified by a numeric code, to a handler that parses its
 * JSON payload with Boomlagoon.JSON and copies the values into static fields and collections on
 * other game classes. Most handlers follow one pattern: clear shared flags, return early on an
 * empty string, parse, walk the top-level arrays by key, then mark completion. Results are
 * reported only through this class's static state. result signals that a reply has been handled,
 * and issucceed carries the server's success code for request-style replies. Replies 6, 7, 8, 9,
 * 10 and 14 can also be forwarded as parsed objects to sRespond. Because every handler writes the
 * same flags, they describe only the most recently handled reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SocketReceive
{
    /// <summary>
    /// Receiver for the parsed objects of replies 6, 7, 8, 9, 10 and 14. Each of those handlers
    /// calls CommandEnQue on it only when it is non-null, so leaving it null skips forwarding while
    /// every static update in the handler still happens.
    /// </summary>
    public static SocketReceiveRespond sRespond;
    /// <summary>
    /// Holds the raw result code of the last login-authentication reply handled by DealMSG14,
    /// including the value 2002 that makes that handler stop early. Before any such reply it is 1.
    /// </summary>
    public static int userMoonId = 1;
    public static int useload;
    public static bool chatUpdate;
    /// <summary>
    /// Completion flag shared by all handlers. Most clear it on entry and set it near the end, so
    /// it stays false when the payload is empty or when parsing throws part way. DealMSG24 and
    /// DealMSG49 set it to true even for an empty payload, and several handlers never clear it on
    /// entry.
    /// </summary>
    public static bool result;
    /// <summary>
    /// Success flag for request-style replies, taken from a result or isSuccess code. The mapping
    /// differs per handler: most treat 1 as success, DealMSG23 treats 0 as success, DealMSG25,
    /// DealMSG100 and DealMSG101 treat any non-zero value as success, and DealMSG30, 31 and 32
    /// accept any value of 1 or more.
    /// </summary>
    public static bool issucceed;
    /// <summary>
    /// New-message count from the hasNew field of reply 21. It is set to that count when the count
    /// is positive and reset to 0 otherwise.
    /// </summary>
    public static int hadmessage;
    /// <summary>
    /// Raw result code of reply 4, stored unchanged for whoever reads it to interpret.
    /// </summary>
    public static int zhuceresult;
    /// <summary>
    /// Raw result code of the create-role reply in DealMSG9. It is written before the 2001 early
    /// exit, so it is set on both paths.
    /// </summary>
    public static int creatRole ;
    /// <summary>
    /// Also taken from reply 9's result code, but only when that code is not 2001. On 2001 it keeps
    /// its earlier value.
    /// </summary>
    public static int serverIdNum;
    /// <summary>
    /// Dispatches by message code. Case order does not matter because the switch matches on value.
    /// Code 2, and any code without a case, falls through with no effect, so such payloads are
    /// dropped without touching result or issucceed. Every handler receives the raw string and does
    /// its own empty check before parsing.
    /// </summary>
    public static void DealMSG(short msg_code, string strjson)

    {
        switch (msg_code)
        {
            case 1:
                DealMSG1(strjson); break;

            case 2: break; //心跳协议，目前不做处理

            case 3:
                DealMSG3(strjson); break; //商店系统

            case 4:
                DealMSG4(strjson); break; //用户注册

            case 5:
                DealMSG5(strjson); break; //开始获取配置文件

            case 6:
                DealMSG6(strjson); break; //配置文件

            case 7:
                DealMSG7(strjson); break; //登陆大区返回结果

            case 8:
                DealMSG8(strjson); break; //car 列表

            case 9:
                DealMSG9(strjson); break; //创建角色结果

            case 10:
                DealMSG10(strjson); break; //游戏结果返回

            case 12:
                DealMSG12(strjson); break; //界面跳转状态更新

            case 11:
                DealMSG11(strjson); break; //游戏结果返回

            case 13:
                DealMSG13(strjson); break; //玩家游戏结果保存

            case 14:
                DealMSG14(strjson); break; //玩家游戏登陆认证

            case 16:
                DealMSG16(strjson); break; //升级星级，并获得返回结果

            case 17:
                DealMSG17(strjson); break; //猎魔者返回指定列表

            case 18:
                DealMSG18(strjson); break; //好友列表返回指定列表

            case 19:
                DealMSG19(strjson); break; //邀请好友返回结果

            case 20:
                DealMSG20(strjson); break; //删除好友

            case 21:
                DealMSG21(strjson); break; //消息列表返回

            case 22:
                DealMSG22(strjson); break; //删除消息返回

            case 23:
                DealMSG23(strjson); break; //批量用户物品一级配置结果

            case 24:
                DealMSG24(strjson); break; //用户枪支二级配置结果

            case 25:
                DealMSG25(strjson); break; //勾选出战枪

            case 26:
                DealMSG26(strjson); break; //成就手机更新

            case 27:
                DealMSG27(strjson); break; //指定车相关：升级技能，加点

            case 28:
                DealMSG28(strjson); break; //指定车相关：升级技能，加点

            case 29:
                DealMSG29(strjson); break; //指定车相关：升级技能，加点

            case 31:
                DealMSG31(strjson); break; //合成部件，部分合成

            case 30:
                DealMSG30(strjson); break; //领取宝箱奖励

            case 32:
                DealMSG32(strjson); break; //技能合成

            case 33:
                DealMSG33(strjson); break; //天梯成就

            case 34:
                DealMSG34(strjson); break; //领土战排行榜

            case 35:
                DealMSG35(strjson); break; //用户邀请码功能

            case 36:
                DealMSG36(strjson); break; //新建团队

            case 37:
                DealMSG37(strjson); break; //获取团队界面

            case 38:
                DealMSG38(strjson); break; //团队发送消息

            case 40:
                DealMSG40(strjson); break; //用户通关数据信息

            case 41:
                DealMSG41(strjson); break; //推送公告

            case 42:
                DealMSG42(strjson); break; //用户上交保存数据

            case 43:
                DealMSG43(strjson); break; //用户上交解锁数据

            case 44:
                DealMSG44(strjson); break; //推荐队友

            case 45:
                DealMSG45(strjson); break; //竞技场排行榜

            case 47:
                DealMSG47(strjson); break; //保存当前竞技场信息

            case 46:
                DealMSG46(strjson); break; //竞技场直接就地战斗

            case 48:
                DealMSG48(strjson); break; //查看指定车信息

            case 49:
                DealMSG49(strjson); break; //用户装备列表

            case 66:
                DealMSG66(strjson); break; //枪械强化

            case 76:
                DealMSG76(strjson); break; //强化部件

            case 100:
                DealMSG100(strjson); break; //输入QQ后后台返回结果

            case 101:
                DealMSG101(strjson); break; //用户注册结果

            case 102:
                DealMSG102(strjson); break; //给人烟稀少用户注册返回信息

            case 103:
                DealMSG103(strjson); break; //竞技场排行榜

            case 104:
                DealMSG104(strjson); break; //竞技场直接战斗

            case 106:
                DealMSG106(strjson); break; //消息详情

            case 120:
                DealMSG120(strjson); break; //大本营详情

            case 121:
                DealMSG121(strjson); break; //大本营--建造

            case 122:
                DealMSG122(strjson); break; //大本营--升级

            case 123:
                DealMSG123(strjson); break; //大本营--解锁

            case 124:
                DealMSG124(strjson); break; //大本营--加速

            case 125:
                DealMSG125(strjson); break; //大本营--收获

            case 126:
                DealMSG126(strjson); break; //全局成就列表

            case 127:
                DealMSG127(strjson); break; //排行榜扫荡

            case 67:
                DealMSG67(strjson); break; //用户拥有部件列表

            case 71:
                DealMSG71(strjson); break; //100%获取指定部件

            case 72:
                DealMSG72(strjson); break; //世界地图成功调用oss

            case 73:
                DealMSG73(strjson); break; //合成枪支（ 抽卡）

            case 301:
                DealMSG301(strjson); break; //创建组队

            case 302:
                DealMSG302(strjson); break; //入队匹配

            case 303:
                DealMSG303(strjson); break; //组队队伍信息

            case 602:
                DealMSG602(strjson); break; //世界地图

            case 603:
                DealMSG603(strjson); break; //店铺详情

            case 605:
                DealMSG605(strjson); break; //攻城

            case 606:
                DealMSG606(strjson); break; //跌幅

            case 52:
                DealMSG52(strjson); break; //日月豪礼

            case 53:
                DealMSG53(strjson); break;//无双战力

            case 54:
                DealMSG54(strjson); break; //累计充值

            case 56:
                DealMSG56(strjson); break; //兑换码兑换操作

            case 57:
                DealMSG57(strjson); break; //签到列表

            case 58:
                DealMSG58(strjson); break; //每日签到操作

            case 59:
                DealMSG59(strjson); break; //每日活跃列表

            case 60:
                DealMSG60(strjson); break; //用户技能插槽返回列表

            case 61:
                DealMSG61(strjson); break; //用户技能(装备)列表

            case 62:
                DealMSG62(strjson); break; //技能升级

            case 64:
                DealMSG64(strjson); break; //技能加点

            case 65:
                DealMSG65(strjson); break; //枪械部件合成枪械

            case 74:
                DealMSG74(strjson); break; //用户部件列表

            case 75:
                DealMSG75(strjson); break; //技能加点返回

            case 81:
                DealMSG81(strjson); break; //兑换码奖励一键领取

            case 80:
                DealMSG80(strjson); break;


            case 84:
                DealMSG84(strjson); break;//设置用户推荐码
 

            default:
                break;
        }
    }

    /// <summary>
    /// The handler for code 1 has an empty body, so that message changes no state, not even the
    /// result flag.
    /// </summary>
    public static void DealMSG1(string strjson)
    {
    }

    #region 道具兑换
    public static void DealMSG84(string json)
    {
        // Cleared first so that result reads false until this reply is fully handled. issucceed is
        // not reset here, so on an empty payload it keeps whatever an earlier reply left.
        result = false;
        Debug.Log(" DealMSG84   " + json);
        // An empty payload returns before parsing and leaves result false. The comparison is
        // against string.Empty only.
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jsonObject = Boomlagoon.JSON.JSONObject.Parse(json);

        // Convert.ToInt16 rounds the JSON double to the nearest integer, with midpoints going to
        // the even neighbour, so 1.0 gives 1. A value outside −32768..32767 throws
        // OverflowException. Every handler that reads a code through ToInt16 shares this
        // behaviour.
        int result_ = System.Convert.ToInt16(jsonObject.GetNumber("result"));
        // Example: result 1 sets issucceed true, while 0, 2 or any other value sets it false.
        if (result_ == 1)
        {
          
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        // Set last, after issucceed, so issucceed already holds its final value when result turns
        // true.
        result = true;
    }
    #endregion
    #region 设置兑换码奖励一键领取
    public static void DealMSG81(string json)
    {
        result = false;
        Debug.Log(" DealMSG81   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // userBo is optional in this reply. When present it is handed to UserBo.UpData before the
        // success code is read, so player data is refreshed even when the claim fails.
        if (job.ContainsKey("userBo"))
        {
            Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
            UserBo.UpData(jo);
        }
        // The success code comes from isSuccess here, not from result as in reply 84. Only 1
        // counts as success.
        int isS = System.Convert.ToInt16(job.GetNumber("isSuccess"));
        if (isS == 1)
        {
            issucceed = true;

        }
        else
        {
            issucceed = false;

        }

        result = true;
    }
    #endregion
    #region 兑换码兑换操作
    public static void DealMSG80(string json)
    {
        result = false;
        Debug.Log(" DealMSG80   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // userBo is optional. The player data is applied before the reward list and the success
        // code are processed.
        if (job.ContainsKey("userBo"))
        {
            Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
            UserBo.UpData(jo);
        }

        // The reward list is cleared before the walk, so afterwards it holds only this reply's
        // rewards, or nothing when the reply carries no reward array.
        DuiHuanMa.LB.Clear();
        // Walks every top-level member. Non-array members are skipped, and a null array is skipped
        // by continue. Because the key test sits inside the element loop, arrays under other keys
        // are iterated without anything being taken from them. Most handlers below use this same
        // walk.
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "reward")
                    {
                        // Each reward element is converted by CDKList.ConM and the returned value
                        // appended, so the list order follows the array order in the payload.
                        DuiHuanMa.LB.Add( CDKList.ConM(item.Value.Array[i].Obj));
                    }
                }
            }

        }
        // msg is stored before the result check, so DuiHuanMa.mes holds the server's text for both
        // success and failure.
        DuiHuanMa.mes = job.GetString("msg");

        // Success is keyed on result in this reply, while reply 81 uses isSuccess.
        int isS = System.Convert.ToInt16(job.GetNumber("result"));
        if (isS == 1)
        {
            issucceed = true;

        }
        else
        {
            issucceed = false;

        }

        result = true;
    }
    #endregion
    //部件合成枪械
    public static void DealMSG65(string json)
    {
        // Only result is cleared on entry. This handler reports its outcome through
        // YinDi_heCheng.ifSucess and does not touch issucceed.
        result = false;
        Debug.Log("DealMSG65                             " + json);
        if (json == string.Empty) return;
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // ifSucess is written only when the reply contains result; otherwise it keeps its earlier
        // value. The full Int32 code is stored, not a 0/1 flag, so a reply with result 3 leaves 3
        // there.
        if (jo.ContainsKey("result"))
        {
            YinDi_heCheng.ifSucess = System.Convert.ToInt32(jo.GetNumber("result"));
        }
        result = true;
    }

    #region 日月豪礼

    public static void DealMSG52(string json)
    {
        result = false;
        UnityEngine.Debug.Log(" DealMSG52   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jsonObject = Boomlagoon.JSON.JSONObject.Parse(json);
        // The VIP list is cleared before the vipRewardInfo entries are converted, so it reflects
        // only this reply.
        vipList.List.Clear();
        // needGold is converted with ToInt32, which rounds the JSON double: 120.0 gives 120. The
        // value is stored on vipItem, not on vipList.
        vipItem.neednum = System.Convert.ToInt32(jsonObject.GetNumber("needGold"));
        foreach (var item in jsonObject)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "vipRewardInfo")
                    {
                        vipList.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }





    #endregion


    /// <summary>
    /// 无双战力
    /// </summary>
    /// <param name="json"></param>
    public static void DealMSG53(string json)
    {
        result = false;
        Debug.Log(" DealMSG53   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jsonObject = Boomlagoon.JSON.JSONObject.Parse(json);
        // The hasFister number is stored into SClist.hadFister before the fisterRewardInfo
        // elements are handed one by one to SClist.ConventM.
        SClist.hadFister = System.Convert.ToInt32(jsonObject.GetNumber("hasFister"));
        foreach (var item in jsonObject)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "fisterRewardInfo")
                    {
                        SClist.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }






    #region 累计充值

    public static void DealMSG54(string json)
    {
        result = false;
        Debug.Log(" DealMSG54   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jsonObject = Boomlagoon.JSON.JSONObject.Parse(json);

        // LJCZList.List_ is emptied first and then refilled from the deposit array, with one
        // ConventM call per element in payload order.
        LJCZList.List_.Clear();
        foreach (var item in jsonObject)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "deposit")
                    {
                        LJCZList.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }





    #endregion








    #region 兑换码兑换操作
    public static void DealMSG56(string json)
    {
        result = false;
        Debug.Log(" DealMSG56   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jsonObject = Boomlagoon.JSON.JSONObject.Parse(json);

        // type, itemId and value are read unconditionally and copied into CJControl.type, itemId
        // and cunt before any userBo update or gun conversion.
        CJControl.type = System.Convert.ToInt32(jsonObject.GetNumber("type"));
        CJControl.itemId = System.Convert.ToInt32(jsonObject.GetNumber("itemId"));
        CJControl.cunt = System.Convert.ToInt32(jsonObject.GetNumber("value"));

        if (jsonObject.ContainsKey("userBo"))
        {
            Boomlagoon.JSON.JSONObject jo = jsonObject.GetObject("userBo");
            UserBo.UpData(jo);
        }

        foreach (var item in jsonObject)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    // Each userGun element goes through ConfigOfGunBase.GetUserGuns, the same
                    // routine replies 23, 24, 58 and 102 use to load gun entries.
                    if (item.Key == "userGun")
                    {
                        ConfigOfGunBase.GetUserGuns(item.Value.Array[i].Obj);
                    }
                    if (item.Key == "userSkill")
                    {
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 签到列表
    public static void DealMSG57(string json)
    {
        result = false;
        Debug.Log(" DealMSG57   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jsonObject = Boomlagoon.JSON.JSONObject.Parse(json);

        // Both JLList collections are emptied and its counter ii is set back to 0 before any gift
        // entry is converted.
        JLList.Login.Clear();
        JLList.CDK.Clear();
        JLList.ii = 0;
        // allCount is stored as JLItem.daycunt, rounded to Int32.
        JLItem.daycunt = System.Convert.ToInt32(jsonObject.GetNumber("allCount"));
        SSAchievementList.SAList.Clear();
        foreach (var item in jsonObject)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    // One walk fills two targets: loginGift elements go to JLList.ConventM, and
                    // achievementInfo elements go to SSAchievementList.GetList, whose SAList was
                    // cleared above.
                    if (item.Key == "loginGift")
                    {
                        JLList.ConventM(item.Value.Array[i].Obj);
                    }
                    if (item.Key == "achievementInfo")
                    {
                        SSAchievementList.GetList(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 每日签到操作
    public static void DealMSG58(string json)
    {
        result = false;
        // Unlike most handlers, both flags are cleared here, so an empty payload leaves issucceed
        // false rather than holding a value from an earlier reply.
        issucceed = false;
        Debug.Log(" DealMSG58   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        int s = System.Convert.ToInt16(job.GetNumber("result"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            // On any code other than 1 the handler marks itself complete and returns before userBo
            // or any reward array is read. A failed check-in therefore applies nothing locally.
            issucceed = false;
            result = true;
            return;
        }
        if (job.ContainsKey("userBo"))
        {
            Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
            UserBo.UpData(jo);
        }

        // This walk runs only after a success code. Guns go through GetUserGuns, skills through
        // UserHadSkill.ConventM and gun parts through MyGunParts.ConventM. The userBuild array is
        // walked without being stored.
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userGun")
                    {
                        ConfigOfGunBase.GetUserGuns(item.Value.Array[i].Obj);
                    }
                    if (item.Key == "userSkill")
                    {
                        UserHadSkill.ConventM(item.Value.Array[i].Obj);
                    }
                    if (item.Key == "userBuild")
                    {
                    }
                    if (item.Key == "addGunPart")
                    {
                        MyGunParts.ConventM(item.Value.Array[i].Obj);
                    }

                }
            }

        }

        result = true;

    }
    #endregion
    #region 每日活跃列表
    public static void DealMSG59(string json)
    {
        result = false;
        Debug.Log(" DealMSG59   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);
        // dayCount is stored in HYDmes.R_hyd, rounded to Int32, before the liveness lists are
        // rebuilt.
        HYDmes.R_hyd = System.Convert.ToInt32(job.GetNumber("dayCount"));
        // Both liveness lists are emptied before any entry is converted, so entries from an
        // earlier reply do not remain.
        HYDList.HList.Clear();
        HYDList.RewardList.Clear();
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "liveness")
                    {
                        HYDList.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }
        // The three reward tiers come from separate objects rather than an array. dayActivity1 to
        // dayActivity3 are loaded after the walk, passing 1, 2 and 3 as the tier index.
        HYDList.ConventR(job.GetObject("dayActivity1"), 1);
        HYDList.ConventR(job.GetObject("dayActivity2"), 2);
        HYDList.ConventR(job.GetObject("dayActivity3"), 3);
        result = true;

    }
    #endregion
    #region 用户技能插槽返回列表
    public static void DealMSG60(string json)
    {
        result = false;
        Debug.Log(" DealMSG60   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // give is copied into UserGuns.give before the slot list is cleared and rebuilt from the
        // userSkillSlot array.
        UserGuns.give = System.Convert.ToInt32(job.GetNumber("give"));
        SlotStatue.SList.Clear();
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userSkillSlot")
                    {
                        SlotStatue.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }
    #endregion
    #region 用户技能(装备)列表
    public static void DealMSG61(string json)
    {
        result = false;
        Debug.Log(" DealMSG61   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);
        // The skill list is cleared and rebuilt from userSkillList, so it mirrors exactly the
        // entries of this reply.
        UserHadSkill.UList.Clear();
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userSkillList")
                    {
                        UserHadSkill.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }
    #endregion
    #region 技能升级
    public static void DealMSG62(string json)
    {
        result = false;
        // Both flags are cleared on entry, so an empty payload reports failure through issucceed
        // as well as incompleteness through result.
        issucceed = false;
        Debug.Log(" DealMSG62   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // userBo, when present, is applied before isSuccess is read, so the player data is updated
        // whether or not the upgrade succeeded.
        if (job.ContainsKey("userBo"))
        {
            Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
            UserBo.UpData(jo);
        }

        int s = System.Convert.ToInt16(job.GetNumber("isSuccess"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            // The result assignment in this branch has no separate effect, because the line after
            // the if/else sets result to true on both paths.
            issucceed = false; result = true;
        }
        result = true;
    }
    #endregion
    #region 技能加点
    /// <summary>
    /// Skill put into a slot. issucceed follows isSuccess == 1.
    /// </summary>
    public static void DealMSG64(string json)
    {
        result = false;
        // Both flags are cleared on entry. Unlike reply 62, this reply carries no userBo handling,
        // so only the two flags change.
        issucceed = false;
        Debug.Log(" DealMSG64   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        int s = System.Convert.ToInt16(job.GetNumber("isSuccess"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false; result = true;
        }
        result = true;
    }
    #endregion
    #region 用户部件列表
    public static void DealMSG74(string json)
    {
        result = false;
        Debug.Log(" DealMSG74   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);
        // The part list is emptied and rebuilt from the userDebris array, so after this reply it
        // holds only those entries.
        UserGunParts.ulist.Clear();
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userDebris")
                    {
                        UserGunParts.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }
    #endregion
    #region 合成枪支（ 抽卡）
    public static void DealMSG73(string json)
    {
        result = false;
        Debug.Log(" DealMSG73   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // Only the isSuccess code is read. issucceed is not reset on entry, but both branches
        // below assign it for any non-empty reply.
        int s = System.Convert.ToInt16(job.GetNumber("isSuccess"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion
    #region 枪械升阶
    public static void DealMSG75(string json)
    {
        result = false;
        Debug.Log(" DealMSG75   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // The gun from updateGun is applied through ConfigOfGunBase.UpdateUserGun before isSuccess
        // is read, so the local gun changes whatever the success code is.
        ConfigOfGunBase.UpdateUserGun(job.GetObject("updateGun"));

        int s = System.Convert.ToInt16(job.GetNumber("isSuccess"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion
    #region 枪械强化
    public static void DealMSG66(string json)
    {
        result = false;
        Debug.Log(" DealMSG66   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // The two timers are copied before the success check, so CashShow.exchangeGoldTime and
        // UserPower.addPowerTime are refreshed on failure as well as on success.
        CashShow.exchangeGoldTime = System.Convert.ToInt32(job.GetNumber("exchangeGoldTime"));
        UserPower.addPowerTime = System.Convert.ToInt32(job.GetNumber("addPowerTime"));
        int s = System.Convert.ToInt16(job.GetNumber("isSuccess"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }
        result = true;
    }
    #endregion
    #region   强化部件
    public static void DealMSG76(string json)
    {
        result = false;
        Debug.Log(" DealMSG76   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // userBo is optional. When present, it is applied before the success code is evaluated.
        if (job.ContainsKey("userBo"))
        {
            Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
            UserBo.UpData(jo);
        }
        int s = System.Convert.ToInt16(job.GetNumber("isSuccess"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }
        result = true;
    }
    #endregion

    #region 用户拥有部件列表
    public static void DealMSG67(string json)
    {
        result = false;
        Debug.Log(" DealMSG67   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        // The owned-parts list is emptied before the userPart entries are converted. The log below
        // then reports how many entries it holds.
        MyGunParts.TList.Clear();
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userPart")
                    {
                        MyGunParts.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }
        UnityEngine.Debug.Log("用户拥有部件：" + MyGunParts.TList.Count);
        result = true;

    }
    #endregion
    #region 100%获取指定部件
    public static void DealMSG71(string json)
    {
        result = false;
        Debug.Log(" DealMSG71   " + json);
        if (json == string.Empty) return;

        // The payload is parsed but no field is read, so the only effect of this handler is on the
        // result flag.
        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        result = true;
    }
    #endregion

    public static void DealMSG72(string json)
    {
        // This handler resets issucceed and never sets it to true. result is not cleared on entry,
        // so after an empty payload it keeps the value an earlier reply left.
        issucceed = false;
        Debug.Log(" DealMSG72       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);

        result = true;
    }

    #region 世界地图成功调取买的交通工具
    public static void DealMSG123(string json)
    {
        issucceed = false;
        Debug.Log(" DealMSG123       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);
        // userBo is read without a ContainsKey check, unlike replies 3, 80 and 81. The player data
        // is applied before the result code is read.
        Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
        UserBo.UpData(jo);
        // Only result 1 counts as success. Like the two handlers below, this one resets issucceed
        // on entry but not result.
        int s = System.Convert.ToInt16(job.GetNumber("result"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }
        result = true;

    }
    #endregion
    #region 奇闻秘境调取OSS
    public static void DealMSG124(string json)
    {
        issucceed = false;
        Debug.Log(" DealMSG124       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);
        // Same layout as reply 123: userBo is applied unconditionally, then result 1 maps to
        // success.
        Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
        UserBo.UpData(jo);
        int s = System.Convert.ToInt16(job.GetNumber("result"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }
        result = true;

    }
    #endregion

    #region 技能碎片合成
    public static void DealMSG125(string json)
    {
        issucceed = false;
        Debug.Log(" DealMSG125       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);
        // Same layout again: userBo is applied first, then the result code sets issucceed, with 1
        // meaning success.
        Boomlagoon.JSON.JSONObject jo = job.GetObject("userBo");
        UserBo.UpData(jo);
        int s = System.Convert.ToInt16(job.GetNumber("result"));
        if (s == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }
        result = true;

    }
    #endregion
    #region 消息列表返回
    public static void DealMSG21(string json)
    {
        result = false;
        Debug.Log(" DealMSG21       消息返回结果" + json);
        if (json == string.Empty) return;

        // The message list is cleared right after the empty check, before parsing, so it ends up
        // empty when parsing fails part way.
        GetMessage.messagelist.Clear();

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // pageTotal is stored as a rounded Int32 and is independent of how many entries the data
        // array holds in this reply.
        GetMessage.pageTotal = System.Convert.ToInt32(jo.GetNumber("pageTotal"));

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "data")
                    {
                        // Each element of data is converted by GetMessage.ConvertoModel and
                        // appended in payload order.
                        GetMessage.messagelist.Add(GetMessage.ConvertoModel(item.Value.Array[i].Obj));
                    }
                }
            }

        }
        Debug.Log("MessageNum:" + GetMessage.messagelist.Count);
        int count = System.Convert.ToInt32(jo.GetNumber("hasNew"));
        // Example: hasNew 3 sets hadmessage and MsgSystem.newMsg to 3. hasNew 0 sets hadmessage to
        // 0 but leaves MsgSystem.newMsg at its earlier value.
        if (count > 0)
        {
            hadmessage = count;
            MsgSystem.newMsg = count;
        }
        else hadmessage = 0;


        result = true;
    }
    #endregion

    #region 消息详情
    public static void DealMSG106(string json)
    {
        result = false;
        Debug.Log(" DealMSG106       消息详情返回结果" + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        // userBo is optional here. The null check skips the player-data update when GetObject
        // yields no object.
        if (jo1!=null)
        {
            UserBo.UpData(jo1);
                }

        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));

        // The raw result code is handed to MsgCheck.recive_result. issucceed is not used by this
        // reply.
        MsgCheck.recive_result = result_;
      

        result = true;
    }
    #endregion

    #region 大本营详情接收
    public static void DealMSG120(string json)
    {
        // Only issucceed is reset on entry, and this handler never sets it to true. Completion is
        // signalled by result alone.
        issucceed = false;

        Debug.Log(" DealMSG120       " + json);
        if (json == string.Empty) return;
        // TagetList.TList is cleared before parsing so that the userAch entries below rebuild it.
        // Reply 126 rebuilds the same list.
        TagetList.TList.Clear();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        CreatBuilding.buildLv = System.Convert.ToInt32(jo.GetNumber("buildLv"));
        CreatBuilding.haremCount = System.Convert.ToInt32(jo.GetNumber("haremCount"));

        // buildLv is clamped to at least 1. A reply with 0 or a negative level stores 1, while 3
        // stays 3.
        if (CreatBuilding.buildLv<=0)
	{
        CreatBuilding.buildLv =1;
 	}
        // The built-buildings list is emptied before the walk, which fills it from userCamp and
        // TagetList from userAch in the same pass.
        HadBuildList.HList.Clear();
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userCamp")
                    {
                        HadBuildList.ConventM(item.Value.Array[i].Obj);
                    }
                    if (item.Key == "userAch")
                    {
                        TagetList.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 全局成就
    public static void DealMSG126(string json)
    {
        result = false;

        Debug.Log(" DealMSG126   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Cleared after parsing and before the walk. The userAch entries then rebuild the same
        // list that reply 120 fills.
        TagetList.TList.Clear();
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userAch")
                    {
                        TagetList.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }
        Debug.Log("草拟大业：" + TagetList.TList.Count);

        result = true;
    }
    #endregion

    #region 大本营建造
    public static void DealMSG121(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG121       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // The new building's id is stored in CreatBuilding.ID before the building data is
        // converted.
        CreatBuilding.ID = System.Convert.ToInt32(jo.GetNumber("id"));

        // HList is not cleared here, unlike in reply 120. buildInfo is a single object passed
        // straight to HadBuildList.ConventM.
        HadBuildList.ConventM(jo.GetObject("buildInfo"));



        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);

        // userBo is applied unconditionally before this check, and only result 1 counts as
        // success.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 大本营升级
    public static void DealMSG122(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG122       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Only the result code is read. Result 1 sets issucceed true and anything else false.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 请求用户部件
    public static void DealMSG24(string json)
    {
        result = false;

        Debug.Log(" DealMSG24        " + json);
        // An empty payload counts as complete here: result is set to true before returning, unlike
        // most handlers.
        if (json == string.Empty) { result = true; return; }
        // Assigning a new dictionary, rather than clearing the old one, leaves the previous
        // instance untouched for any code still holding a reference to it. The userGunList entries
        // then fill the new instance.
        ConfigOfGunBase.UserGunType = new Dictionary<int, ConfigOfGunBase>();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
     

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userGunList")
                    {
                        ConfigOfGunBase.GetUserGuns(item.Value.Array[i].Obj);
                    }

                }
            }

        }

        // The log reports the sizes of CardList.cardlist and Car.Mycarlist, neither of which this
        // handler changes.
        Debug.Log("24解析完成:车" + CardList.cardlist.Count + "mycar" + Car.Mycarlist.Count);
        result = true;
    }
    #endregion

    #region 批量用户物品一级配置结果
    public static void DealMSG23(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG23        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // userBo is read unconditionally and applied through UpData first. The same object is then
        // walked for its nested arrays.
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);//用户基本数据
        #region 解析userBo

        // The walk runs over the members of userBo, not the top-level object. The userGun,
        // userSkill and addGunPart arrays are therefore read from inside userBo.
        foreach (var item in jo1)
        {

            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userGun")
                    {
                        ConfigOfGunBase.GetUserGuns(item.Value.Array[i].Obj);

                    }
                    if (item.Key == "userSkill")
                    {
                        UserHadSkill.ConventM(item.Value.Array[i].Obj);
                    }
                    if (item.Key == "userBuild")
                    {
                    }
                    if (item.Key == "addGunPart")
                    {
                        MyGunParts.ConventM(item.Value.Array[i].Obj);
                    }

                }
            }

        }
        #endregion

        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        // Success is result == 0 in this reply, the reverse of most handlers: 0 sets issucceed
        // true and 1 sets it false.
        if (result_ == 0)
        {
            issucceed = true;

        }
        else
        {
            issucceed = false;

        }

        result = true;
    }
    #endregion

    #region 勾选出战枪
    public static void DealMSG25(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG25        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Read with ToInt32, not ToInt16. userBo is then applied before the code is evaluated.
        int result_ = System.Convert.ToInt32(jo.GetNumber("result"));
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);//用户基本数据
        // Any non-zero code counts as success, so 1 or 2 sets issucceed true and only 0 sets it
        // false.
        if (result_ != 0)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 成就手机更新
    /// <summary>
    /// Achievement refresh: the achievements the player holds.
    /// </summary>
    public static void DealMSG26(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG26        " + json);
        if (json == string.Empty) return;
        // The achievement list is cleared after the empty check but before parsing, then rebuilt
        // from userAchieve in payload order.
        UserAchievement.userachievelist.Clear();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userAchieve")
                    {
                        UserAchievement.userachievelist.Add(UserAchievement.ConvertoModel(item.Value.Array[i].Obj));
                    }

                }
            }

        }


        result = true;
    }
    #endregion

    #region 指定车相关：升级技能，加点
    public static void DealMSG27(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG27        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // The car from carInfo is applied through Car.ChangeModel before the result code is
        // checked, so it changes even on failure.
        Car.ChangeModel(jo.GetObject("carInfo"));
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 技能升级
    public static void DealMSG28(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG28        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // As in reply 27, carInfo is applied before the result code is checked.
        Car.ChangeModel(jo.GetObject("carInfo"));
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 技能加点
    public static void DealMSG29(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG28        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Only the result code is read. No car or player data is applied by this reply.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 合成部件，部分合成
    public static void DealMSG31(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG31        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // userBo is read unconditionally and applied before the result code is evaluated.
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);//用户基本数据
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        // Any positive code counts as success: 2 sets issucceed true, while 0 or a negative code
        // sets it false.
        if (result_ >= 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 领取宝箱奖励
    public static void DealMSG30(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG30        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        // Same rule as reply 31: any code of 1 or more is success. This reply applies no player
        // data.
        if (result_ >= 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 技能合成
    public static void DealMSG32(string json)
    {
        issucceed = false;

        Debug.Log(" DealMSG32        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        // Same success rule of 1 or more. Only the flags change.
        if (result_ >= 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 天梯成就
    public static void DealMSG33(string json)
    {
        result = false;

        Debug.Log(" DealMSG33        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // The teamRankList array is walked but nothing is stored. Apart from parsing, only result
        // changes.
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "teamRankList")
                    {
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 领土战排行榜
    public static void DealMSG34(string json)
    {
        result = false;

        Debug.Log(" DealMSG34        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // The territoryList array is walked without storing anything, so this reply affects only
        // the result flag.
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "territoryList")
                    {
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 用户邀请码功能
    public static void DealMSG35(string json)
    {
        result = false;

        Debug.Log(" DealMSG35       " + json);
        if (json == string.Empty) return;

        // The payload is parsed but not read, so only the result flag changes.
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        result = true;
    }
    #endregion

    #region  新建团队
    public static void DealMSG36(string json)
    {
        result = false;

        Debug.Log(" DealMSG36       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // teamId is optional. Without it, UserBo.ub.teamId keeps its previous value, and the log
        // below shows that value.
        if (jo.ContainsKey("teamId"))
        {
            UserBo.ub.teamId = System.Convert.ToInt32(jo.GetNumber("teamId"));
        }

        Debug.Log("                      新建团队ID           "+UserBo.ub.teamId);
        result = true;
    }
    #endregion

    #region 获取团队界面
    public static void DealMSG37(string json)
    {
        result = false;

        Debug.Log(" DealMSG37       " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("teamInfo");

        result = true;
    }
    #endregion

    #region 团队发送消息
    public static void DealMSG38(string json)
    {
        result = false;

        Debug.Log(" DealMSG38      " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // teamId and msg are read unconditionally into GetMessage.TeamId and GetMessage.MSG.
        GetMessage.TeamId = System.Convert.ToInt32(jo.GetNumber("teamId"));
        GetMessage.MSG = jo.GetString("msg");
        result = true;
    }
    #endregion

    #region 用户通关数据信息
    public static void DealMSG40(string json)
    {
        result = false;

        Debug.Log(" DealMSG40    " + json);
        if (json == string.Empty) return;

        // Parsed but not read, so only the result flag changes.
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        result = true;
    }
    #endregion

    #region  推送公告
    public static void DealMSG41(string json)
    {
        result = false;

        Debug.Log(" DealMSG41    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // The gameInfo array is walked without storing anything.
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "gameInfo")
                    {
                    }
                }
            }

        }
        result = true;
    }
    #endregion

    #region  用户上交保存数据
    public static void DealMSG42(string json)
    {
        result = false;

        Debug.Log(" DealMSG42   " + json);
        if (json == string.Empty) return;

        // Parsed but not read, so only the result flag changes.
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        result = true;
    }
    #endregion

    #region  用户上交解锁数据
    public static void DealMSG43(string json)
    {
        result = false;

        Debug.Log(" DealMSG43   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // userBo is read unconditionally and applied as the only data this reply carries.
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);//用户基本数据

        result = true;
    }
    #endregion

    #region  推荐队友
    public static void DealMSG44(string json)
    {
        result = false;
        Debug.Log(" DealMSG44   " + json);
        if (json == string.Empty) return;

        // Parsed but not read, so only the result flag changes.
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        result = true;
    }
    #endregion

    #region 竞技场排行榜
    public static void DealMSG45(string json)
    {
        result = false;
        Debug.Log(" DealMSG45   " + json);
        if (json == string.Empty) return;
        // The arena list is cleared before parsing and then refilled from topList through
        // Arena.GetArena.
        Arena.arenaList.Clear();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "topList")
                    {
                        Arena.GetArena(item.Value.Array[i].Obj);
                    }
                }
            }

        }
        result = true;
    }
    #endregion

    #region 竞技场直接就地战斗
    public static void DealMSG47(string json)
    {
        result = false;
        Debug.Log(" DealMSG47   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // userBo is read unconditionally and applied. No arena data is stored by this reply.
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);//用户基本数据
        result = true;
    }
    #endregion

    #region 竞技场排行榜（直接战斗）
    public static void DealMSG46(string json)
    {
        result = false;
        // Unlike the other handlers, this log does not include the payload.
        Debug.Log(" DealMSG46   ");
        if (json == string.Empty) return;
        // The arena list is emptied here, but this reply adds nothing back to it.
        Arena.arenaList.Clear();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // pwd is read with GetString and stored in DengLuDaQu.mima.
        DengLuDaQu.mima = jo.GetString("pwd");

        result = true;
    }
    #endregion

    #region 指定车协同作战列表
    public static void DealMSG48(string json)
    {
        result = false;
        Debug.Log(" DealMSG48   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    // Logs the key once per element of every array, so an array of 20 elements
                    // produces 20 identical lines.
                    Debug.Log("DealMSG48  keys     " + item.Key);
                    if (item.Key == "userList")
                    {
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 用户装备列表
    public static void DealMSG49(string json)
    {
        result = false;
        Debug.Log(" DealMSG49   " + json);
        // As in reply 24, an empty payload counts as complete and sets result to true.
        if (json == string.Empty) { result = true; return; }

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // The equipment list is emptied after parsing and refilled from userEquipList through
        // UserEquip.GetUserEquip.
        UserEquip.UserEq.Clear();
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    Debug.Log("DealMSG49  keys     " + item.Key);
                    if (item.Key == "userEquipList")
                    {
                        UserEquip.GetUserEquip(item.Value.Array[i].Obj);
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 输入QQ后后台返回结果
    public static void DealMSG100(string json)
    {
        result = false;
        Debug.Log(" DealMSG100:    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // userIsExist 0 sets issucceed false; 1, or any other non-zero value, sets it true.
        if (System.Convert.ToInt32(jo.GetNumber("userIsExist")) == 0)
        {
            issucceed = false;
            Debug.Log("需要注册帐号");
        }
        else
        {
            issucceed = true;
            Debug.Log("已注册帐号");
        }
        result = true;
    }
    #endregion

    #region 用户注册结果
    public static void DealMSG101(string json)
    {
        result = false;

        Debug.Log(" DealMSG101:    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // result 0 sets issucceed false; any non-zero code sets it true.
        if (System.Convert.ToInt32(jo.GetNumber("result")) == 0)
        {
            issucceed = false;
            Debug.Log("注册失败");
        }
        else
        {
            issucceed = true;
            Debug.Log("注册成功");
        }
        result = true;
    }
    #endregion
    #region 给人烟稀少用户注册返回信息
    public static void DealMSG102(string json)
    {
        result = false;

        Debug.Log(" DealMSG102:    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject job = Boomlagoon.JSON.JSONObject.Parse(json);
        //现获取用户基本信息
        Boomlagoon.JSON.JSONObject jo1 = job.GetObject("userBo");
        // UserBo.ub is replaced by a new model built with the "user" tag, rather than updated in
        // place through UpData as other replies do.
        UserBo.ub = UserBo.ConvertoModel(jo1, "user");
        // The gun dictionary is cleared in place, unlike reply 24, which assigns a new dictionary.
        // Code holding the current instance sees the cleared and refilled contents.
        ConfigOfGunBase.UserGunType.Clear();
        foreach (var item in job)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userGunList")
                    {
                        ConfigOfGunBase.GetUserGuns(item.Value.Array[i].Obj);
                    }
                    // userLogGuide elements are handed to JuQingList.ConventM in the same walk
                    // that loads the guns.
                    if (item.Key == "userLogGuide")
                    {
                        JuQingList.ConventM(item.Value.Array[i].Obj);

                    }
                }
            }

        }
     
        result = true;
    }
    #endregion
    #region 排行榜扫荡返回
    public static void DealMSG127(string json)
    {
        result = false;

        Debug.Log(" DealMSG127:    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // count is stored as LevelSelect.SaoDangMoKuai before userBo is applied.
        LevelSelect.SaoDangMoKuai =System.Convert.ToInt32(jo.GetNumber("count"));
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);
     
        result = true;
    }
    #endregion
    #region 竞技场排行榜
    public static void DealMSG103(string json)
    {
        result = false;
        Debug.Log(" DealMSG103   " + json);
        if (json == string.Empty) return;
        // Cleared before parsing, as in reply 45. This reply additionally stores lastTime.
        Arena.arenaList.Clear();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // lastTime is rounded to Int32 and stored in Jingjipaiming.lastTime before the topList
        // entries are converted.
        Jingjipaiming.lastTime = System.Convert.ToInt32(jo.GetNumber("lastTime"));
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "topList")
                    {
                        Arena.GetArena(item.Value.Array[i].Obj);
                    }
                }
            }

        }
        result = true;
    }
    #endregion

    #region 竞技场直接就地战斗
    public static void DealMSG104(string json)
    {
        result = false;
        Debug.Log(" DealMSG104   " + json);
        if (json == string.Empty) return;

        // Parsed but not read, so only the result flag changes.
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
      

        result = true;
    }
    #endregion

    #region 创建组队
    public static void DealMSG301(string json)
    {
        result = false;
        Debug.Log(" DealMSG301   " + json);
        if (json == string.Empty) return;
        // The team list is cleared before parsing and refilled from teamInfoList through
        // TeamList.GetTeamList.
        TeamList.Team.Clear();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "teamInfoList")
                    {
                        TeamList.GetTeamList(item.Value.Array[i].Obj);
                    }
                }
            }

        }
        result = true;
    }
    #endregion

    #region 入队匹配
    public static void DealMSG302(string json)
    {
        result = false;
        Debug.Log(" DealMSG302   " + json);
        if (json == string.Empty) return;
        // UserBo.PPF is cleared here. The entries below are converted with the "pipei" tag.
        UserBo.PPF.Clear();
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "teamUserList")
                    {
                        // The return value of ConvertoModel is discarded here, unlike reply 303,
                        // which appends it to Team3rd.U3B.
                        UserBo.ConvertoModel(item.Value.Array[i].Obj, "pipei");
                    }
                }
            }

        }
        result = true;
    }
    #endregion

    #region 组队队伍信息
    public static void DealMSG303(string json)
    {
        result = false;
        Debug.Log(" DealMSG303   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // The team member list is cleared after parsing and then rebuilt from teamUserList.
        Team3rd.U3B.Clear();

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "teamUserList")
                    {
                        // Each member is converted with an empty tag and the returned model
                        // appended, so U3B follows the payload order.
                        Team3rd.U3B.Add(UserBo.ConvertoModel(item.Value.Array[i].Obj, string.Empty));

                    }
                }
            }

        }
        result = true;
    }
    #endregion

    #region 世界地图
    public static void DealMSG602(string json)
    {
        result = false;
        Debug.Log(" DealMSG602   " + json);
        if (json == string.Empty) return;
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // The player's territory list is cleared before initTerritory is read and the entries are
        // rebuilt.
        TerritoryInfo.UserTerritory.Clear();
        // initTerritory becomes WordMap.nowID, rounded to Int32.
        WordMap.nowID = System.Convert.ToInt32(jo.GetNumber("initTerritory"));
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    // The key is matched case-sensitively as UserTerritoryList, with a capital U.
                    // Each entry is converted with the "user" tag.
                    if (item.Key == "UserTerritoryList")
                    {
                        TerritoryInfo.ConvertMes(item.Value.Array[i].Obj, "user");
                    }
                }
            }

        }
        result = true;
    }
    #endregion

    #region 店铺详情
    public static void DealMSG603(string json)
    {
        result = false;
        Debug.Log(" DealMSG603   " + json);
        if (json == string.Empty) return;

        // Parsed but not read, so only the result flag changes.
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        result = true;
    }
    #endregion

    #region 进攻领土
    public static void DealMSG605(string json)
    {
        result = false;
        Debug.Log(" DealMSG605   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // territoryDetail is converted with an empty tag and the returned value becomes
        // WordMap.Ter.
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("territoryDetail");
        WordMap.Ter = TerritoryInfo.ConvertMes(jo1, string.Empty);

        result = true;
    }
    #endregion

    #region 跌幅
    public static void DealMSG606(string json)
    {
        result = false;
        Debug.Log(" DealMSG606   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Same as reply 605, but the object comes from territoryInfo instead of territoryDetail.
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("territoryInfo");
        WordMap.Ter = TerritoryInfo.ConvertMes(jo1, string.Empty);

        result = true;
    }
    #endregion

    #region 用户注册
    public static void DealMSG4(string json)
    {
        result = false;

        Debug.Log(" DealMSG4   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // The raw code is kept in zhuceresult. issucceed is not set by this reply.
        zhuceresult = System.Convert.ToInt16(jo.GetNumber("result"));

        result = true;
    }
    #endregion

    #region "商店系统"
    public static void DealMSG3(string json)
    {
        result = false;
        Debug.Log(" DealMSG3   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // userBo is optional and is applied before the store list is rebuilt.
        if (jo.ContainsKey("userBo"))
        {
            Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
            UserBo.UpData(jo1);
        }

        // The store dictionary is cleared before mallList is walked, so it holds only this reply's
        // entries.
        StoreList.Dic.Clear();
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "mallList")
                    {
                        StoreList.ConventM(item.Value.Array[i].Obj);
                    }
                }
            }

        }
        // The result code is read after the store is rebuilt, so the store contents are replaced
        // even on failure.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }
        result = true;
    }
    #endregion
    #region 版本信息
    public static void DealMSG5(string json)
    {
        result = false;

        Debug.Log(" DealMSG5    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        // The version object is taken through the indexer and handed to
        // UpdateVersionPanel.GetVersion.
        Boomlagoon.JSON.JSONObject jo1 = jo["version"].Obj;
        UpdateVersionPanel.GetVersion(jo1);
        result = true;
    }
    #endregion
    #region 配置文件
    public static void DealMSG6(string json)
    {
        result = false;
        // The raw payload is stored in UpdateVersionPanel.strs before the empty check, so even an
        // empty reply overwrites it.
        UpdateVersionPanel.strs = json;
        Debug.Log("DealMSG6  Get        ");
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        ///从数据库中获取系统配置表
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("systemConfig");
        // systemConfig is read unconditionally. aliPayURL is stored as a string in
        // ChongZhi.ZFBurl.
        ChongZhi.ZFBurl = jo1.GetString("aliPayURL");
        Debug.Log("支付宝地址:" + ChongZhi.ZFBurl);
        // Five power settings are copied from systemConfig into UserHpList, each rounded to Int32.
        UserHpList.gameCostPower = System.Convert.ToInt32(jo1.GetNumber("gameCostPower"));
        UserHpList.powerRecoveryTime = System.Convert.ToInt32(jo1.GetNumber("powerRecoveryTime"));
        UserHpList.powerAutoAddValue = System.Convert.ToInt32(jo1.GetNumber("powerAutoAddValue"));
        UserHpList.powerCostGold = System.Convert.ToInt32(jo1.GetNumber("powerCostGold"));
        UserHpList.powerAddValue = System.Convert.ToInt32(jo1.GetNumber("powerAddValue"));
        // b is a local trace switch. While it is false, every if (b) log in the loop is skipped;
        // setting it to true logs a line before and after each section's conversion.
        bool b = false;
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    // The else-if chain routes each array element by its section key. A key not
                    // listed here is walked but ignored, and each element matches at most one
                    // branch.
                    if (item.Key == "gunBaseList")
                    {
                        if (b) Debug.Log("gunBaseList");
                        ConfigOfGunBase.ConvertoModel(item.Value.Array[i].Obj);
                        if (b) Debug.Log("gunBaseList2");
                    }
                    else if (item.Key == "gunLevelList")
                    {
                        if (b) Debug.Log("gunLevelList----");
                        ConfigOfGunLevel.ConvertoModel(item.Value.Array[i].Obj);
                        if (b) Debug.Log("gunLevelList2----");
                    }
                    else if (item.Key == "zombiesList")//怪物属性
                    {
                        if (b) Debug.Log("zombiesList");
                        ZombiesMES.GetZombie(item.Value.Array[i].Obj);
                        if (b) Debug.Log("zombiesList2");
                    }
                    else if (item.Key == "classLv")
                    {
                        if (b) Debug.Log("classLv");
                        ClassLv.GetClassLv(item.Value.Array[i].Obj);
                        if (b) Debug.Log("classLv2");
                    }
                    else if (item.Key == "getSkillList")
                    {
                        if (b) Debug.Log("getSkillList");
                        SkillList.GetList(item.Value.Array[i].Obj);
                        if (b) Debug.Log("getSkillList2");
                    }
                    else if (item.Key == "reward")
                    {
                        if (b) Debug.Log("reward");
                        Reward.ConvertoModel(item.Value.Array[i].Obj);
                        if (b) Debug.Log("reward2");
                    }
                    else if (item.Key == "helpList")
                    {
                        if (b) Debug.Log("helpList");
                        // helpList, goldPrice, cashPrice and achievement entries are appended with
                        // Add, and this method does not clear those lists first.
                        helpList.helplist.Add(helpList.ConvertoModel(item.Value.Array[i].Obj));
                        if (b) Debug.Log("helpList2");
                    }
                    else if (item.Key == "chest")
                    {
                        if (b) Debug.Log("chest");
                        GiftList.GetGift(item.Value.Array[i].Obj);
                        if (b) Debug.Log("chest2");
                    }
                    else if (item.Key == "debrisComList")
                    {
                        if (b) Debug.Log("debrisComList");
                        PartHC.ConventM(item.Value.Array[i].Obj);
                        if (b) Debug.Log("debrisComList2");
                    }
                    else if (item.Key == "gameInfoList")
                    {
                        if (b) Debug.Log("gameInfoList");
                        GameInfo.ConvertoModel(item.Value.Array[i].Obj);
                        if (b) Debug.Log("gameInfoList2");
                    }
                    else if (item.Key == "missionList")
                    {
                        if (b) Debug.Log("missionList");
                        CityList.GetCityList(item.Value.Array[i].Obj);
                        if (b) Debug.Log("missionList2");
                    }
                    else if (item.Key == "itemDebrisList")
                    {
                        if (b) Debug.Log("itemDebrisList");
                        GunpartList.ConventM(item.Value.Array[i].Obj);
                        if (b) Debug.Log("itemDebrisList2");
                    }
                    else if (item.Key == "goldPrice")
                    {
                        if (b) Debug.Log("goldPrice");
                        goldPrice.goldlPriceist.Add(goldPrice.ConvertoModel(item.Value.Array[i].Obj));
                        if (b) Debug.Log("goldPrice2");
                    }
                    else if (item.Key == "goldCash")
                    {
                        if (b) Debug.Log("goldCash");
                        cashPrice.cashPriceList.Add(cashPrice.ConvertoModel(item.Value.Array[i].Obj));
                        if (b) Debug.Log("goldCash2");
                    }
                    else if (item.Key == "rankList")
                    {
                        if (b) Debug.Log("rankList");
                        JunXian.GetJunXian(item.Value.Array[i].Obj);
                        if (b) Debug.Log("rankList2");
                    }
                    else if (item.Key == "equipmentList")
                    {
                        if (b) Debug.Log("equipmentList");
                        EquipmenInfot.PeiZhi(item.Value.Array[i].Obj);
                        if (b) Debug.Log("equipmentList2");
                    }
                    else if (item.Key == "achievement")//成就墙配置
                    {
                        Achievement.achievelist.Add(Achievement.ConvertoModel(item.Value.Array[i].Obj));
                    }
                    else if (item.Key == "gameAchievemen")
                    {
                        if (b) Debug.Log("gameAchievemen");
                        AchievementList.GetList(item.Value.Array[i].Obj);
                        if (b) Debug.Log("gameAchievemen2");
                    }
                    else if (item.Key == "mall")//商城枪械和装备
                    {
                        Mall.GetStoreGuns(item.Value.Array[i].Obj);
                    }
                    else if (item.Key == "buildBase")//大本营配置
                    {
                        if (b) Debug.Log("buildBase");
                        BuildList.ConventM(item.Value.Array[i].Obj);
                        if (b) Debug.Log("buildBase2");
                    }
                    else if (item.Key == "territoryList")//世界地图
                    {
                        if (b) Debug.Log("territoryList");
                        // territoryList uses the "peizhi" tag, while reply 602 passes "user" and
                        // replies 605 and 606 pass an empty string to the same ConvertMes.
                        TerritoryInfo.ConvertMes(item.Value.Array[i].Obj, "peizhi");
                        if (b) Debug.Log("territoryList2");
                    }
                    else if (item.Key == "pvpReword")//竞技场排名奖励
                    {
                        if (b) Debug.Log("pvpReword");
                        PvPReward.Conmont(item.Value.Array[i].Obj);
                        if (b) Debug.Log("pvpReword2");
                    }
                    else if (item.Key == "gunPart")//部件
                    {
                        if (b) Debug.Log("gunPart");
                        ConfigOfGunBase.ConvertoModel_Parts(item.Value.Array[i].Obj);
                        if (b) Debug.Log("gunPart2");
                    }
                    else if (item.Key == "composite")//部件组合
                    {
                        if (b) Debug.Log("composite");
                        ConfigOfGunBase.ConvertoModel_Compo(item.Value.Array[i].Obj);
                        if (b) Debug.Log("composite2");
                    }
                    else if (item.Key == "skillSlot")//插槽开放等级
                    {
                        if (b) Debug.Log("skillSlot");
                        SlotList.ConventM(item.Value.Array[i].Obj);
                        if (b) Debug.Log("skillSlot2");
                    }
                    else if (item.Key == "gunStarLevelList")//枪支升级
                    {
                        if (b) Debug.Log("gunStarLevelList");
                        UpGunLevelList.ConventM(item.Value.Array[i].Obj);
                        if (b) Debug.Log("sysAchievement2");
                    }
                    else if (item.Key == "gameChapter")//新的大章节任务
                    {
                        if (b) Debug.Log("gameChapter");
                        ChapterList.ConventM(item.Value.Array[i].Obj);
                        if (b) Debug.Log("gameChapter2");
                    }
                    else if (item.Key == "gunMode")//枪械模型
                    {
                        if (b) Debug.Log("gunMode");
                        GunModleList.ConventM(item.Value.Array[i].Obj);
                        if (b) Debug.Log("gunMode2");
                    }
                }
            }

        }
        // The log reports the BuildList size after the buildBase section has been converted.
        Debug.Log("DealMSG6      over" + BuildList.BList.Count);

        // Forwarding happens after every section is converted, and result is set only after that.
        if (sRespond != null)
            sRespond.CommandEnQue(jo);
        result = true;
    }
    #endregion

    #region 登陆大区返回结果
    public static void DealMSG7(string json)
    {
        result = false;
        Debug.Log("DealMSG7:    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // The code is read with ToInt16, so it must fit in a short; 1001 fits.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1001)
        {
            // On 1001 the code is stored, result is set and the handler returns before the server
            // list is read, so sRespond receives nothing for that code.
            DengLuDaQu.result_ = 1001;
            result = true;
            return;
        }
        else if (result_ != 1001)
        {
            // result_ is first set to 1 and later overwritten with the real code, so for any code
            // other than 1001 DengLuDaQu.result_ ends up equal to the reply's result.
            DengLuDaQu.result_ = 1;
            int accountId = System.Convert.ToInt32(jo.GetNumber("accountId"));
            short code = System.Convert.ToInt16(jo.GetNumber("code"));
            // serverList is read on this path. gslist is cleared and refilled in array order, with
            // one GameServerBo per element.
            Boomlagoon.JSON.JSONArray ja = jo.GetArray("serverList");
            GameServerBo.gslist.Clear();
            for (int i = 0; i < ja.Length; i++)
            {
                GameServerBo.gslist.Add(GameServerBo.ConvertoModel(ja[i].Obj));
            }
            DengLuDaQu.result_ = result_;
            DengLuDaQu.accountId_ = accountId;
            DengLuDaQu.authorize_ = jo.GetString("authorize");
            // Here result turns true before the reply is forwarded to sRespond, the reverse of the
            // order used by replies 6, 8, 9, 10 and 14.
            result = true;
        }
        if (sRespond != null)
            sRespond.CommandEnQue(jo);

    }
    #endregion
    #region car 列表
    public static void DealMSG8(string json)
    {
        result = false;
        Debug.Log("DealMSG8              carList    " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        // A friend's data (FriendInfo) must not overwrite the player's own.
        if (System.Convert.ToInt32(jo1.GetNumber("userId")) == UserBo.ub.userId) UserBo.UpData(jo1);//用户基本数据

        // The whole reply is forwarded whether or not its userBo belonged to the current player.
        if (sRespond != null)
            sRespond.CommandEnQue(jo);
        result = true;
    }
    #endregion

    #region 玩家登陆认证
    public static void DealMSG14(string json)
    {
        result = false;
        // The empty check comes before the log here, so an empty reply is not logged.
        if (json == string.Empty) return;
        Debug.Log("DealMSG14::   " + json);
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        Debug.Log("   登录结果：  " + result_);
        // userMoonId receives the code of every non-empty reply, including 2002.
        userMoonId = result_;
        // On 2002 the handler marks itself complete without touching user data or forwarding to
        // sRespond.
        if (result_ == 2002)
        {
            result = true;
            return;
        }
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userInfo");//返回用户
        Boomlagoon.JSON.JSONObject jo2 = jo.GetObject("userLogInfo");//返回RoleAdventure
        // The achievement list is cleared before the user data from userInfo is applied.
        UserAchievement.userachievelist.Clear();
        UserBo.UpData(jo1);//用户基本数据

        if (sRespond != null)
            sRespond.CommandEnQue(jo);
        result = true;
    }
    #endregion

    #region 创建角色结果
    public static void DealMSG9(string json)
    {
        result = false;
        Debug.Log("DealMSG9   " + json);
        if (json == string.Empty) return;




        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        int result_ = System.Convert.ToInt32(jo.GetNumber("result"));
        // creatRole takes the code before the 2001 check, so it reflects every non-empty reply.
        creatRole = result_;
        // On 2001 the handler returns before user data, the car list or the server list change,
        // and sRespond is not called.
        if (result_ == 2001)
        {
            result = true;
            return;
        }
        serverIdNum = result_;
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userInfo");
        Boomlagoon.JSON.JSONObject logwriter = jo.GetObject("userLogInfo");
        UserBo.UpData(jo1);
        // Car.Mycarlist is replaced by a new empty list. This handler adds no cars to it.
        Car.Mycarlist = new List<Car>();
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                // gslist is recreated at the start of each top-level array. Its final contents
                // therefore come from serverName only when no other array follows serverName in
                // the object's enumeration order.
                GameServerBo.gslist = new List<GameServerBo>();
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "serverName")
                    {
                        GameServerBo.gslist.Add(GameServerBo.ConvertoModel(item.Value.Array[i].Obj));
                    }
                    else if (item.Key == " ")
                    {

                    }

                }
            }

        }

        if (sRespond != null)
            sRespond.CommandEnQue(jo);

        result = true;
    }

    #endregion

    #region 游戏结果返回， "登录记录"
    public static void DealMSG10(string json)
    {
        result = false;
        Debug.Log("DealMSG10                             " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // key is optional. Without it, PvpResult.key keeps its earlier value.
        if (jo.ContainsKey("key"))
        {
            PvpResult.key = System.Convert.ToInt32(jo.GetNumber("key"));
        }
        // codeTime is optional and, when present, becomes MessionControl.AutoFightTime, which the
        // log below prints.
        if (jo.ContainsKey("codeTime"))
        {
            MessionControl.AutoFightTime = System.Convert.ToInt32(jo.GetNumber("codeTime"));
        }
        // userBo is read unconditionally and applied before the enemy list is rebuilt.
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);//用户基本数据
        // The enemy list is cleared, then refilled from gameZombiesList through
        // ZembinList.GetZombie.
        ZembinList.Zoms.Clear();
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "gameZombiesList")
                    {
                        ZembinList.GetZombie(item.Value.Array[i].Obj);
                    }

                }
            }

        }
        UnityEngine.Debug.Log("冷却时间" + MessionControl.AutoFightTime);

        if (sRespond != null)
            sRespond.CommandEnQue(jo);
        result = true;
    }
    #endregion

    #region 装备掉落
    public static void DealMSG11(string json)
    {
        // The player list is cleared before the empty check, so even an empty reply empties it.
        // result is not cleared on entry.
        GamePlayer.gameplayerlist.Clear();
        Debug.Log("DealMSG11   " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);//result
        // rank is optional. Without it, PvpResult.paiming keeps its earlier value.
        if (jo.ContainsKey("rank"))
        {
            PvpResult.paiming = System.Convert.ToInt32(jo.GetNumber("rank"));
        }
        Boomlagoon.JSON.JSONObject jo1 = jo.GetObject("userBo");
        UserBo.UpData(jo1);//用户基本数据

        // The drop list is cleared before both reward arrays are walked.
        itemPick.itemPickList.Clear();
        Debug.Log("DropItem================  ");
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    // The second argument distinguishes the two source arrays: 1 for skillReward
                    // entries and 0 for gunPartReward entries.
                    if (item.Key == "skillReward")
                    {
                        itemPick.GetList(item.Value.Array[i].Obj,1);
                    }
                    if (item.Key == "gunPartReward")
                    {
                        itemPick.GetList(item.Value.Array[i].Obj,0);
                    }
                }
            }

        }
      
          
    


     

        result = true;
        Debug.Log("result          " + result);
    }
    #endregion

    #region 游戏保存，仅用于战斗结束以外的时间
    public static void DealMSG12(string json)
    {
        // No flag is touched. An empty reply returns at once, and a parsed one reads result but
        // changes no shared state for any code.
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);


        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
        }
    }
    #endregion

    #region 保存指定车领取进度

    public static void DealMSG13(string json)
    {
        Debug.Log(" DealMSG13                 " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);



        // The carList array is walked without storing anything.
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)//section
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "carList")
                    {

                    }
                }
            }

        }

        // Only result 1 changes state: compositeInfo becomes GameReward.gamereward and carInfo is
        // applied through Car.ChangeModel. Codes 3001, 3002 and any other value change nothing,
        // and neither flag is set.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            Boomlagoon.JSON.JSONObject wardJO = jo.GetObject("compositeInfo");
            GameReward.gamereward = GameReward.ConvertoModel(wardJO);
            Boomlagoon.JSON.JSONObject carJO = jo.GetObject("carInfo");
            Car.ChangeModel(carJO);
        }
        else if (result_ == 3001)
        {
            
        }
        else if (result_ == 3002)
        {
           
        }

    }
    #endregion

    #region 升级星级，并获得返回结果
    public static void DealMSG16(string json)
    {
        result = false;
        Debug.Log(" DealMSG16" + json);
        if (json == string.Empty) return;

        // Parsed but not read, so only the result flag changes.
        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);//发回解析后变量

        result = true;
    }
    #endregion

    #region 猎魔者返回指定列表

    public static void DealMSG17(string json)
    {
        // The item list is cleared before the empty check, and result is not reset on entry, so an
        // empty reply leaves the list empty and result unchanged.
        CardList.itemslist.Clear();
        Debug.Log(" DealMSG17                 " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);

        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "itemList")
                    {
                        CardList.itemslist.Add(CardList.ConvertoModel(item.Value.Array[i].Obj));
                    }
                }
            }

        }
        // AddFor runs once after all itemList entries are added, so it operates on the complete
        // list.
        CardList.AddFor();
        result = true;
    }
    #endregion

    #region 好友列表返回指定列表

    public static void DealMSG18(string json)
    {
        // No flag is reset on entry. result turns true only after a non-empty reply is processed.
        Debug.Log(" DealMSG18                 " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);


        // FriendsList is cleared, and the ConvertoModel return values are not kept here, unlike
        // reply 303.
        UserBo.FriendsList.Clear();
        foreach (var item in jo)
        {
            if (item.Value.Type == Boomlagoon.JSON.JSONValueType.Array)
            {
                if (item.Value.Array == null) continue;
                for (int i = 0; i < item.Value.Array.Length; i++)
                {
                    if (item.Key == "userList")
                    {
                        UserBo.ConvertoModel(item.Value.Array[i].Obj, "friend");
                    }
                }
            }

        }

        result = true;
    }
    #endregion

    #region 邀请好友返回结果
    public static void DealMSG19(string json)
    {
        issucceed = false;
        Debug.Log(" DealMSG19        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Result 1 sets issucceed true and any other code sets it false. Nothing else is stored.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 删除好友
    public static void DealMSG20(string json)
    {
        issucceed = false;
        Debug.Log(" DealMSG20        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Same rule as reply 19: only 1 counts as success.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion

    #region 删除消息返回
    public static void DealMSG22(string json)
    {
        issucceed = false;
        Debug.Log(" DealMSG22        " + json);
        if (json == string.Empty) return;

        Boomlagoon.JSON.JSONObject jo = Boomlagoon.JSON.JSONObject.Parse(json);
        // Same rule again: result 1 means success, and no message data is stored.
        int result_ = System.Convert.ToInt16(jo.GetNumber("result"));
        if (result_ == 1)
        {
            issucceed = true;
        }
        else
        {
            issucceed = false;
        }

        result = true;
    }
    #endregion
}
