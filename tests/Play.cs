using System.IO;
using Xunit;

// The engine stand-in is one player loop for the process: runs take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public const string Intro = "wait 7\nclick English\nwait 2\n";
    public const string MatchTime1 = "click Settings\nwait 2\nclick Mt2\nclick Mt3\nclick Mt4\nclick Mt5\nclick SettingsBack\nwait 2\n";
    public const string Exhibition = Intro + MatchTime1 + "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 5\n";

    /// <summary>Runs the example with these typed commands, as a user would, and returns what it printed.</summary>
    public static string Run(string commands, int seed = 1)
    {
        var output = new StringWriter();
        Program.Run(new StringReader(commands), output, seed);
        return output.ToString();
    }

    /// <summary>What the run printed from the last command MARK on.</summary>
    public static string After(this string output, string mark) => output.Substring(output.LastIndexOf("> " + mark + "\n"));

    /// <summary>What the first show after the last command MARK printed.</summary>
    public static string Shown(this string output, string mark)
    {
        var start = output.IndexOf("> show\n", output.LastIndexOf("> " + mark + "\n"));
        var end = output.IndexOf("\n> ", start + 1);
        return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
    }
}
