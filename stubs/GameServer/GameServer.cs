// The game server's plain stand-in: a local TCP server (127.0.0.1) that answers the start/login messages over the project's own socket classes.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

/// <summary>
/// Tokens come from UserTokenManager; each request is reassembled by the token's Decoder, answered
/// with a reply frame [short code][short 0][int len][UTF-8 JSON] through EncoderandDecoder.Encode_new
/// and the token's Encoder, and sent by one loop that calls Encoder.Padding as Client.cs does.
/// State (players.json) lives in memory only; configuration (config.json) is the msg 6 reply as is.
/// </summary>
public partial class GameServer
{
    public int Port;
    public readonly string DataFolder;

    private const int MaxConnections = 16;
    private static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    private readonly object _sync = new object();
    private JsonObject _state;
    private string _config;
    private UserTokenManager<UserToken> _tokens;
    private Socket _listener;
    private Thread _loop;
    private volatile bool _running;

    // port 0: a free port is picked on Start and put in Port.
    public GameServer(int port, string dataFolder = null)
    {
        Port = port;
        DataFolder = dataFolder ?? Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
    }

    public void Start()
    {
        string configFile = Path.Combine(DataFolder, "config.json");
        _config = File.Exists(configFile) ? File.ReadAllText(configFile) : "{}";
        JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
        _state = JsonNode.Parse(File.ReadAllText(Path.Combine(DataFolder, "players.json")), null, options).AsObject();

        // One channel, 16 KB per 10 ms, so the configuration reply is not held back by the rate limit.
        _tokens = new UserTokenManager<UserToken>(Received, Sent, 8192, MaxConnections, EncoderandDecoder.MaxPacketLength, new ChannelConfig(10, 16384));
        _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        _listener.Bind(new IPEndPoint(IPAddress.Loopback, Port));
        _listener.Listen(MaxConnections);
        Port = ((IPEndPoint)_listener.LocalEndPoint).Port;
        _running = true;
        _loop = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
        _loop.Start();
        StartHttp();
    }

    public void Stop()
    {
        if (!_running) return;
        _running = false;
        _loop.Join();
        _listener.Close();
        _http.Stop();
        foreach (UserToken ut in _tokens.用户令牌容器)
        {
            if (!ut.un_alloc) _tokens.回收(ut);
        }
    }

    // Accepts connections and runs every token's send / recycle step, every millisecond.
    private void Loop()
    {
        while (_running)
        {
            try
            {
                while (_listener.Poll(0, SelectMode.SelectRead))
                {
                    Accept(_listener.Accept());
                }
                foreach (UserToken ut in _tokens.用户令牌容器)
                {
                    Pump(ut);
                }
            }
            catch (Exception e)
            {
                ErrorRecord.Record(e, "GameServer.Loop");
            }
            Thread.Sleep(1);
        }
    }

    private void Accept(Socket s)
    {
        UserToken ut;
        if (!_tokens.请求(out ut, s))
        {
            s.Close();
            return;
        }
        s.NoDelay = true;
        IPEndPoint ep = (IPEndPoint)s.RemoteEndPoint;
        ut.address = ep.Address;
        ut.port = ep.Port;
        if (!s.ReceiveAsync(ut.receive_EventArgs))
        {
            Received(s, ut.receive_EventArgs);
        }
    }

    private void Pump(UserToken ut)
    {
        if (ut.un_alloc) return;
        if (ut.正在回收)
        {
            if (ut.回收时间点 - Environment.TickCount <= 0 && ut.行为计数 <= 0)
            {
                _tokens.回收(ut);
            }
            return;
        }
        if (ut.is_sending) return;
        int count = ut.myEncoder.Padding(ut.send_buffer);
        if (count == 0) return;
        ut.is_sending = true;
        ut.send_EventArgs.SetBuffer(0, count);
        if (!ut.mySocket.SendAsync(ut.send_EventArgs))
        {
            Sent(ut.mySocket, ut.send_EventArgs);
        }
    }

    private void Sent(object sender, SocketAsyncEventArgs e)
    {
        UserToken ut = (UserToken)e.UserToken;
        if (e.SocketError == SocketError.Success) ut.is_sending = false;
        else ut.recovery();
    }

    private void Received(object sender, SocketAsyncEventArgs e)
    {
        UserToken ut = (UserToken)e.UserToken;
        try
        {
            do
            {
                // A late completion of a socket already closed and recycled is ignored.
                if (ut.un_alloc || sender != ut.mySocket) return;
                if (e.BytesTransferred <= 0 || e.SocketError != SocketError.Success)
                {
                    ut.recovery();
                    return;
                }
                lock (ut.SyncObject)
                {
                    // Decoder.压入's third argument is an end index.
                    ut.myDecoder.压入(e.Buffer, e.Offset, e.Offset + e.BytesTransferred);
                    byte[] frame;
                    while (ut.Receive(out frame))
                    {
                        Answer(ut, frame);
                    }
                }
            } while (!ut.mySocket.ReceiveAsync(e));
        }
        catch (ObjectDisposedException) { }
        catch (Exception ex)
        {
            ErrorRecord.Record(ex, "GameServer.Received");
        }
    }

