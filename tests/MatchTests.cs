/*
 * Plays matches through a Session by firing trigger commands for goals and outs with the tag ball,
 * and waiting out the pauses between restarts. A BotGol trigger raises the right-hand number of
 * the score line and a PlayerGol the left. Training is checked against a fixed bot and does not
 * end at five goals. Joined and created rooms play opponents that come from the test server, and
 * the last test covers the rewarded case after an early exit.
 */
using System.Linq;
using Xunit;

public class TrainingTests
{
    [Fact]
    public void TrainingCountsGoalsIgnoresOutsGoesPastFiveAndPausesToMain()
    {
        using var game = new Session();
        game.MainAsGuest();
        string ready = game.Do("tap UI Root Main_Training");
        Assert.Equal(new[] { "GamePlay" }, Session.Panels(ready));
        Assert.Contains("BotName: BOT", ready);
        Assert.Contains("BotCountry: World", ready);
        Assert.Contains("ReadyLogo shown", ready);
        Assert.Contains("PlayButton1Right off", ready);
        // The ready phase lasts about 5 seconds, after which the play button turns on with no
        // start logo.
        string live = game.Do("wait 5");
        Assert.Contains("PlayButton1Right on", live);
        Assert.DoesNotContain("StartLogo shown", live);
        Assert.Contains("Score: 0 - 1", game.Do("trigger BotGol ball"));
        // a ball that runs out in the goal's pause starts no second restart
        Assert.DoesNotContain("OutLogo shown", game.Do("trigger Out ball"));
        game.Do("wait 5");
        Assert.Contains("Score: 1 - 1", game.Do("trigger PlayerGol ball"));
        game.Do("wait 5");
        // During live play an Out shows its logo and leaves the score as it was.
        string outScreen = game.Do("trigger Out ball");
        Assert.Contains("OutLogo shown", outScreen);
        Assert.Contains("Score: 1 - 1", outScreen);
        // Four more BotGol goals make 1 - 5, and GamePlay is still the only panel.
        for (int goal = 2; goal <= 5; goal++)
        {
            game.Do("wait 5");
            game.Do("trigger BotGol ball");
        }
        string fifth = game.Do("wait 5");
        Assert.Equal(new[] { "GamePlay" }, Session.Panels(fifth));
        Assert.Contains("Score: 1 - 5", fifth);
        // NO on the pause dialog keeps playing, and YES leaves to Main.
        Assert.Contains("dialog: PAUSE", game.Do("tap UI Root GamePlay_Pause"));
        Assert.Equal(new[] { "GamePlay" }, Session.Panels(game.Do("answer NO")));
        game.Do("tap UI Root GamePlay_Pause");
        Assert.Contains("Main", Session.Panels(game.Do("answer YES")));
    }
}

public class OnlineMatchTests
{
    [Fact]
    public void AnOnlineMatchEndsAtFiveGoalsAndSavesTheDoubledWinThenRematchBringsRooms()
    {
        using var game = new Session();
        Account bob = game.Registered("bob", "pw1");
        bob.Items = "102-";
        game.Launch();
        game.Do("wait 11");
        // Joining goes through Wait. Two seconds later the room list shows four names of a
        // capital, lower-case letters and digits, and these change after 10 more seconds.
        Assert.Contains("Wait", Session.Panels(game.Do("tap UI Root Main_JoinRoom")));
        string rooms = game.Do("wait 2");
        Assert.Contains("JoinRoom", Session.Panels(rooms));
        string[] names = Enumerable.Range(1, 4).Select(i => Line(rooms, "RoomPlayer" + i + "NameLabel")).ToArray();
        Assert.All(names, n => Assert.Matches("^[A-Z][a-z]+\\d+$", n));
        Assert.NotEqual(names, Enumerable.Range(1, 4).Select(i => Line(game.Do("wait 10"), "RoomPlayer" + i + "NameLabel")).ToArray());
        // wait 0 returns the current screen, so the name noted is the one on the row tapped next.
        string chosen = Line(game.Do("wait 0"), "RoomPlayer2NameLabel");
        Assert.Contains("Wait", Session.Panels(game.Do("tap RoomPlayerItem2 RoomsItemSelect")));
        string play = game.Do("wait 11");
        Assert.Contains("BotName: " + chosen, play);
        Assert.Contains("PlayButton1Right on", play);
        // Each Out comes right after a goal, inside that goal's pause, which the training test
        // shows starts no second restart, so only the five goals count.
        for (int goal = 1; goal <= 5; goal++)
        {
            game.Do("trigger BotGol ball");
            game.Do("trigger Out ball");
            game.Do("wait 5");
        }
        // After the fifth goal no ball is left to trigger. GameEnd shows a 0 - 5 win worth 5
        // points, while the account gets 10 and one counted match.
        string end = game.Do("wait 1");
        Assert.Contains("nothing with tag ball is in play", game.Do("trigger BotGol ball"));
        Assert.Contains("GameEnd", Session.Panels(end));
        Assert.Contains("GameEnd_MatchScore: 0 - 5", end);
        Assert.Contains("GameEnd_Score: 5", end);
        Assert.Contains("WonLogo shown", end);
        Assert.Contains("TopPanelGeneral: MAIN", end);
        // item 102 doubles the win's five points
        Assert.Equal(10, bob.Score);
        Assert.Equal(1, bob.TotalMatch);
        game.Do("tap UI Root GameEnd_Rematch");
        Assert.Contains("JoinRoom", Session.Panels(game.Do("wait 2")));
    }

