/*
 * Checks the menu side of the game through a Session: the leaderboard, settings kept over a
 * restart, the rate prompt driven by a launch count in the prefs file, a stopped or silent server,
 * panel navigation and the exit dialog. Several tests Quit and Launch the same Session to see what
 * the prefs keep. The silent-server test holds the server's port with a bare TcpListener, so
 * requests connect but get no answer.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void AGuestGetsTheRegisterDialogAndAnAccountSeesTheServersTopScores()
    {
        using var game = new Session();
        game.MainAsGuest();
        // A guest gets the registration dialog instead of the leaderboard. The session then quits
        // and relaunches with a registered account.
        Assert.Contains("dialog: SignUp or SignIn", game.Do("tap UI Root MenuBar_Leaderboard"));
        game.Do("answer NO");
        game.Quit();

        game.Server.Accounts.Add(new Account { UserId = 1, UserName = "carol", Password = "c", Country = "Japan", Score = 70 });
        game.Registered("bob", "pw1", 50);
        game.Launch();
        game.Do("wait 11");
        game.Do("tap UI Root MenuBar_Leaderboard");
        // Rows are expected highest score first: "carol" with 70 at index 0 and "bob" with 50 at
        // index 1. There is no third row, since only these two accounts were added.
        string top = game.Do("wait 1");
        Assert.Contains("Top50Panel", Session.Panels(top));
        Assert.Contains("Top50Username0: carol", top);
        Assert.Contains("Top50Score0: 70", top);
        Assert.Contains("Top50Country0: Japan", top);
        Assert.Contains("Top50Username1: bob", top);
        Assert.DoesNotContain("Top50Username2:", top);
    }
}

public class SettingsTests
{
    [Fact]
    public void SettingsTogglesAreStoredFollowedByTheMusicAndKeptOverARestart()
    {
        using var game = new Session();
        game.MainAsGuest();
        string settings = game.Do("tap UI Root MenuBar_Settings");
        Assert.Contains("CheckMarkMusic shown", settings);
        Assert.Contains("CheckMarkSFX shown", settings);
        Assert.DoesNotContain("CheckMarkTwo shown", settings);
        // Turning Music off removes both its check mark and the music line.
        string quiet = game.Do("tap UICheck Check Music");
        Assert.DoesNotContain("CheckMarkMusic shown", quiet);
        Assert.DoesNotContain("music:", quiet);
        game.Do("tap UICheck Check SFX");
        Assert.Contains("CheckMarkTwo shown", game.Do("tap UICheck Check Two Button"));
        game.Quit();
        // After Quit the three toggles are stored as the text "false", "false" and "true".
        Assert.Equal(("false", "false", "true"), ((string)game.Pref("Music"), (string)game.Pref("SFX"), (string)game.Pref("Two")));

        game.Launch();
        game.Do("wait 11");
        string kept = game.Do("tap UI Root MenuBar_Settings");
        Assert.DoesNotContain("CheckMarkMusic shown", kept);
        Assert.DoesNotContain("CheckMarkSFX shown", kept);
        Assert.Contains("CheckMarkTwo shown", kept);
        // Music back on restarts the menu music, and with Two on, Training shows
        // PressButton2Right.
        Assert.Contains("music: menu", game.Do("tap UICheck Check Music"));
        Assert.Contains("PressButton2Right shown", game.Do("tap UI Root Main_Training"));
    }
}

public class RateUsTests
{
    [Fact]
    public void RatedOpensTheStoreAndStopsThePromptRemindKeepsItDeclinedStopsIt()
    {
        using var game = new Session();
        game.Launch();
        Assert.Contains("dialog: Rate Us", game.Do("wait 11"));
        game.Do("answer REMIND");
        game.Quit();
        // REMIND stores rate as "false", which leaves the prompt able to come back.
        Assert.Equal("false", (string)game.Pref("rate"));
        // the seventh launch prompts again
        File.WriteAllText(game.Prefs, File.ReadAllText(game.Prefs).Replace("\"count\":1", "\"count\":6"));
        // The edit relies on System.Text.Json writing the prefs compactly, as "count":1 with no
        // space, which is how the PlayerPrefs stub saves them. This launch then raises 6 to 7.
        game.Launch();
        Assert.Contains("dialog: Rate Us", game.Do("wait 11"));
        Assert.Contains("open url: market://details?id=", game.Do("answer RATED"));
        game.Quit();
        Assert.Equal("true", (string)game.Pref("rate"));
        // RATED set rate to "true", so launch 14 shows no prompt.
        File.WriteAllText(game.Prefs, File.ReadAllText(game.Prefs).Replace("\"count\":7", "\"count\":13"));
        game.Launch();
        Assert.DoesNotContain("dialog: Rate Us", game.Do("wait 11"));
        game.Quit();
        // Count 20 with rate back at "false" makes launch 21 prompt, and DECLINED then stores rate
        // as "true", just as RATED does.
        File.WriteAllText(game.Prefs, File.ReadAllText(game.Prefs).Replace("\"count\":14", "\"count\":20").Replace("\"rate\":\"true\"", "\"rate\":\"false\""));
        game.Launch();
        Assert.Contains("dialog: Rate Us", game.Do("wait 11"));
        game.Do("answer DECLINED");
        game.Quit();
        Assert.Equal("true", (string)game.Pref("rate"));
    }
}

public class ConnectionTests
{
    [Fact]
    public void ALostConnectionEndsAnOnlineMatchAsAnEarlyExitAndGatedButtonsAnswerWithTheDialog()
    {
        using var game = new Session();
        Account bob = game.Registered("bob", "pw1", 20);
        game.Launch();
        game.Do("wait 11");
        // Stopping the server in mid-match brings the Connection Error dialog within 6 seconds.
        Assert.Equal(new[] { "GamePlay" }, Session.Panels(game.JoinRoom(3)));
        game.Server.Stop();
        Assert.Contains("dialog: Connection Error", game.Do("wait 6"));
        game.Do("answer OK");
        // OK ends the match like leaving from pause, with -5 and the lost logo. Rematch and Join
        // then only repeat the dialog.
        string lost = game.Do("wait 1");
        Assert.Contains("GameEnd", Session.Panels(lost));
        Assert.Contains("GameEnd_Score: -5", lost);
        Assert.Contains("LostLogo shown", lost);
        Assert.Contains("dialog: Connection Error", game.Do("tap UI Root GameEnd_Rematch"));
        Assert.Contains("Main", Session.Panels(game.Do("answer OK")));
        Assert.Contains("dialog: Connection Error", game.Do("tap UI Root Main_JoinRoom"));
    }
}

public class NavigationTests
{
    [Fact]
    public void EachNavigationButtonOpensItsPanel()
    {
        using var game = new Session();
        game.MainAsGuest();
        Assert.Contains("MenuBar", Session.Panels(game.Do("tap UI Root TopPanel_Menu")));
        // The Menu key closes the menu bar that TopPanel_Menu opened.
        Assert.DoesNotContain("MenuBar", Session.Panels(game.Do("key Menu")));
        string who = game.Do("tap UI Root MenuBar_Who");
        Assert.Equal(new[] { "Who" }, Session.Panels(who));
        Assert.Contains("Main", Session.Panels(game.Do("tap UI Root Who_Exit")));
        string settings = game.Do("tap UI Root MenuBar_Settings");
        Assert.Contains("Settings", Session.Panels(settings));
        // From Settings the general button reads BACK and returns to Main, and the W key opens
        // SignUp.
        Assert.Contains("TopPanelGeneral: BACK", settings);
        Assert.Contains("Main", Session.Panels(game.Do("tap UI Root TopPanel_General")));
        Assert.Contains("SignUp", Session.Panels(game.Do("key W")));
        Assert.Contains("SignIn", Session.Panels(game.Do("tap UI Root SignUp_SignInButton")));
        // From SignIn the same button goes back to SignUp, and Who_Exit returns to whichever panel
        // Who was opened from.
        Assert.Contains("SignUp", Session.Panels(game.Do("tap UI Root TopPanel_General")));
        Assert.Equal(new[] { "Who" }, Session.Panels(game.Do("tap UI Root SignUp_AgreementButton")));
        Assert.Contains("SignUp", Session.Panels(game.Do("tap UI Root Who_Exit")));
        Assert.Contains("Main", Session.Panels(game.Do("tap UI Root Shopping_Close")));
        game.Do("tap UI Root MenuBar_Settings");
        Assert.Contains("Main", Session.Panels(game.Do("tap UI Root MenuBar_Main")));
    }
}

public class WaitWatchdogTests
{
    [Fact]
    public void AWaitPanelLeftFor21SecondsBringsTimeOutWhoseOkGoesToMainOrSignUp()
    {
        using var game = new Session();
        game.MainAsGuest();
        // Timeout_Ok tapped as a guest opens SignUp.
        Assert.Contains("SignUp", Session.Panels(game.Do("tap UI Root Timeout_Ok")));
        game.Do("type SignUpUsername bob");
        game.Do("type SignUpPassword pw1");
        game.Do("type SignUpMail bob@mail.com");
        game.Do("toggle UserAgreement");
        Assert.Contains("Wait", Session.Panels(game.Do("tap UI Root SignUp_SignUpButton")));
        Assert.Contains("Main", Session.Panels(game.Do("wait 2")));
        // once the sign-up's Wait check is over, the server takes the requests and never answers
        game.Do("wait 20");
        game.Server.Stop();
        // The listener takes the freed port and accepts connections but never replies. The stub's
        // WWW has no timeout, so the request hangs until the game's TimeOuT panel ends the Wait.
        var silent = new TcpListener(IPAddress.Loopback, game.Server.Port);
        silent.Start();
        Assert.Equal(new[] { "Wait" }, Session.Panels(game.Do("tap UI Root Main_JoinRoom")));
        // Still on Wait at 19 seconds and on TimeOuT by 22, bracketing the 21 seconds in the
        // test's name. OK then goes to Main, since the user is now registered.
        Assert.Equal(new[] { "Wait" }, Session.Panels(game.Do("wait 19")));
        Assert.Contains("TimeOuT", Session.Panels(game.Do("wait 3")));
        Assert.Contains("Main", Session.Panels(game.Do("tap UI Root Timeout_Ok")));
        silent.Stop();
    }
}

public class ExitDialogTests
{
    [Fact]
    public void TheBackKeyAsksOnceAtATimeNoClosesItAndYesQuits()
    {
        using var game = new Session();
        game.MainAsGuest();
        const string exit = "dialog: EXIT ? | Do you want to exit the game?";
        Assert.Contains(exit, game.Do("key Escape"));
        Assert.DoesNotContain("dialog:", game.Do("answer NO"));
        game.Do("key Escape");
        // The second Escape comes while the dialog is open and must not add another, so exactly
        // one exit line is on the screen.
        Assert.Single(game.Do("key Escape").Split('\n'), line => line.Trim() == exit);
        string quit = game.Do("answer YES");
        // YES prints the Application stub's quit line and leaves no dialog.
        Assert.Contains("application quit", quit);
        Assert.DoesNotContain("dialog:", quit);
    }
}
