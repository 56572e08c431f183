/*
 * Plain data classes that LitJson fills from the backend's JSON responses and that the rest of the
 * game passes around, so property names must match the JSON field names exactly.
 */
using UnityEngine;

public class Bot
{

    public int BotId { get; set; }
    public string BotName { get; set; }
    public string Country { get; set; }
    public int Score { get; set; }
    public int TotalMatch { get; set; }

    /// <summary>
    /// The two groups of appearance strings, suffixes 1 and 2, are only carried along from the
    /// JSON; no shown code reads them.
    /// </summary>
    public string Hair1 { get; set; }
    public string Eye1 { get; set; }
    public string Skin1 { get; set; }
    public string Tshirt1 { get; set; }
    public string Short1 { get; set; }
    public string Boot1 { get; set; }

    public string Hair2 { get; set; }
    public string Eye2 { get; set; }
    public string Skin2 { get; set; }
    public string Tshirt2 { get; set; }
    public string Short2 { get; set; }
    public string Boot2 { get; set; }
}
public class Date
{
    public int Day { get; set; }
    public int Month { get; set; }
}
class Token
{

    public string access_token { get; set; }
    public string token_type { get; set; }

    /// <summary>
    /// Parsed from the token response, but EToken stores only the type and the access token.
    /// </summary>
    public int expires_in { get; set; }

}
public class UserLeaderBoard
{
    public string UserName { get; set; }
    public string Country { get; set; }
    public int Score { get; set; }
}
public class User
{
    public int UserId { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public string Mail { get; set; }
    public string Country { get; set; }
    public int Score { get; set; }
    public int TotalMatch { get; set; }
    /// <summary>
    /// Holds the inventory string that UserIO saves under the Inventory key, in InventoryIO's
    /// format where each code is followed by a dash.
    /// </summary>
    public string Items { get; set; }
}