    /// <summary>
    /// Returns the text after ": " on the first line whose trimmed text starts with the label and a
    /// colon. For "  RoomPlayer2NameLabel: Abc12" it gives "Abc12". If no line matches, First
    /// throws and the test fails.
    /// </summary>
    static string Line(string screen, string label) =>
        screen.Split('\n').First(l => l.Trim().StartsWith(label + ":")).Split(": ")[1].Trim();
}

public class CreateRoomTests
{
    [Fact]
    public void ACreatedRoomStartsAMatchAgainstAFetchedOpponentByItself()
    {
        using var game = new Session();
        game.Registered("bob", "pw1");
        game.Launch();
        game.Do("wait 11");
        game.Do("tap UI Root Main_CreateRoom");
        // A created room stays on CreateRoom for at least 6.5 seconds and is on GamePlay by 31.5.
        // Its opponent's name is one that GameServer.BotName makes from a key of the server's
        // BotStats.
        Assert.Contains("CreateRoom", Session.Panels(game.Do("wait 2")));
        Assert.Contains("CreateRoom", Session.Panels(game.Do("wait 4.5")));
        string play = game.Do("wait 25");
        Assert.Equal(new[] { "GamePlay" }, Session.Panels(play));
        string opponent = play.Split('\n').First(l => l.Contains("BotName:")).Split(": ")[1].Trim();
        Assert.Contains(opponent, game.Server.BotStats.Keys.Select(GameServer.BotName));
    }
}

public class RewardedCaseTests
{
    [Fact]
    public void LeavingFromPauseCostsFivePointsAndTheCaseTurnsTheLossIntoTwo()
    {
        using var game = new Session();
        // Worked through: 10 points minus 5 for leaving from pause leaves 5. The case then turns
        // the -5 into +2, so the account ends at 10 + 2 = 12.
        Account bob = game.Registered("bob", "pw1", 10);
        game.Launch();
        game.Do("wait 11");
        game.JoinRoom(1);
        Assert.Contains("dialog: PAUSE", game.Do("tap UI Root GamePlay_Pause"));
        game.Do("answer YES");
        string lost = game.Do("wait 1");
        Assert.Contains("GameEnd", Session.Panels(lost));
        Assert.Contains("GameEnd_Score: -5", lost);
        Assert.Contains("LostLogo shown", lost);
        Assert.Contains("Case shown", lost);
        Assert.Equal(5, bob.Score);
        // Tapping the case plays a video ad, and the changed score shows a second later.
        Assert.Contains("ad: AdColony video played", game.Do("tap UI Root GameEnd_Case"));
        string bonus = game.Do("wait 1");
        Assert.Contains("GameEnd_Score: 2", bonus);
        Assert.DoesNotContain("Case shown", bonus);
        Assert.Contains("TScore: 12", bonus);
        Assert.Equal(12, bob.Score);
    }
}
