/*
 * Describes one game server, with its address, port, name and id, read from JSON by ConvertoModel.
 * ConvertoModel leaves gslist unchanged, so an entry shows up there only once it is added to the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;

public class GameServerBo
{
    public string ip;
    public int port;
    public string serverName;
    public int serverId;

    /**
     * 将JSONObject对象转换成Entity对象
     * 
     * @param jsonObject
     *            ，JSONObject对象；
     * @return GameServerBo，转换结果。
     */
    public static GameServerBo ConvertoModel(JSONObject jsonObject)
    {
        GameServerBo entity = new GameServerBo();
        entity.ip = jsonObject.GetString("ip");
        // The port is converted to int with no range check, so values outside 0 to 65535 pass
        // through unchanged.
        entity.port = Convert.ToInt32(jsonObject.GetNumber("port"));
        entity.serverName = jsonObject.GetString("serverName");
        entity.serverId = Convert.ToInt32(jsonObject.GetNumber("serverId"));

        return entity;
    }

    public static List<GameServerBo> gslist = new List<GameServerBo>();
}
