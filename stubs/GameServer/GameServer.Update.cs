// The game server's plain stand-in: the update server that UpDate asks over HTTP (appVersion, and the data file it names), on 127.0.0.1.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

public partial class GameServer
{
    /// <summary>The update server's address (http://127.0.0.1:port/), for UpDate.url; set by Start.</summary>
    public string UpdateUrl;

    private TcpListener _http;

    private void StartHttp()
    {
        _http = new TcpListener(IPAddress.Loopback, 0);
        _http.Start();
        UpdateUrl = "http://127.0.0.1:" + ((IPEndPoint)_http.LocalEndpoint).Port + "/";
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient c = _http.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(c));
                }
            }
            catch (Exception) { } // Stop closed the listener
        }) { IsBackground = true, Name = "GameServer HTTP" }.Start();
    }

    // One GET a connection: "GET /page?query HTTP/1.1" and its headers, then the answer.
    private void Serve(TcpClient c)
    {
        using (c)
        {
            try
            {
                NetworkStream s = c.GetStream();
                StreamReader reader = new StreamReader(s, Encoding.ASCII);
                Uri uri = new Uri(new Uri(UpdateUrl), reader.ReadLine().Split(' ')[1]);
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string body;
                lock (_sync)
                {
                    body = Http(uri.AbsolutePath.TrimStart('/'), HttpUtility.ParseQueryString(uri.Query));
                }
                byte[] b = Encoding.UTF8.GetBytes(body ?? string.Empty);
                byte[] head = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n");
                s.Write(head, 0, head.Length);
                s.Write(b, 0, b.Length);
            }
            catch (Exception ex)
            {
                ErrorRecord.Record(ex, "GameServer.Serve");
            }
        }
    }

    // appVersion?app_version=&app_system=&app_id=&app_data_version=: what the data ("update", the
    // versions) holds for an app of these versions, as UpDate.GetUpdate reads it; the data file it
    // names is msg 5's reply (UpDate.setup). null: no such page.
    private string Http(string page, NameValueCollection q)
    {
        JsonNode update = _state["update"];
        if (page == (string)update["data"]) return Version(2);
        if (page != "appVersion") return null;
        return Json(new JsonObject
        {
            ["msg"] = update["msg"].DeepClone(),
            ["data"] = new JsonObject
            {
                ["appVersion"] = _state["gameVersion"].DeepClone(),
                ["updateType"] = UpdateType(int.Parse(q["app_version"]), int.Parse(q["app_data_version"])),
                ["url"] = UpdateUrl + update["package"],
                ["dataURL"] = UpdateUrl + update["data"]
            }
        });
    }

    // As the older HTTP check (UpDate.cs) reads it: 0 a newer game package, 1 newer data, 2 up to date.
    private int UpdateType(int gameVersion, int dataVersion)
    {
        return gameVersion < (int)_state["gameVersion"] ? 0 : dataVersion < (int)_state["dataVersion"] ? 1 : 2;
    }

    // msg 5's reply: the versions the data holds, and what the asking app needs.
    private string Version(int updateType)
    {
        return Json(new JsonObject { ["version"] = new JsonObject { ["appVersion"] = _state["gameVersion"].DeepClone(), ["appDataVersion"] = _state["dataVersion"].DeepClone(), ["updateType"] = updateType } });
    }
}
