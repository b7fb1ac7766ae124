// The game server's plain stand-in: its answers for recharge, exchange, stamina, player info (jobs J22, J24–J26).
using System.Text.Json.Nodes;

public partial class GameServer
{
    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Pay(short code, Body r)
    {
        switch (code)
        {
        }
        return null;
    }
}
