// The game server's plain stand-in: its answers for the base: buildings and the base tutorial (job J11).
using System.Text.Json.Nodes;

public partial class GameServer
{
    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Base(short code, Body r)
    {
        switch (code)
        {
        }
        return null;
    }
}
