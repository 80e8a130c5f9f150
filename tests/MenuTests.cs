/*
 * Drives the menu scene through Play.Run with typed commands, then checks the printed screens and
 * texts, object states and saved PlayerPrefs values. Each test builds a command script, most of
 * them starting from Play.Intro. It then reads the output with After and Shown, which search from
 * the last echoed "> command" line, so a mark must be unique or the last of its kind. Some asserts
 * read PlayerLoop.Objects, GameObject.Find or PlayerPrefs after the run ends, so they see only the
 * final state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Gives the index of the last line when every line is found in the output in the given order,
    /// and int.MaxValue otherwise. Each step keeps the found index only if it passes the one
    /// before. A missing line gives -1, which never passes, and nothing passes int.MaxValue once it
    /// is reached. Indices 5, 20, 40 yield 40, while 5 then 3 yields int.MaxValue.
    /// </summary>
    static int Order(string output, params string[] lines) =>
        lines.Select(l => output.IndexOf(l)).Aggregate(-1, (last, at) => at > last ? at : int.MaxValue);

    [Fact]
    public void IntroShowsBothIntroScreensThenTheLanguageScreen()
    {
        // With no click, the intro runs on its own for eight seconds.
        var output = Play.Run("wait 8\nshow");
        Assert.NotEqual(int.MaxValue, Order(output, "screens: Intro1\n", "screens: Intro2\n", "screens: LanguageSelect\n"));
        Assert.Contains("screens: LanguageSelect\n", output.Shown("wait 8"));
    }

    [Theory]
    [InlineData("English", "EN")]
    [InlineData("Turkce", "TR")]
    public void ChosenLanguageIsSavedAndShownOnTheMainMenu(string button, string label)
    {
        var output = Play.Run($"wait 7\nclick {button}\nwait 2\nshow\nprefs");
        Assert.Contains($"screens: MainMenu\ntext {label}: {label}\n", output.Shown("wait 2"));
        Assert.Contains($"Language={button}", output.After("prefs"));
    }

    [Fact]
    public void MatchTimeMarkersStepTheSettingAndOnlyTheMatchingMarkerIsShown()
    {
        var output = Play.Run(Play.Intro + "click Settings\nwait 2\nprefs\nclick Mt1\nclick Mt2\nwait 0.2\nprefs\nclick Mt3\nclick Mt4\nclick Mt5\nwait 0.1\nprefs");
        // After reads to the end of the output, so this assert only needs the value somewhere
        // after the mark. The last "> wait 2" is the one after Settings, not the one in
        // Play.Intro.
        Assert.Contains("MatchTime=2", output.After("wait 2"));
        Assert.Contains("MatchTime=3", output.After("wait 0.2"));
        // This is read after the run, so it is the marker state after Mt5 has set MatchTime back
        // to 1.
        var active = PlayerLoop.Objects.Where(o => o.name.StartsWith("Mt") && o.activeInHierarchy).Select(o => o.name);
        Assert.Equal(new[] { "Mt1" }, active);
        Assert.Contains("MatchTime=1", output.After("prefs"));
    }

    [Fact]
    public void CreditsOpenOverTheSettingsAndBothGoBack()
    {
        // The marks wait 2.0 and wait 2.1 are spelt differently from wait 2, because Shown and
        // After match the whole command line and must find each wait separately.
        var output = Play.Run(Play.Intro + "click Settings\nwait 2\nshow\nclick Credits\nshow\nclick CreditsBack\nwait 2.0\nshow\nclick SettingsBack\nwait 2.1\nshow");
        Assert.Contains("screens: SettingsMenu\n", output.Shown("wait 2"));
        Assert.Contains("tester\n", output.After("click Credits"));
        // Credits opens over the settings screen, so both screens are listed.
        Assert.Contains("screens: SettingsMenu, CreditsMenu\n", output.Shown("click Credits"));
        Assert.Contains("screens: SettingsMenu\n", output.Shown("wait 2.0"));
        Assert.Contains("screens: MainMenu\n", output.Shown("wait 2.1"));
    }

    [Fact]
    public void SoundMutesTheMusicWhichPlaysLowInTheMatchAndStaysOne()
    {
        var output = Play.Run(Play.Intro + "click Settings\nwait 2\nclick Sound\nwhere MusicControl\nclick Sound\nwhere MusicControl\nclick SettingsBack\nwait 2\n"
            + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 5\nwhere MusicControl\ntap Pause\nclick HomeButton\nwait 2\nwhere MusicControl");
        // Cuts the output at each echoed where command and keeps the one line that follows it,
        // which gives the four MusicControl reports in order.
        var music = output.Split("> where MusicControl\n").Skip(1).Select(s => s.Split('\n')[0]).ToArray();
        // The first Sound click mutes the music and the second unmutes it. The match plays it at
        // 0.1, and the main menu plays it at 1 again.
        Assert.EndsWith("volume 1 muted", music[0]);
        Assert.EndsWith("volume 1 sounding", music[1]);
        Assert.EndsWith("volume 0.1 sounding", music[2]);
        Assert.Contains("screens: MainMenu\n", output.After("click HomeButton"));
        Assert.EndsWith("volume 1 sounding", music[3]);
        // After the match scene and the return home, the menu must still hold one MusicControl,
        // not two.
        Assert.Single(PlayerLoop.Objects, o => o.GetComponent<MusicControl>() != null);
    }

    [Fact]
    public void LinksOpenHoverGrowsAButtonAndKarakterSecCopiesItsObject()
    {
        var output = Play.Run(Play.Intro + "click Facebook\nclick Twitter\nhover Stats\nwhere Stats\nhover\nwhere Stats\ntap KarakterSec\nwhere Karakter(Clone)");
        Assert.Contains("open URL: https://www.facebook.com/ExampleStudio/\n", output);
        Assert.Contains("open URL: https://twitter.com/ExampleStudio\n", output);
        Assert.Contains("scale (1.00, 1.00, 2.00)", output.After("hover Stats"));
        // The bare hover ends the hover. Its mark "> hover" does not match "> hover Stats", so
        // After starts at the second where.
        Assert.Contains("scale (1.00, 1.00, 1.00)", output.After("hover"));
        Assert.Contains("Karakter(Clone): position", output.After("tap KarakterSec"));
    }

    [Fact]
    public void ExhibitionSetupPicksTeamsAndStadiumAndStartsTheMatch()
    {
        // The asserts below need 0.33 to pick BLN and 1 to pick ANL, which are indices 3 and 9 of
        // the team list in the tournament test. 0.33 of nine steps is 2.97.
        var setup = Play.Intro + "click Exhibition Match\nwait 2\nswipe Team1 0.33\nswipe Team2 1\nclick ExNext\nwait 2\n";
        var output = Play.Run(setup + "where Player1P\nwhere Player1G\nwhere Player2P\nwhere Player2G\nclick MatchBack\nwait 2\nshow\nwhere Player1P\nclick ExBack\nwait 2\nshow\n"
            + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick StadiumNext\nclick StadiumNext\nshow\nclick MatchStart\nwait 2.0\nshow\nprefs");
        // Every where before the first MatchBack finds its player.
        Assert.DoesNotContain("no object named", output.Split("> click MatchBack")[0]);
        Assert.Contains("screens: ExhibitionMenu\n", output.Shown("click MatchBack"));
        Assert.Contains("no object named Player1P", output.After("click MatchBack"));
        Assert.Contains("screens: MainMenu\n", output.Shown("click ExBack"));
        // Two StadiumNext clicks from page 1 reach page 3.
        Assert.Contains("text StadiumPage3: Stadium3\n", output.Shown("click StadiumNext"));
        // The second pass swipes nothing, so the team names still come from the first pass.
        Assert.Contains("text Team1Name: BLN\n", output.Shown("wait 2.0"));
        Assert.Contains("text Team2Name: ANL\n", output.Shown("wait 2.0"));
        // Page 3 is saved as Stadium=2, and that stadium's clone is left in the scene.
        Assert.Contains("Stadium=2", output.After("prefs"));
        Assert.NotNull(GameObject.Find("Stadium3(Clone)"));
    }

    [Fact]
    public void TournamentSetupDrawsThreeOpponentsAndStartsAgainstTheFirst()
    {
        // swipe TourTeam1 0 picks RLD, the first team. TournamentBack must remove the opponent's
        // player before TourNext is clicked again.
        var output = Play.Run(Play.Intro + "click Tournament\nwait 2\nswipe TourTeam1 0\nclick TourNext\nwait 2\nclick TournamentBack\nwait 2\nshow\nwhere Player2P\n"
            + "click TourNext\nwait 2\nshow\nclick TournamentStart\nwait 2.0\nshow");
        Assert.Contains("screens: TournamentMenu\n", output.Shown("click TournamentBack"));
        Assert.Contains("no object named Player2P", output.After("click TournamentBack"));
        Assert.Contains("screens: TournamentStartMenu\n", output.Shown("click TourNext"));
        Assert.Equal(1, PlayerPrefs.GetInt("ExorTour"));
        // TourTeam2 holds the index of the first drawn opponent, which names the Team2 shown at
        // kickoff.
        var opponent = new[] { "RLD", "FNC", "GSK", "BLN", "BTS", "PRM", "BYH", "MED", "CEA", "ANL" }[PlayerPrefs.GetInt("TourTeam2")];
        Assert.Contains($"text Team1Name: RLD\ntext Team1Score: 0\ntext Team2Score: 0\ntext Team2Name: {opponent}\n", output.Shown("wait 2.0"));
    }

    [Fact]
    public void StatsScreenShowsTheSavedCounters()
    {
        // Plays an exhibition with Play.Player1 for 20 seconds, then goes home and opens Stats.
        var output = Play.Run(Play.Lines(Play.Exhibition).Concat(Play.Player1(20)).Concat(new[] { "tap Pause", "click HomeButton", "wait 2", "click Stats", "wait 2.0", "show", "prefs" }));
        var prefs = output.After("prefs");
        Assert.Contains("MatchPlayed=1", prefs);
        var shown = output.Shown("wait 2.0");
        Assert.Contains("screens: StatsMenu\n", shown);
        Assert.Contains("text MatchPlayed: 1\n", shown);
        Assert.Contains($"text TotalGoalsFor: {PlayerPrefs.GetInt("TotalGoalsFor")}\n", shown);
        Assert.Contains($"text TotalGoalsAgainst: {PlayerPrefs.GetInt("TotalGoalsAgainst")}\n", shown);
        // Requires at least one goal for, so the counter shown is not just an untouched zero.
        Assert.True(PlayerPrefs.GetInt("TotalGoalsFor") > 0);
    }

    [Fact]
    public void CarouselEndsAreTheFirstAndLastTeam()
    {
        // Each run sets both teams, and the values are read between runs. Swipes of 0.04 and 0.96
        // must still land on the ends 0 and 9, since 0.36 and 8.64 of nine steps round to them.
        Play.Run(Play.Intro + "click Exhibition Match\nwait 2\nswipe Team1 0\nswipe Team2 1\nclick ExNext");
        Assert.Equal((0, 9), (PlayerPrefs.GetInt("Team1"), PlayerPrefs.GetInt("Team2")));
        Play.Run(Play.Intro + "click Exhibition Match\nwait 2\nswipe Team1 0.04\nswipe Team2 0.96\nclick ExNext");
        Assert.Equal((0, 9), (PlayerPrefs.GetInt("Team1"), PlayerPrefs.GetInt("Team2")));
    }

    [Fact]
    public void OpponentDrawIsThreeDifferentTeamsNoneThePlayersOwn()
    {
        for (int seed = 1; seed <= 20; seed++)
        {
            // The swipe seed % 10 / 9 moves the player's team over all ten places, for example 3/9
            // for seed 3 and 0 for seed 10. Each run also gets a different seed.
            Play.Run(Play.Intro + $"click Tournament\nwait 2\nswipe TourTeam1 {seed % 10 / 9f}\nclick TourNext", seed);
            var drawn = new[] { "TourTeam2", "TourTeam3", "TourTeam4" }.Select(PlayerPrefs.GetInt).ToList();
            Assert.Equal(3, drawn.Distinct().Count());
            Assert.DoesNotContain(PlayerPrefs.GetInt("Team1"), drawn);
            Assert.All(drawn, t => Assert.InRange(t, 0, 9));
            // The first drawn opponent is also the Team2 of the first match.
            Assert.Equal(drawn[0], PlayerPrefs.GetInt("Team2"));
        }
    }

    [Fact]
    public void StadiumPagesStayBetweenTheFirstAndTheLast()
    {
        // StadiumPrev on page 1 and a third StadiumNext on page 3 must both leave the page
        // unchanged. The last StadiumPrev goes back to page 2.
        var output = Play.Run(Play.Intro + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick StadiumPrev\nshow\nclick StadiumNext\nclick StadiumNext\nclick StadiumNext\nshow\nclick StadiumPrev\nclick MatchStart");
        // The last "> wait 2" is the one after ExNext, so this shows page 1 after the first
        // StadiumPrev.
        Assert.Contains("text StadiumPage1: Stadium1\ntext EN", output.Shown("wait 2"));
        Assert.Contains("text StadiumPage3: Stadium3\ntext EN", output.Shown("click StadiumNext"));
        // Page 2 is saved as Stadium=1, in line with page 3 being saved as Stadium=2 above.
        Assert.Equal(1, PlayerPrefs.GetInt("Stadium"));
    }
}
