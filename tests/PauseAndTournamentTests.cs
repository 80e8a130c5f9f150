/*
 * Plays matches in the Match scene through Play.Run and checks pause, restart, home and quit, and
 * a tournament's rounds, win, loss and draw. The Tournament script sets the match time with
 * Play.MatchTime1, starts a tournament with the default teams and waits five seconds into the
 * first match. Two tests feed commands from an iterator, which Play.Run reads one line at a time.
 * Code between the yields therefore sees the scene as it stands at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseAndTournamentTests
{
    const string Tournament = Play.Intro + Play.MatchTime1 + "click Tournament\nwait 2\nclick TourNext\nwait 2\nclick TournamentStart\nwait 5\n";

    [Fact]
    public void PauseStopsTheClockAndResumeGoesOnFromThere()
    {
        var output = Play.Run(Play.Exhibition + "wait 2.0\nshow\ntap Pause\nwait 3\nshow\ntap Pause\nclick ResumeButton\nshow\nwait 1\nshow");
        // The Timer line two seconds into play.
        var before = output.Shown("wait 2.0").Split('\n').First(l => l.StartsWith("text Timer"));
        var paused = output.Shown("wait 3");
        Assert.Contains("screens: ScoreboardTextMenu, PauseMenu\n", paused);
        // While paused, the timer is not printed at all.
        Assert.DoesNotContain("text Timer", paused);
        Assert.Contains("screens: ScoreboardTextMenu, TouchControl\n", output.Shown("click ResumeButton"));
        // After resuming, the timer still reads what it did before the pause, so the three paused
        // seconds did not count.
        Assert.Contains(before + "\n", output.Shown("click ResumeButton"));
        // One more second of play moves the timer.
        Assert.DoesNotContain(before, output.Shown("wait 1"));
    }

    [Fact]
    public void RestartHomeAndQuitLoadTheirScenes()
    {
        var output = Play.Run(Play.Exhibition + "tap Pause\nclick RestartButton\nwait 1.4\nshow\nwait 0.2\nprefs\nwait 3\ntap Pause\nclick HomeButton\nwait 2.0\nshow\n"
            + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 66\ntap Quit\nwait 0.1\nshow");
        // 1.4 seconds after Restart the pause screen is still up, and the reload is reported
        // within the next 0.2 seconds.
        Assert.Contains("scene: Match\nscreens: ScoreboardTextMenu, PauseMenu\n", output.Shown("wait 1.4"));
        Assert.Contains("scene Match loaded", output.After("wait 0.2"));
        // The restart counts as a second match played.
        Assert.Contains("MatchPlayed=2", output.After("prefs"));
        Assert.Contains("scene: Menu\nscreens: MainMenu\n", output.Shown("wait 2.0"));
        // Quit brings back the Menu scene at its first intro screen.
        Assert.Contains("scene: Menu\nscreens: Intro1\n", output.Shown("wait 0.1"));
    }

    [Fact]
    public void TournamentWonInThreeRoundsAcrossBothScenesEndsWithTheCup()
    {
        var stadiums = new List<string>();
        IEnumerable<string> Commands()
        {
            foreach (var line in Play.Lines(Tournament)) yield return line;
            for (int round = 1; round <= 3; round++)
            {
                // The one stadium clone at the start of each round. Single fails if there is none
                // or more than one.
                stadiums.Add(PlayerLoop.Objects.Single(o => o.name.StartsWith("Stadium") && o.name.EndsWith("(Clone)")).name);
                // 62 seconds of Player1 play, then the round's screen is shown and the next round
                // is started.
                foreach (var line in Play.Player1(62).Concat(Play.Lines("show\nclick NextTourButton\nwait 2\nshow\nclick TournamentStart\nwait 5"))) yield return line;
            }
        }
        var output = Play.Run(Commands());
        int at = 0;
        // Each screen must be found at or past the position of the one before, so the five screens
        // appear in this order.
        foreach (var shown in new[] { "screens: ScoreboardTextMenu, TourWinMenu\n", "screens: TournamentNextMenu\ntext TourText1: SEMI FINAL\ntext TourText2: YARI FİNAL\n",
            "screens: ScoreboardTextMenu, TourWinMenu\n", "screens: TournamentNextMenu\ntext TourText1: FINAL\ntext TourText2: FİNAL\n", "screens: TourCupWinMenu\n" })
            Assert.True((at = output.IndexOf(shown, at)) > 0, shown);
        // Rounds one and two are played at Stadium1 and the final at Stadium3.
        Assert.Equal(new[] { "Stadium1(Clone)", "Stadium1(Clone)", "Stadium3(Clone)" }, stadiums);
        Assert.Equal(3, PlayerPrefs.GetInt("GroupLead"));
    }

    [Fact]
    public void TournamentOpponentsComeInTheirOrderAfterARestartWithTheTeamsShownBetweenRounds()
    {
        var teams = new List<int>();
        IEnumerable<string> Commands()
        {
            foreach (var line in Play.Lines(Tournament + "tap Pause\nclick RestartButton\nwait 5")) yield return line;
            // The opponent once the restarted first match has run five seconds.
            teams.Add(PlayerPrefs.GetInt("Team2"));
            foreach (var line in Play.Player1(62).Concat(Play.Lines("click NextTourButton\nwait 2\nwhere Player1P\nwhere Player2P\nwhere Player2G"))) yield return line;
            teams.Add(PlayerPrefs.GetInt("Team2"));
        }
        var output = Play.Run(Commands());
        // The restart keeps the first drawn opponent, and the next round brings the second.
        Assert.Equal(new[] { PlayerPrefs.GetInt("TourTeam2"), PlayerPrefs.GetInt("TourTeam3") }, teams);
        // The last "> wait 2" is the one after NextTourButton, so the players' objects exist
        // between rounds.
        Assert.DoesNotContain("no object named", output.After("wait 2"));
    }

    [Fact]
    public void TournamentLostShowsTheLoseMenuAndHomeGoesToTheMainMenu()
    {
        // No stick or button command is given during the 62 seconds, and they end on the lose
        // menu.
        var output = Play.Run(Tournament + "wait 62\nshow\nclick HomeButton\nwait 2.0\nshow");
        Assert.Contains("screens: ScoreboardTextMenu, TourLoseMenu\n", output.Shown("wait 62"));
        Assert.Contains("scene: Menu\nscreens: MainMenu\n", output.Shown("wait 2.0"));
    }

    [Fact]
    public void TournamentDrawKeepsTheClockAtZeroAndPlayGoesOnUntilAGoal()
    {
        // Player 1 takes the ball and runs away with it until the clock has run out, then stops.
        var output = Play.Run(Tournament + "stick -1 0\nwait 3.8\nhold Shoot\nwait 1.1\nstick 0 1\nwait 45\nstick 0 0\nwait 12\nshow\nwait 50\nshow");
        var draw = output.Shown("wait 12");
        Assert.Contains("screens: ScoreboardTextMenu, TouchControl\n", draw);
        Assert.Contains("text Team1Score: 0\ntext Team2Score: 0\n", draw);
        // The clock stays at 00:00 while the touch controls are still up, so play goes on at 0-0.
        Assert.Contains("text Timer: 00:00\n", draw);
        // Fifty seconds later play has ended on the lose menu.
        Assert.Contains("screens: ScoreboardTextMenu, TourLoseMenu\n", output.Shown("wait 50"));
    }
}