    private void Answer(UserToken ut, byte[] frame)
    {
        string json;
        short code;
        try
        {
            code = BitConverter.ToInt16(frame, 0);
            // The body ends at the frame's own length, or at the frame's end when that length is
            // wrong.
            int end = Math.Min(frame.Length, 8 + Math.Max(0, BitConverter.ToInt32(frame, 4)));
            lock (_sync)
            {
                json = Reply(code, new Body(frame, end));
            }
        }
        catch (Exception ex)
        {
            ErrorRecord.Record(ex, "GameServer.Answer");
            return;
        }
        if (json == null) return;

        byte[] body = Encoding.UTF8.GetBytes(json);
        byte[] reply = new byte[8 + body.Length];
        BitConverter.GetBytes(code).CopyTo(reply, 0);
        BitConverter.GetBytes(body.Length).CopyTo(reply, 4);
        body.CopyTo(reply, 8);
        ut.Send(EncoderandDecoder.Encode_new(reply, body.Length));
    }

    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: no reply).
    private string Reply(short code, Body r)
    {
        JsonObject players = _state["players"].AsObject();
        JsonArray accounts = _state["accounts"].AsArray();
        switch (code)
        {
            case 5: // dataVersion, system, gameVersion, modeVersion
            {
                int dataVersion = r.Int();
                r.Int();
                return Version(UpdateType(r.Int(), dataVersion));
            }
            case 6: // short usedRMB
                return _config;
            case 7: // short-prefixed name and password
            {
                string name = r.ShortStr(), password = r.ShortStr();
                JsonObject account = Account(name);
                if (account == null || (string)account["password"] != password)
                    return Json(new JsonObject { ["result"] = 1001 });
                JsonArray servers = new JsonArray();
                foreach (JsonNode zone in _state["zones"].AsArray())
                {
                    servers.Add(new JsonObject { ["serverId"] = zone["serverId"].DeepClone(), ["serverName"] = zone["serverName"].DeepClone(), ["ip"] = "127.0.0.1", ["port"] = Port });
                }
                return Json(new JsonObject { ["result"] = 1, ["accountId"] = account["accountId"].DeepClone(), ["code"] = 0, ["authorize"] = Guid.NewGuid().ToString("N"), ["serverList"] = servers });
            }
            case 46: // Weibo account name: its password; the account is made on first sign-in
            {
                string uid = r.Rest();
                JsonObject account = Account(uid);
                if (account == null)
                {
                    account = new JsonObject { ["accountId"] = NextId(accounts, null, "accountId"), ["name"] = uid, ["password"] = Guid.NewGuid().ToString("N").Substring(0, 8) };
                    accounts.Add(account);
                }
                return Json(new JsonObject { ["pwd"] = account["password"].DeepClone() });
            }
            case 100: // device id
                return Json(new JsonObject { ["userIsExist"] = players.ContainsKey(r.Rest()) ? 1 : 0 });
            case 101: // device id, role name, system name, system version
            {
                string device = r.IntStr(), name = r.IntStr();
                bool taken = name.Length == 0 || players.ContainsKey(device);
                foreach (var p in players)
                {
                    taken |= (string)p.Value["userBo"]["userName"] == name;
                }
                if (taken) return Json(new JsonObject { ["result"] = 0 });
                JsonObject player = _state["newPlayer"].DeepClone().AsObject();
                player["userBo"]["userName"] = name;
                player["userBo"]["userId"] = NextId(null, players, "userId");
                players[device] = player;
                return Json(new JsonObject { ["result"] = 1 });
            }
            case 102: // device id: the player's whole data, stamina as of now; an unknown device gets an empty body
            {
                JsonNode player;
                if (!players.TryGetPropertyValue(r.Rest(), out player)) return string.Empty;
                PayPower(player.AsObject());
                return Json(player);
            }
        }
        // The other jobs' messages, one file an area.
        return Missions(code, r) ?? Base(code, r) ?? Weapons(code, r) ?? Social(code, r) ?? Pay(code, r) ?? Modes(code, r);
    }

    // The player whose userBo has this userId, or null.
    private JsonObject Player(int userId)
    {
        foreach (var p in _state["players"].AsObject())
        {
            if ((int)p.Value["userBo"]["userId"] == userId) return p.Value.AsObject();
        }
        return null;
    }

    private JsonObject Account(string name)
    {
        foreach (JsonNode a in _state["accounts"].AsArray())
        {
            if ((string)a["name"] == name) return a.AsObject();
        }
        return null;
    }

    // Largest id so far + 1, over the accounts or over the players' userBo.
    private static int NextId(JsonArray accounts, JsonObject players, string key)
    {
        int max = 0;
        if (accounts != null) foreach (JsonNode a in accounts) max = Math.Max(max, (int)a[key]);
        if (players != null) foreach (var p in players) max = Math.Max(max, (int)p.Value["userBo"][key]);
        return max + 1;
    }

    private static string Json(JsonNode node)
    {
        return node.ToJsonString(JsonOut);
    }

    // Reads a request body in the order its SendMSG wrote it (BitConverter, little-endian).
    private class Body
    {
        private readonly byte[] _b;
        private readonly int _end;
        private int _p = 8;

        public Body(byte[] frame, int end)
        {
            _b = frame;
            _end = end;
        }

        public int Int() { int v = BitConverter.ToInt32(_b, _p); _p += 4; return v; }
        public short Short() { short v = BitConverter.ToInt16(_b, _p); _p += 2; return v; }
        public string Str(int n) { n = Math.Max(0, Math.Min(n, _end - _p)); string s = Encoding.UTF8.GetString(_b, _p, n); _p += n; return s; }
        public string IntStr() { return Str(Int()); }
        public string ShortStr() { return Str(Short()); }
        // An int prefix, then a string to the body's end: SendMSG46/SendMSG_100 put the character
        // count in the prefix, not the byte count.
        public string Rest() { Int(); return Str(_end - _p); }
    }
}
