using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// The game's one server connection. Replies are decoded on the socket thread, queued, and handed
/// to SocketReceive.DealMSG from Update, so every handler runs on the engine's frame loop.
/// </summary>
public class MySocket : MonoBehaviour
{
    public static Client<UserToken> _myClient;
    // IP 或 主机名（Talking.Start 设置）
    public static string ServerAdress = "127.0.0.1";
    public static int Port = 9000;
    // 在 Unity 中运行：打开调试日志（MyPersistentData）
    public static bool isUnity = true;

    private const int 接收缓冲区字节数 = 8192;
    private static Queue<KeyValuePair<short, string>> _回复 = new Queue<KeyValuePair<short, string>>();
    private static MySocket _instance;

    public static void Initi()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("MySocket");
            _instance = go.AddComponent<MySocket>();
            DontDestroyOnLoad(go);
        }
        DicConnect();

        IPAddress ip;
        try
        {
            if (!IPAddress.TryParse(ServerAdress, out ip))
            {
                ip = null;
                foreach (IPAddress a in Dns.GetHostAddresses(ServerAdress))
                {
                    if (ip == null || a.AddressFamily == AddressFamily.InterNetwork && ip.AddressFamily != AddressFamily.InterNetwork)
                        ip = a;
                }
            }
        }
        catch (System.Exception e)
        {
            ip = null;
            ErrorRecord.Record(e, "201409011201 " + ServerAdress);
        }
        if (ip == null)
        {
            Debug.Log("无法解析服务器地址: " + ServerAdress);
            return;
        }

        Client<UserToken> client = new Client<UserToken>(ip.ToString(), Port, 接收缓冲区字节数, EncoderandDecoder.MaxPacketLength);
        // Initi 等连接有了结果（CompletedAction）才返回，最多 3 秒：紧接着的请求不会被 UserToken.Send 以未连接拒掉
        System.Threading.ManualResetEventSlim completed = new System.Threading.ManualResetEventSlim();
        client.CompletedAction = ut => { if (ut == null) Debug.Log("网络连接失败: " + ServerAdress + ":" + Port); completed.Set(); };
        client.ReceivedDataAction = ut =>
        {
            short code;
            string json;
            // Client may call this from two receive threads at once; the lock keeps the replies in order.
            lock (_回复)
            {
                while (ut.ed.获取(out code, out json))
                {
                    // 旧连接（已 DicConnect）的回复丢弃
                    if (_myClient == client) _回复.Enqueue(new KeyValuePair<short, string>(code, json));
                }
            }
        };
        _myClient = client;
        client.Connect();
        completed.Wait(3000);
    }

    // 断开连接（发完再断）
    public static void DicConnect()
    {
        if (_myClient != null)
        {
            _myClient.Disconnect();
            _myClient = null;
        }
        lock (_回复)
        {
            _回复.Clear();
        }
    }

    void Update()
    {
        while (true)
        {
            KeyValuePair<short, string> 回复;
            lock (_回复)
            {
                if (_回复.Count == 0) return;
                回复 = _回复.Dequeue();
            }
            SocketReceive.DealMSG(回复.Key, 回复.Value);
        }
    }
}
