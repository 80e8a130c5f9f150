using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one player loop for the process: runs take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public const string Intro = "wait 7\nclick English\nwait 2\n";
    public const string MatchTime1 = "click Settings\nwait 2\nclick Mt2\nclick Mt3\nclick Mt4\nclick Mt5\nclick SettingsBack\nwait 2\n";
    public const string Exhibition = Intro + MatchTime1 + "click Exhibition Match\nwait 2\nswipe Team2 1\nclick ExNext\nwait 2\nclick MatchStart\nwait 5\n";

    /// <summary>Runs the example with these typed commands, as a user would, and returns what it printed.</summary>
    public static string Run(string commands, int seed = 1) => Run(Lines(commands), seed);

    public static IEnumerable<string> Lines(string commands) => commands.Split('\n');

    /// <summary>The same, with commands that are typed one at a time, each after the one before has run.</summary>
    public static string Run(IEnumerable<string> commands, int seed = 1)
    {
        var output = new StringWriter();
        Program.Run(new Typed(commands.GetEnumerator()), output, seed);
        return output.ToString();
    }

    class Typed(IEnumerator<string> lines) : TextReader
    {
        public override string ReadLine() => lines.MoveNext() ? lines.Current : null;
    }

    /// <summary>
    /// A player at the stick and the Shoot button for SECONDS of play, looking at the pitch a tenth of
    /// a second at a time: runs at the free ball, tackles the computer when it has it, and with the
    /// ball runs at the Team2 goal and shoots.
    /// </summary>
    public static IEnumerable<string> Player1(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f)
        {
            var me = GameObject.Find("Player1").transform;
            var other = GameObject.Find("Player2").transform;
            var ball = GameObject.Find("Ball").transform;
            var target = ball.parent == null ? ball.position : ball.parent.parent == me ? new Vector3(-20, 0, 0) : other.position;
            var way = new Vector3(target.x - me.position.x, 0, target.z - me.position.z).normalized;
            yield return $"stick {way.x:0.00} {way.z:0.00}";
            if (ball.parent != null && ball.parent.parent == other && Vector3.Distance(me.position, other.position) < 2.5f)
                foreach (var line in new[] { "hold Shoot", "wait 0.1", "release Shoot" }) yield return line;
            else if (ball.parent != null && ball.parent.parent == me && me.position.x < 5)
                foreach (var line in new[] { "hold Shoot", "wait 0.3", "release Shoot" }) yield return line;
            yield return "wait 0.1";
        }
    }

    /// <summary>What the run printed from the last command MARK on.</summary>
    public static string After(this string output, string mark) => output.Substring(output.LastIndexOf("> " + mark + "\n"));

    /// <summary>What the first show after the last command MARK printed.</summary>
    public static string Shown(this string output, string mark)
    {
        var start = output.IndexOf("> show\n", output.LastIndexOf("> " + mark + "\n"));
        var end = output.IndexOf("\n> ", start + 1);
        return end < 0 ? output.Substring(start) : output.Substring(start, end + 1 - start);
    }
}
