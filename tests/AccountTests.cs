/*
 * Drives a game Session through sign-up, sign-in, the daily reward and the profile screen. Each
 * step is a text command, and the screen text it returns is searched for panel names, field values
 * and the "(red)" mark on a refused field. The test server's Account objects are read directly to
 * confirm what a request stored. A request first shows the Wait panel, and its outcome is read
 * only after a following wait command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class SignUpTests
{
    [Fact]
    public void SignUpChecksItsFieldsRefusesATakenNameAndRegistersWithTheLookedUpCountry()
    {
        using var game = new Session();
        // The preloaded name "bob" is the one the later sign-up attempt finds taken.
        game.Server.Accounts.Add(new Account { UserId = 1, UserName = "bob", Password = "x", Mail = "bob@mail.com" });
        game.MainAsGuest();
        Assert.Contains("dialog: SignUp or SignIn", game.Do("tap UI Root Main_JoinRoom"));
        Assert.Contains("SignUp", Session.Panels(game.Do("answer YES")));
        game.Do("type SignUpUsername alice");
        game.Do("type SignUpPassword secret1");
        // an empty mail sends nothing
        Assert.DoesNotContain("(red)", game.Do("tap UI Root SignUp_SignUpButton"));
        game.Do("type SignUpMail not-a-mail");
        string bad = game.Do("tap UI Root SignUp_SignUpButton");
        Assert.Contains("SignUpMail [not-a-mail] (red)", bad);
        Assert.Contains("AgreementLabel: I accept the user agreement (red)", bad);
        // Mail and agreement are now valid, so only the name "***" is left to refuse. The server
        // still holding a single account shows that nothing was registered.
        game.Do("type SignUpUsername ***");
        game.Do("type SignUpMail alice@mail.com");
        game.Do("toggle UserAgreement");
        Assert.Contains("SignUpUsername [***] (red)", game.Do("tap UI Root SignUp_SignUpButton"));
        Assert.Single(game.Server.Accounts);
        game.Do("type SignUpUsername bob");
        // This name passes the panel's own checks, so the Wait panel appears at once. Two seconds
        // later SignUp is back with the name in red.
        Assert.Contains("Wait", Session.Panels(game.Do("tap UI Root SignUp_SignUpButton")));
        string taken = game.Do("wait 2");
        Assert.Contains("SignUp", Session.Panels(taken));
        Assert.Contains("SignUpUsername [bob] (red)", taken);
        game.Do("type SignUpUsername alice");
        game.Do("tap UI Root SignUp_SignUpButton");
        string main = game.Do("wait 2");
        // A new account opens Main with Statistics at zero score and zero matches. The stored
        // account keeps the typed password and mail, with "Turkey" as its country.
        Assert.Equal(new[] { "Main", "Statistics", "TopPanel" }, Session.Panels(main));
        Assert.Contains("TScore: 0", main);
        Assert.Contains("Total: 0", main);
        Account alice = game.Server.Accounts.Single(a => a.UserName == "alice");
        Assert.Equal(("secret1", "alice@mail.com", "Turkey"), (alice.Password, alice.Mail, alice.Country));
        // the session's saves go to the new account
        game.Do("tap UI Root MenuBar_Profile");
        game.Do("type ProfileMail alice2@mail.com");
        game.Do("tap UI Root Profile_Save");
        game.Do("wait 1");
        Assert.Equal("alice2@mail.com", alice.Mail);
    }
}

public class SignInTests
{
    [Fact]
    public void SignInRefusesAWrongPasswordThenShowsTheAccountsStatistics()
    {
        using var game = new Session();
        // Score 42 and TotalMatch 3 are what Statistics must show once signed in.
        game.Server.Accounts.Add(new Account { UserId = 1, UserName = "bob", Password = "pw1", Mail = "bob@mail.com", Score = 42, TotalMatch = 3 });
        game.MainAsGuest();
        game.Do("tap UI Root MenuBar_Profile");
        game.Do("answer YES");
        Assert.Contains("SignIn", Session.Panels(game.Do("tap UI Root SignUp_SignInButton")));
        game.Do("type SignInUsername bob");
        game.Do("type SignInPassword wrong");
        // A wrong password comes back after Wait with both fields marked red, not just the
        // password.
        Assert.Contains("Wait", Session.Panels(game.Do("tap UI Root SignIn_SignInButton")));
        string refused = game.Do("wait 1");
        Assert.Contains("SignIn", Session.Panels(refused));
        Assert.Contains("SignInUsername [bob] (red)", refused);
        Assert.Contains("SignInPassword [wrong] (red)", refused);
        game.Do("type SignInPassword pw1");
        game.Do("tap UI Root SignIn_SignInButton");
        string main = game.Do("wait 1.5");
        Assert.Equal(new[] { "Main", "Statistics", "TopPanel" }, Session.Panels(main));
        Assert.Contains("TScore: 42", main);
        Assert.Contains("Total: 3", main);
    }
}

public class DailyRewardTests
{
    [Fact]
    public void ALaunchTheDayAfterPaysTheStreakDayAndAGapRestartsTheStreak()
    {
        using var game = new Session();
        // The stored prefs give day 12 with a streak of 2, and the server's date is the 13th, so
        // this launch falls on the next day.
        game.Server.Today = new DateTime(2026, 12, 13);
        Account bob = game.Registered("bob", "pw1", 100, new Dictionary<string, string> { { "Day", "12" }, { "Days", "2" } });
        Assert.Contains("Intro", Session.Panels(game.Launch()));
        // Main comes 11 seconds after launch, as LaunchTests shows, and the Daily panel follows
        // one second later.
        string main = game.Do("wait 11");
        Assert.Contains("Statistics", Session.Panels(main));
        string daily = game.Do("wait 1");
        Assert.Contains("Daily", Session.Panels(daily));
        // Worked through: the streak of 2 becomes 3, the green value pays 40, and the score goes
        // from 100 to 140 on both the panel and the account.
        Assert.Contains("Days1: Day 2 (green)", daily);
        Assert.Contains("Days2: Day 3 (red)", daily);
        Assert.Contains("DaysValue1: 40 Scores (green)", daily);
        Assert.Contains("TScore: 140", daily);
        Assert.Equal(140, bob.Score);
        Assert.Equal("3", (string)game.Pref("Days"));

        // The 16th is three days after the 13th, so the streak pref restarts at "1", no Daily
        // panel shows and the score stays 140.
        game.Server.Today = new DateTime(2026, 12, 16);
        game.Launch();
        string later = game.Do("wait 12");
        Assert.DoesNotContain("Daily", Session.Panels(later));
        Assert.Equal("1", (string)game.Pref("Days"));
        Assert.Equal(140, bob.Score);
    }
}

public class ProfileTests
{
    [Fact]
    public void ProfileSavesChangesRefusesATakenNameAndLogoutMakesAGuest()
    {
        using var game = new Session();
        game.Server.Accounts.Add(new Account { UserId = 1, UserName = "carol", Password = "c", Mail = "carol@mail.com" });
        Account bob = game.Registered("bob", "pw1");
        game.Launch();
        game.Do("wait 11");
        string profile = game.Do("tap UI Root MenuBar_Profile");
        Assert.Contains("Profile", Session.Panels(profile));
        Assert.Contains("ProfileUserNameLabel: bob", profile);
        Assert.Contains("ProfileMailLabel: bob@mail.com", profile);
        game.Do("type ProfileMail bobby@mail.com");
        game.Do("tap UI Root Profile_Save");
        Assert.Contains("Profile", Session.Panels(game.Do("wait 1")));
        Assert.Equal("bobby@mail.com", bob.Mail);
        // Renaming to the existing "carol" marks the field red and leaves both the account and the
        // UserName pref unchanged.
        game.Do("type ProfileUsername carol");
        game.Do("tap UI Root Profile_Save");
        string taken = game.Do("wait 1");
        Assert.Contains("ProfileUsername [carol] (red)", taken);
        Assert.Equal("bob", bob.UserName);
        Assert.Equal("bob", (string)game.Pref("UserName"));
        // Logout removes the UserName pref and returns to Main without Statistics, where Profile
        // asks to register again.
        string guest = game.Do("tap UI Root Profile_Logout");
        Assert.Equal(new[] { "Main", "TopPanel" }, Session.Panels(guest));
        Assert.Null(game.Pref("UserName"));
        Assert.Contains("dialog: SignUp or SignIn", game.Do("tap UI Root MenuBar_Profile"));
    }
}
