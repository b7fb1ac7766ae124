// The game server's plain stand-in: its answers for shop, loadout, gun level-up, forge, parts, crafting (jobs J12–J17).
using System.Text.Json.Nodes;

public partial class GameServer
{
    // One case per message: the request body as its SendMSG builds it → the reply JSON (null: not this area's).
    private string Weapons(short code, Body r)
    {
        switch (code)
        {
        }
        return null;
    }
}
