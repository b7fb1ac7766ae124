// The game server's plain stand-in: its answers for sweep, arena, team challenge and territory (jobs J7–J10).
using System.Text.Json.Nodes;

public partial class GameServer
{
    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Modes(short code, Body r)
    {
        switch (code)
        {
        }
        return null;
    }
}
