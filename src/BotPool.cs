/*
 * Keeps up to four opponent bots in fixed static arrays and turns each added Bot record into a
 * BotInfo with parsed colors. BotAdd copies the id, name and country, rewrites the twelve color
 * strings so commas become dots, parses them with ColorIO.StringToStruct and then advances
 * currentBot, so slots fill in call order. GetBots asks the ApiCall found by the static
 * constructor for each requested id, and testBot fills the Bot array with placeholder entries.
 * UserInfo, BotInfo and RoomItem only hold properties.
 */
using System;
using UnityEngine;

static class BotPool
{
    /// <summary>
    /// Set once by the static constructor and used only by GetBots.
    /// </summary>
    static ApiCall Apicall;
    static int botCount = 4;
    /// <summary>
    /// Index of the next free slot in both bots and botplayers. BotAdd writes there and then
    /// increments it, and nothing in this class resets it.
    /// </summary>
    public static int currentBot = 0;
    /// <summary>
    /// Both arrays are sized by botCount, so the same index pairs a raw Bot with its converted
    /// BotInfo.
    /// </summary>
    static Bot[] bots = new Bot[botCount];
    public static BotInfo[] botplayers = new BotInfo[botCount];
    static string dontdest = "dontdestroy";
    
    /// <summary>
    /// Runs before the first use of BotPool, so at that moment the scene must already hold a
    /// GameObject named by dontdest that carries an ApiCall component.
    /// </summary>
    static BotPool()
    {
        Apicall = GameObject.Find(dontdest).GetComponent<ApiCall>();
    }

    public static void BotAdd(Bot bot)
    {
        bots[currentBot] = bot;

        // A fresh BotInfo replaces whatever the slot held, so Score and Total start at zero here.
        botplayers[currentBot] = new BotInfo();

        botplayers[currentBot].Id = bots[currentBot].BotId;
        botplayers[currentBot].name = bots[currentBot].BotName;
        botplayers[currentBot].Country = bots[currentBot].Country;

        // Commas are swapped for dots first, so a component written as "0,5" reaches
        // ColorIO.StringToStruct as "0.5". The Bot's own fields are overwritten with the rewritten
        // text.
        bots[currentBot].Hair1 = bots[currentBot].Hair1.Replace(',', '.');
        bots[currentBot].Hair2 = bots[currentBot].Hair2.Replace(',', '.');
        bots[currentBot].Eye1 = bots[currentBot].Eye1.Replace(',', '.');
        bots[currentBot].Eye2 = bots[currentBot].Eye2.Replace(',', '.');
        bots[currentBot].Skin1 = bots[currentBot].Skin1.Replace(',', '.');
        bots[currentBot].Skin2 = bots[currentBot].Skin2.Replace(',', '.');
        bots[currentBot].Tshirt1 = bots[currentBot].Tshirt1.Replace(',', '.');
        bots[currentBot].Tshirt2 = bots[currentBot].Tshirt2.Replace(',', '.');
        bots[currentBot].Short1 = bots[currentBot].Short1.Replace(',', '.');
        bots[currentBot].Short2 = bots[currentBot].Short2.Replace(',', '.');
        bots[currentBot].Boot1 = bots[currentBot].Boot1.Replace(',', '.');
        bots[currentBot].Boot2 = bots[currentBot].Boot2.Replace(',', '.');

        // Each Char1 field takes the matching "1" string and each Char2 field the "2" string, one
        // pair per body part.
        botplayers[currentBot].Char1Hair = ColorIO.StringToStruct(bots[currentBot].Hair1);
        botplayers[currentBot].Char2Hair = ColorIO.StringToStruct(bots[currentBot].Hair2);
        botplayers[currentBot].Char1Eye = ColorIO.StringToStruct(bots[currentBot].Eye1);
        botplayers[currentBot].Char2Eye = ColorIO.StringToStruct(bots[currentBot].Eye2);
        botplayers[currentBot].Char1Skin = ColorIO.StringToStruct(bots[currentBot].Skin1);
        botplayers[currentBot].Char2Skin = ColorIO.StringToStruct(bots[currentBot].Skin2);
        botplayers[currentBot].Char1Tsirt = ColorIO.StringToStruct(bots[currentBot].Tshirt1);
        botplayers[currentBot].Char2Tsirt = ColorIO.StringToStruct(bots[currentBot].Tshirt2);
        botplayers[currentBot].Char1Short = ColorIO.StringToStruct(bots[currentBot].Short1);
        botplayers[currentBot].Char2Short = ColorIO.StringToStruct(bots[currentBot].Short2);
        botplayers[currentBot].Char1Boot = ColorIO.StringToStruct(bots[currentBot].Boot1);
        botplayers[currentBot].Char2Boot = ColorIO.StringToStruct(bots[currentBot].Boot2);

        // Advanced only after the slot is fully filled, so currentBot also counts the bots added
        // so far.
        currentBot++;
    }

    /// <summary>
    /// Sends one ApiCall.GetBot request per id, in array order. An empty array sends nothing.
    /// </summary>
    public static void GetBots(int[] ids)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            Apicall.GetBot(ids[i]);
        }
    }

    /// <summary>
    /// Replaces every slot of bots with a new Bot named "0" to "3", whose country is its index
    /// followed by "turkey", for example "2turkey". botplayers and currentBot are left as they
    /// were, and the array returned is the pool's own field.
    /// </summary>
    public static Bot[] testBot()
    {
        for (int i = 0; i < botCount; i++)
        {
            bots[i] = new Bot();
            bots[i].BotName = i.ToString();
            bots[i].Country = i.ToString() + "turkey";
        }
        return bots;
    }
}

public class UserInfo
{

    public int UserId { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public string Mail { get; set; }
    public string Country { get; set; }
    public int Score { get; set; }
    public int Total { get; set; }
    public Color Char1Hair { get; set; }
    public Color Char1Eye { get; set; }
    public Color Char1Skin { get; set; }
    public Color Char1Tsirt { get; set; }
    public Color Char1Short { get; set; }
    public Color Char1Boot { get; set; }
    public Color Char2Hair { get; set; }
    public Color Char2Eye { get; set; }
    public Color Char2Skin { get; set; }
    public Color Char2Tsirt { get; set; }
    public Color Char2Short { get; set; }
    public Color Char2Boot { get; set; }
}

/// <summary>
/// Per-opponent data built by BotAdd. The Char1 and Char2 colors describe the opponent's two
/// characters.
/// </summary>
public class BotInfo
{
    public int Id { get; set; }
    public string name { get; set; }
    public string Country { get; set; }
    public int Score { get; set; }
    public int Total { get; set; }
    public Color Char1Hair { get; set; }
    public Color Char1Eye { get; set; }
    public Color Char1Skin { get; set; }
    public Color Char1Tsirt { get; set; }
    public Color Char1Short { get; set; }
    public Color Char1Boot { get; set; }
    public Color Char2Hair { get; set; }
    public Color Char2Eye { get; set; }
    public Color Char2Skin { get; set; }
    public Color Char2Tsirt { get; set; }
    public Color Char2Short { get; set; }
    public Color Char2Boot { get; set; }
}

class RoomItem
{
    public string Name { get; set; }
    public int BotId { get; set; }
}
