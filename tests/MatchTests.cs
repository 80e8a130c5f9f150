using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
    // At kickoff player 1 runs at the ball and tackles as the computer reaches it: the computer falls and the ball is player 1's.
    const string Tackle = "stick -1 0\nwait 3.8\nhold Shoot\nwait 1.1\n";

    /// <summary>
    /// GameObject.Find sees only active objects, so these helpers throw when the named object is
    /// missing or inactive.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Transform At(string name) => GameObject.Find(name).transform;
    static GameControl Control => Get<GameControl>("GameControl");

    [Fact]
    public void ExhibitionMatchCountsDownThenRunsTheClockToTheEndMenu()
    {
        // With MatchTime1 the clock starts at 01:00, and the first two seconds or so are a
        // countdown with no touch controls.
        var output = Play.Run(Play.Intro + Play.MatchTime1 +
            "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 2.0\nshow\nwait 2.7\nshow\nwait 1.0\nshow\nwait 60\nshow\n");
        Assert.Contains("text Timer: 01:00", output.Shown("wait 2.0"));
        Assert.DoesNotContain("TouchControl", output.Shown("wait 2.0"));
        // By 4.7 s the clock has started and reads 00:59, then 00:58 one second later.
        Assert.Contains("text Timer: 00:59", output.Shown("wait 2.7"));
        Assert.Contains("screens: ScoreboardTextMenu, TouchControl", output.Shown("wait 2.7"));
        Assert.Contains("text Timer: 00:58", output.Shown("wait 1.0"));
        // Sixty seconds on the clock have run out, so the end menu replaces the touch controls and
        // the timer text is gone.
        var end = output.Shown("wait 60");
        Assert.Contains("screens: ScoreboardTextMenu, EndMenu\n", end);
        Assert.DoesNotContain("text Timer:", end);
    }

    [Fact]
    public void StickMovesPlayer1AndTurnsHimTheWayHeRuns()
    {
        Play.Run(Play.Exhibition + "stick 0 1\nwait 1");
        // Player 1 starts at x 10, z 0. One second at stick (0, 1) leaves x alone and moves z to
        // 2.
        Assert.Equal(10, At("Player1").position.x, 1);
        Assert.Equal(2, At("Player1").position.z, 1);
        Assert.Equal(1, Control.Player1Character.transform.forward.z, 1);
    }

    [Fact]
    public void TackleFellsTheComputerAndBringsTheBallOver()
    {
        // This is the same run-in as Tackle, but only 0.5 s after the button, which is already
        // enough for the fall and the ball.
        Play.Run(Play.Exhibition + "stick -1 0\nwait 3.8\nhold Shoot\nwait 0.5");
        Assert.True(Get<Player2Controller>("Player2").YereDus);
        Assert.Equal(Control.Player1Character.transform, At("Ball").parent);
    }

    [Fact]
    public void Player1DribblesTheBallAndHisShotScoresForTeam1()
    {
        var output = Play.Run(Play.Exhibition + Tackle + "where Ball\nrelease Shoot\nwait 4\nshow\nprefs");
        // No team was picked, so the ball's parent is the clone of the RLD player.
        Assert.Contains("parent RLD-P(Clone)", output.After("where Ball"));
        // Shoot is still held from Tackle, and releasing it is the shot.
        Assert.Contains("sound: Kick\n", output.After("release Shoot"));
        Assert.Contains("sound: Goal\n", output.After("release Shoot"));
        Assert.Contains("text Team1Score: 1\ntext Team2Score: 0\n", output.Shown("wait 4"));
        Assert.Contains("TotalGoalsFor=1", output.After("prefs"));
    }

    [Fact]
    public void ComputerTakesTheBallAndScoresThenPlayIsResetTwoSecondsLater()
    {
        var reset = new List<Vector3>();
        int frames = 0;
        // As an iterator this body runs only as its commands are pulled, so each read and assert
        // sees the game after the commands yielded before it.
        IEnumerable<string> Commands()
        {
            foreach (var line in Play.Lines(Play.Exhibition + "wait 4.5")) yield return line;
            Assert.Equal(Control.Player2Character.transform, At("Ball").parent);
            // This allows up to 300 steps of 0.1 s, 30 s in all, for the computer to score.
            for (int i = 0; i < 300 && !Get<Ball>("Ball").Team2Goal; i++) yield return "wait 0.1";
            // Counts 0.02 s steps while Team2Goal stays set, capped at 200 so a flag that never
            // clears still ends the loop.
            for (; frames < 200 && Get<Ball>("Ball").Team2Goal; frames++) yield return "wait 0.02";
            reset.AddRange(new[] { At("Player1").position, At("Player2").position, At("Ball").position });
            yield return "prefs";
        }
        var output = Play.Run(Commands());
        Assert.Contains("sound: Goal\n", output);
        Assert.Contains("TotalGoalsAgainst=1", output.After("prefs"));
        Assert.Equal(1, Get<Ball>("Ball").Team2Score);
        // 115 to 121 steps of 0.02 s make 2.30 to 2.42 s.
        Assert.InRange(frames, 115, 121);
        // Compared as strings so float noise below Vector3's printed precision can't fail it. The
        // players go back to x 10 and -10, and the ball to (7, 0.51, 0).
        Assert.Equal(new[] { new Vector3(10, 0, 0), new Vector3(-10, 0, 0), new Vector3(7, 0.51f, 0) }.Select(v => v.ToString()), reset.Select(v => v.ToString()));
    }

    [Fact]
    public void ComputerTacklesPlayer1WhoHasTheBallAndPlayer1Falls()
    {
        bool fell = false;
        IEnumerable<string> Commands()
        {
            foreach (var line in Play.Lines(Play.Exhibition + Tackle + "stick 0 0")) yield return line;
            // The increment reads YereDus after each wait, so the loop ends on the first step
            // where player 1 is down, or after 4 s.
            for (int i = 0; i < 40 && !fell; i++, fell = Get<PlayerController>("Player1").YereDus) yield return "wait 0.1";
            // This gives the ball time to pass to the computer.
            yield return "wait 0.5";
        }
        Play.Run(Commands());
        Assert.True(fell);
        Assert.Equal(Control.Player2Character.transform, At("Ball").parent);
    }

    [Fact]
    public void ComputerCarryingTheBallDodgesToTheOtherSideWhenPlayer1Comes()
    {
        var computer = (Player2Controller)null;
        float z = 0;
        IEnumerable<string> Commands()
        {
            foreach (var line in Play.Lines(Play.Exhibition + "wait 0.5")) yield return line;
            computer = Get<Player2Controller>("Player2");
            // Chases for at most 300 steps of 0.02 s (6 s), until RastgeleNokta1 is 5 or more to
            // the left of Player2.
            for (int i = 0; i < 300 && computer.RastgeleNokta1.x > At("Player2").position.x - 5; i++)
            {
                // The stick points from Player1 toward Player2, so player 1 runs at the computer.
                var way = (At("Player2").position - At("Player1").position).normalized;
                // Kept from the last step so the assert knows which side of z 0 the computer was
                // on.
                z = At("Player2").position.z;
                yield return $"stick {way.x:0.00} {way.z:0.00}";
                yield return "wait 0.02";
            }
        }
        Play.Run(Commands());
        Assert.Equal(At("Player2").position.x - 10, computer.RastgeleNokta1.x, 1);
        // RastgeleNokta1.z must be 4 to 8 units over on the side opposite that z. A z of exactly 0
        // counts as negative, so it must then be 4 to 8.
        Assert.InRange(computer.RastgeleNokta1.z * (z > 0 ? 1 : -1), -8, -4);
    }

    [Fact]
    public void KeepersFollowTheBallsZWithinTheirLineAndTheGoalMouth()
    {
        var z = new List<float>();
        IEnumerable<string> Commands()
        {
            // This stops at 1.6 s, so the ball is moved during the countdown.
            foreach (var line in Play.Lines(Play.Intro + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 1.6")) yield return line;
            At("Ball").position = new Vector3(0, 0.5f, 6);
            yield return "wait 2";
            z.AddRange(new[] { At("Keeper1").position.z, At("Keeper2").position.z });
            At("Ball").position = new Vector3(-8, 0.5f, -6);
            yield return "wait 2.5";
            z.AddRange(new[] { At("Keeper1").position.z, At("Keeper2").position.z });
        }
        Play.Run(Commands());
        // With the ball at z 6, both keepers stop at 3. With the ball at x -8, z -6, only Keeper2
        // follows, to -3, while Keeper1 holds 3.
        Assert.Equal(new float[] { 3, 3, 3, -3 }, z);
    }

    [Fact]
    public void BothShadowsFollowTheBallOnThePitch()
    {
        Play.Run(Play.Exhibition + Tackle + "release Shoot\nwait 0.5");
        Vector3 ball = At("Ball").position, shade = At("BallShadow").position, other = At("Shadow").position;
        // 0.5 s after the shot the ball is in the air, so the shadows can't just share its
        // position.
        Assert.True(ball.y > 1);
        Assert.Equal((ball.x, ball.z), (shade.x, shade.z));
        Assert.Equal(new Vector3(ball.x, 0.1f, ball.z).ToString(), other.ToString());
    }

    [Fact]
    public void ScoreboardCountsDownItsOwnClockAndShowsTheTeams()
    {
        // The board clock runs on its own: 01:58 at 3.0 s, and exactly 60 s less after another 60
        // s.
        var output = Play.Run(Play.Intro + "click Exhibition Match\nwait 2\nswipe Team2 0.11\nclick ExNext\nwait 2\nclick MatchStart\nwait 3.0\nshow\nwait 60\nshow");
        Assert.Contains("text BoardTeam1Name: RLD\n", output.Shown("wait 3.0"));
        Assert.Contains("text BoardTeam2Name: FBK\n", output.Shown("wait 3.0"));
        Assert.Contains("text BoardTimer: 01:58\n", output.Shown("wait 3.0"));
        Assert.Contains("text BoardTimer: 00:58\n", output.Shown("wait 60"));
    }

    [Fact]
    public void ScoreboardClockIsTwelveSecondsForMatchTimeFiveAndStopsAtZero()
    {
        // MatchTime starts at 2, and the shown markers Mt2, Mt3 and Mt4 step it to 5.
        var output = Play.Run(Play.Intro + "click Settings\nwait 2\nclick Mt2\nclick Mt3\nclick Mt4\nclick SettingsBack\nwait 2\n"
            + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 2.0\nshow\nwait 20\nshow");
        // The board starts at 12 s and shows 00:11 at 2.0 s. Twenty seconds later it holds 00:00
        // instead of going below.
        Assert.Contains("text BoardTimer: 00:11\n", output.Shown("wait 2.0"));
        Assert.Contains("text BoardTimer: 00:00\n", output.Shown("wait 20"));
    }

    [Fact]
    public void GoalsCountOnlyWhileTheMatchRunsAndTheGoalZeroStopsTheBall()
    {
        var scores = new List<int>();
        var stopped = Vector3.one;
        IEnumerable<string> Commands()
        {
            foreach (var line in Play.Lines(Play.Intro + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 2.0")) yield return line;
            var body = Get<Rigidbody>("Ball");
            // At 2.0 s the countdown is still on, so a ball put in the goal now must not count.
            At("Ball").position = new Vector3(-20, 0.5f, 0);
            yield return "wait 0.1";
            scores.Add(Get<Ball>("Ball").Team1Score);
            yield return "wait 3";
            // Three seconds later play is running. From x -17 at speed 20 the ball reaches the
            // goal and scores, and the goal sets its velocity to zero.
            At("Ball").position = new Vector3(-17, 0.5f, 0);
            body.velocity = new Vector3(-20, 0, 0);
            yield return "wait 0.5";
            scores.Add(Get<Ball>("Ball").Team1Score);
            stopped = body.velocity;
        }
        var output = Play.Run(Commands());
        Assert.Equal(new[] { 0, 1 }, scores);
        Assert.Equal(Vector3.zero.ToString(), stopped.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("TotalGoalsFor"));
    }

    [Fact]
    public void TimersOfTheTackleAndTheFalls()
    {
        var states = new List<bool>();
        IEnumerable<string> Commands()
        {
            foreach (var line in Play.Lines(Play.Exhibition + "stick -1 0\nwait 3.8\ntap Shoot")) yield return line;
            var player = Get<PlayerController>("Player1");
            var computer = Get<Player2Controller>("Player2");
            int onset = 0;
            // Steps 54 frames of 0.02 s (1.08 s). onset keeps the frame count from when
            // computer.YereDus first turned true.
            for (int frame = 1; frame <= 54; frame++, onset = onset > 0 || !computer.YereDus ? onset : frame) yield return "wait 0.02";
            // tackleif is still on at 1.08 s and off 0.2 s later.
            states.Add(player.tackleif);
            yield return "wait 0.2";
            states.Add(player.tackleif);
            // Runs on to 117 frames after onset, just before the computer gets up; 0.1 s later it
            // must be up.
            for (int frame = 66; frame < onset + 117; frame++) yield return "wait 0.02";
            states.Add(computer.YereDus);
            yield return "wait 0.1";
            states.Add(computer.YereDus);
            // Standing still lets the computer come and tackle player 1.
            yield return "stick 0 0";
            while (!player.YereDus) yield return "wait 0.02";
            // Player 1 stays down at least 1.45 s and is up again by 1.55 s.
            yield return "wait 1.45";
            states.Add(player.YereDus);
            yield return "wait 0.1";
            states.Add(player.YereDus);
        }
        Play.Run(Commands());
        Assert.Equal(new[] { true, false, true, false, true, false }, states);
    }

    [Fact]
    public void ChargeStartsFromTenAndStopsAtOneHundredAndFive()
    {
        var charge = new List<float>();
        IEnumerable<string> Commands()
        {
            // The tap is the tackle. 1.1 s later, with the ball, holding Shoot charges ShootTime.
            foreach (var line in Play.Lines(Play.Exhibition + "stick -1 0\nwait 3.8\ntap Shoot\nwait 1.1\nhold Shoot\nwait 0.1")) yield return line;
            charge.Add(Get<PlayerController>("Player1").ShootTime);
            yield return "wait 2";
            charge.Add(Get<PlayerController>("Player1").ShootTime);
            yield return "release Shoot";
            yield return "wait 0.5";
            charge.Add(Get<PlayerController>("Player1").ShootTime);
        }
        Play.Run(Commands());
        // The charge starts at 10 and reads 40 after 0.1 s. It tops out at 105 within 2 s and
        // drops back to 10 after the release.
        Assert.Equal(new float[] { 40, 105, 10 }, charge);
    }
}
