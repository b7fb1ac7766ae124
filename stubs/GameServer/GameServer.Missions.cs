// The game server's plain stand-in: its answers for story stages, sweep, arena, team challenge and territory (jobs J5–J10).
using System.Text.Json.Nodes;

public partial class GameServer
{
    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Missions(short code, Body r)
    {
        switch (code)
        {
        }
        return null;
    }
}
