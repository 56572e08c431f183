/*
 * These tests check what the screen can't show, all in one scene that SceneFixture starts once in
 * this process. The fixture registers an account on a Session's server, points GAME_PREFS at that
 * session's prefs file and starts Program against the server URL. The "scene" collection gives
 * every test class below that same fixture. Tests step the scene with Program.Execute commands and
 * Scene.Run time steps, then read components, PlayerPrefs or the server directly. Since
 * PlayerPrefs and the inventory are shared, tests that overwrite stored values put them back
 * before returning.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// One scene in this test process, as example/ builds and starts it, on a device that signed in
/// before (its account owns items 101 and 102): for what the screen can't show.
/// </summary>
public sealed class SceneFixture : IDisposable
{
    public readonly Session Device = new Session();

    public SceneFixture()
    {
        // Items is set on the account after Registered returns; the prefs file Registered writes
        // holds no inventory entry.
        Device.Registered("dana", "pw1").Items = "101-102-";
        // Program runs in this process, so the variable is set here rather than in a child's
        // environment as Session.Launch does, and before Program.Start is called.
        Environment.SetEnvironmentVariable("GAME_PREFS", Device.Prefs);
        Program.Start(Device.Url);
        // This is the same wait that Session.MainAsGuest sends after launching.
        Program.Execute("wait 11");
    }

    /// <summary>
    /// Quits any process the session launched, stops the server and deletes the prefs file.
    /// </summary>
    public void Dispose() => Device.Dispose();
}

/// <summary>
/// xUnit builds one SceneFixture for every class in this collection and does not run those classes
/// in parallel.
/// </summary>
[CollectionDefinition("scene")]
public class SceneCollection : ICollectionFixture<SceneFixture> { }

[Collection("scene")]
public class CustomizeTests
{
    [Fact]
    public void APickedColourGoesOnThePreviewIsStoredAndIsWornInTheNextMatch()
    {
        CharsInfo chars = GameObject.Find("Chars").GetComponent<CharsInfo>();
        // Reads the colour currently on a part's SpriteRenderer.
        Color Worn(GameObject part) => part.GetComponent<SpriteRenderer>().color;
        var green = new Color(0.2f, 0.8f, 0.4f);
        Program.Execute("tap UI Root MenuBar_Customize");
        Assert.Equal(1, GameScene.UI.Customize.alpha);
        Program.Execute("tap UI Root Customize_Char1");
        Program.Execute("toggle Tshirt");
        Program.Execute("pick 0.2 0.8 0.4");
        // The scene steps 0.1 s so the pick reaches the renderers before the asserts.
        Scene.Run(0.1f);
        Assert.Equal(green, Worn(chars.TsirtSablon1[0]));
        // The pick was made for Char1, so the matching Char2 part must not take it.
        Assert.NotEqual(green, Worn(chars.TsirtSablon2[0]));
        // The stored string puts alpha first: pick 0.2 0.8 0.4 with alpha 1 gives
        // "1-0.2-0.8-0.4-".
        Assert.Equal("1-0.2-0.8-0.4-", ColorIO.DiscToString(1, typePlayer.TShirt));
        Program.Execute("tap UI Root Customize_Char2");
        Program.Execute("toggle Boot");
        Program.Execute("pick 1 1 0");
        Scene.Run(0.1f);
        Assert.Equal(new Color(1, 1, 0), Worn(chars.BootSablon2[1]));
        // Editing Char2 must leave Char1's shirt green.
        Assert.Equal(green, Worn(chars.TsirtSablon1[0]));
        Program.Execute("toggle Eye");
        Program.Execute("pick 0 1 1");
        Scene.Run(0.1f);

        Program.Execute("tap UI Root MenuBar_Main");
        Program.Execute("tap UI Root Main_Training");
        // In the match the player parts must wear the colours picked above, including the Eye pick
        // from the lines before.
        Assert.Equal(green, Worn(chars.TsirtPlayer1[0]));
        Assert.Equal(new Color(1, 1, 0), Worn(chars.BootPlayer2[0]));
        Assert.Equal(new Color(0, 1, 1), Worn(chars.EyePlayer2));
        Program.Execute("tap UI Root GamePlay_Pause");
        // The pause dialog answered YES ends the test, as MatchControlTests does after its match.
        Program.Execute("answer YES");
    }
}

[Collection("scene")]
public class MatchControlTests
{
    static HingeJoint2D Leg(string name) => GameObject.Find(name).GetComponent<HingeJoint2D>();

    [Fact]
    public void ButtonsAndKeysDriveTheLegsJumpOnceAndTheBodyIsRighted()
    {
        Program.Execute("tap UI Root Main_Training");
        Scene.Run(4.5f);
        // the bot works its players' legs
        float bot = 0;
        // Samples 60 steps of 0.05 s (3 s) and keeps the largest sum of both bot legs' absolute
        // joint angles. The sum must exceed 10.
        for (int i = 0; i < 60; i++, Scene.Run(0.05f)) bot = Math.Max(bot, Math.Abs(Leg("Bot1SolBacak").jointAngle) + Math.Abs(Leg("Bot1SagBacak").jointAngle));
        Assert.True(bot > 10);

        // one-button mode drives both players
        Rigidbody2D body = GameObject.Find("SagPlayer1").GetComponent<Rigidbody2D>();
        // Velocity is zeroed so any upward speed read below comes from the press.
        body.velocity = Vector2.zero;
        Program.Execute("tap UI Root GamePlay_PressButton1Right");
        Scene.Run(0.3f);
        Assert.True(Leg("SagPlayer1SagBacak").jointAngle < -60);
        Assert.True(Leg("SagPlayer2SagBacak").jointAngle < -60);
        float jump = body.velocity.y;
        Assert.True(jump > 0);
        Scene.Run(0.2f);
        // After 0.2 s more of holding, vertical velocity must equal the value read just after the
        // press: holding gives no second jump.
        Assert.Equal(jump, body.velocity.y);
        Program.Execute("tap UI Root GamePlay_ReleaseButton1Right");
        Scene.Run(0.4f);
        // After release the leg returns to within 5 of zero.
        Assert.True(Leg("SagPlayer1SagBacak").jointAngle > -5);

        // two-button mode: one pair a player
        Program.Execute("tap UICheck Check Two Button");
        Program.Execute("tap UI Root GamePlay_PressButton1Left");
        Scene.Run(0.3f);
        Assert.True(Leg("SagPlayer1SolBacak").jointAngle > 60);
        // In two-button mode, button 1 must leave SagPlayer2's leg near zero.
        Assert.True(Math.Abs(Leg("SagPlayer2SolBacak").jointAngle) < 5);
        Program.Execute("tap UI Root GamePlay_ReleaseButton1Left");
        Program.Execute("tap UI Root GamePlay_PressButton2Left");
        Scene.Run(0.3f);
        Assert.True(Leg("SagPlayer2SolBacak").jointAngle > 60);
        Program.Execute("tap UI Root GamePlay_ReleaseButton2Left");
        Program.Execute("tap UICheck Check Two Button");

        // keys, with the bot held by the pause dialog
        Program.Execute("tap UI Root GamePlay_Pause");
        Scene.Run(1);
        // Each key's effect is checked right after the command, with no Scene.Run in between.
        Program.Execute("key I");
        Assert.True(Leg("SagPlayer1SagBacak").jointAngle < -60);
        Program.Execute("key T");
        Assert.True(Leg("Bot2SagBacak").jointAngle > 60);
        Program.Execute("key Y");
        Assert.True(Leg("Bot1SolBacak").jointAngle < -60);
        Program.Execute("answer NO");

        // a tipped body on the ground is turned back, its spin held within 7
        body.transform.rotation = Quaternion.Euler(0, 0, 30);
        // Spin is cleared so the value read after 0.2 s comes only from the righting.
        body.angularVelocity = 0;
        Scene.Run(0.2f);
        // A 30 tilt gives exactly -7 and a 330 tilt gives +7: the spin opposes the tilt with
        // magnitude 7.
        Assert.Equal(-7, body.angularVelocity);
        body.transform.rotation = Quaternion.Euler(0, 0, 330);
        Scene.Run(0.3f);
        Assert.Equal(7, body.angularVelocity);
        Program.Execute("tap UI Root GamePlay_Pause");
        Program.Execute("answer YES");
    }
}

[Collection("scene")]
public class CallsNoScreenMakesTests
{
    /// <summary>
    /// xUnit passes in the collection's shared fixture, which gives access to the session's server.
    /// </summary>
    public CallsNoScreenMakesTests(SceneFixture scene) { Scene_ = scene; }
    readonly SceneFixture Scene_;

    [Fact]
    public void BotResultsAreStoredOnTheServerAndTheInventoryIsAddedReadAndRemoved()
    {
        ApiCall api = GameObject.Find("dontdestroy").GetComponent<ApiCall>();
        api.BotScore(new Bot { BotId = 7, Score = 33 });
        api.BotMatch(new Bot { BotId = 7, TotalMatch = 4 });
        Scene.Run(1);
        // After 1 s of scene time, the server's entry for bot 7 holds the score then the match
        // count: 33, 4.
        Assert.Equal(new[] { 33, 4 }, Scene_.Device.Server.BotStats[7]);

        // the account's items 101 and 102, applied at sign-in
        Assert.True(GameScene.UI.NoBuyNoAds.activeSelf);
        Assert.Equal("X4", GameScene.UI.DoubleX.text);
        // These are the items the fixture gave the account.
        Assert.Equal(new[] { 101, 102 }, InventoryIO.ReadItem());
        InventoryIO.DelItem(101);
        InventoryIO.AddItem(103);
        Assert.Equal(new[] { 102, 103 }, InventoryIO.ReadItem());
        // Each id is stored followed by "-", in the order kept after the delete and add.
        Assert.Equal("102-103-", PlayerPrefs.GetString("Inventory"));
    }
}

[Collection("scene")]
public class RuleTests
{
    [Fact]
    public void ColoursAreStoredAsArgbStringsAndReadWithAlphaForcedToOne()
    {
        ColorIO.StructToDisc(new Color(0.5f, 0.25f, 1, 0.3f), 2, typeBot.Eye);
        // Stored alpha first: (r 0.5, g 0.25, b 1, a 0.3) becomes "0.3-0.5-0.25-1-".
        Assert.Equal("0.3-0.5-0.25-1-", ColorIO.DiscToString(2, typeBot.Eye));
        Assert.Equal(new Color(0.5f, 0.25f, 1, 1), ColorIO.StringToStruct("0.3-0.5-0.25-1-"));
        // A slot never written reads as four zeros.
        Assert.Equal("0-0-0-0-", ColorIO.DiscToString(9, typeBot.Eye));
        Assert.Equal(Color.red, ColorIO.StringToStruct(""));
        // The first field is alpha and is ignored. Red is 0.5 and the missing green and blue read
        // as 0.
        Assert.Equal(new Color(0.5f, 0, 0, 1), ColorIO.StringToStruct("1-0.5"));
        // An empty field reads as 0.
        Assert.Equal(new Color(0, 0.5f, 0, 1), ColorIO.StringToStruct("1--0.5-"));
    }

    [Fact]
    public void ABotsCommaDecimalsAreReadAsPoints()
    {
        // The bot added below is read back at index 0.
        BotPool.currentBot = 0;
        BotPool.BotAdd(new Bot
        {
            BotId = 5, BotName = "Cem5", Country = "Spain", Hair1 = "1-0,5-0-0-", Hair2 = "1-0-0,25-0-", Eye1 = "", Eye2 = "",
            Skin1 = "", Skin2 = "", Tshirt1 = "1-0-0-0,75-", Tshirt2 = "", Short1 = "", Short2 = "", Boot1 = "", Boot2 = "",
        });
        BotInfo bot = BotPool.botplayers[0];
        BotPool.currentBot = 0;
        Assert.Equal(("Cem5", "Spain", 5), (bot.name, bot.Country, bot.Id));
        // "1-0,5-0-0-" gives red 0.5: the comma is read as a decimal point.
        Assert.Equal(new Color(0.5f, 0, 0), bot.Char1Hair);
        Assert.Equal(new Color(0, 0.25f, 0), bot.Char2Hair);
        Assert.Equal(new Color(0, 0, 0.75f), bot.Char1Tsirt);
        // An empty colour string reads as red, as StringToStruct("") does.
        Assert.Equal(Color.red, bot.Char1Eye);
    }

    [Fact]
    public void DataIOKeepsValuesUntilSavedAndReadsFromTheStore()
    {
        DataIO.AddStr("note", "a");
        DataIO.AddStr("note", "b");
        DataIO.AddStr("note", null);
        DataIO.AddInt("", 4);
        // Added values stay pending until DataSave, so the store still reads empty.
        Assert.Equal("", DataIO.ReadDataStr("note"));
        DataIO.DataSave();
        // After saving, "b" is read: the later null add did not replace it.
        Assert.Equal("b", DataIO.ReadDataStr("note"));
        Assert.Equal(0, DataIO.ReadDataInt(""));
        DataIO.DataDel("note", DataType.Str);
        PlayerPrefs.SetString("note", "c");
        // The deleted pending entry is not written, so the value set directly in PlayerPrefs
        // survives the save.
        DataIO.DataSave();
        Assert.Equal("c", DataIO.ReadDataStr("note"));
    }

    [Fact]
    public void TheInventoryReadsPastTheZeroThatSetUpLeaves()
    {
        // The stored inventory is kept and written back at the end, since CallsNoScreenMakesTests
        // also uses it.
        string kept = PlayerPrefs.GetString("Inventory");
        DataIO.AddStr(UserKeys.Inventory, "");
        DataIO.DataSave();
        // An empty inventory string reads as a single 0.
        Assert.Equal(new[] { 0 }, InventoryIO.ReadItem());
        DataIO.AddStr(UserKeys.Inventory, "0");
        DataIO.DataSave();
        // A "0" inventory reads as no items.
        Assert.Empty(InventoryIO.ReadItem());
        InventoryIO.AddItem(101);
        InventoryIO.AddItem(102);
        Assert.Equal(new[] { 101, 102 }, InventoryIO.ReadItem());
        InventoryIO.DelItem(999);
        // After adding to "0", the string is "101-102-" and deleting an absent id leaves it
        // unchanged.
        Assert.Equal("101-102-", PlayerPrefs.GetString("Inventory"));
        DataIO.AddStr(UserKeys.Inventory, kept);
        DataIO.DataSave();
    }

    [Fact]
    public void AUserRoundTripsThroughTheDeviceAndFillsTheForms()
    {
        // The stored user is kept and written back at the end for later tests.
        User before = UserIO.DiscToUserClass();
        var user = new User { UserId = 8, UserName = "eve", Password = "p w", Mail = "eve@mail.com", Country = "Egypt", Score = 12, TotalMatch = 3, Items = "101-" };
        UserIO.UserClassToDisc(user);
        User back = UserIO.DiscToUserClass();
        Assert.Equal((8, "eve", "p w", "eve@mail.com", "Egypt", 12, 3, "101-"),
            (back.UserId, back.UserName, back.Password, back.Mail, back.Country, back.Score, back.TotalMatch, back.Items));
        // The forms are built from the user just stored. Values are URL-encoded: the space becomes
        // %20 and @ becomes %40.
        Assert.Equal("UserName=eve&Password=p%20w&Mail=eve%40mail.com&Country=Egypt", Encoding.UTF8.GetString(ApiForms.Register().data));
        Assert.Equal("grant_type=password&username=eve&password=p%20w", Encoding.UTF8.GetString(ApiForms.Token().data));
        Assert.Equal("Id=8&Items=101-", Encoding.UTF8.GetString(ApiForms.Shopping().data));
        Assert.Equal("Score=12", Encoding.UTF8.GetString(ApiForms.Score().data));
        Assert.Equal("TotalMatch=3", Encoding.UTF8.GetString(ApiForms.Match().data));
        UserIO.UserClassToDisc(before);
    }
}
