/*
 * Launches a fresh game and checks the intro: RenralorStudio until 7 seconds, PuppetSoccer until
 * 11, then Main as a guest, plus the defaults the first launch writes to the prefs.
 */
using System.Linq;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchShowsTheIntroThenMainAsAGuestWithTheRateDialog()
    {
        using var game = new Session();
        string intro = game.Launch();
        Assert.Equal(new[] { "Intro", "RenralorStudio" }, Session.Panels(intro));
        Assert.Equal(new[] { "Intro", "PuppetSoccer" }, Session.Panels(game.Do("wait 7")));
        string main = game.Do("wait 4");
        Assert.Equal(new[] { "Main", "TopPanel" }, Session.Panels(main));
        Assert.Contains("dialog: Rate Us", main);
        Assert.Contains("music: menu", main);
        // Music and SFX default to on and Two to off, each stored as text.
        Assert.Equal("true", (string)game.Pref("Music"));
        Assert.Equal("true", (string)game.Pref("SFX"));
        Assert.Equal("false", (string)game.Pref("Two"));
        // the characters' shirt sprites are (0.1, 0.2, 0.9): their colour is stored for both players
        Assert.Equal("0.9", (string)game.Pref("blue1TShirt"));
        Assert.Equal("0.2", (string)game.Pref("green2TShirt"));
    }
}
