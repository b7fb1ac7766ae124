// The game server's plain stand-in: its answers for mail, friends, events, gift codes, achievements (jobs J18–J21, J23).
using System.Text.Json.Nodes;

public partial class GameServer
{
    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Social(short code, Body r)
    {
        switch (code)
        {
        }
        return null;
    }
}
