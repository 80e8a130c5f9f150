using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void ExhibitionMatchCountsDownThenRunsTheClockToTheEndMenu()
    {
        var output = Play.Run(Play.Intro + Play.MatchTime1 +
            "click Exhibition Match\nwait 2\nclick ExNext\nwait 2\nclick MatchStart\nwait 2.0\nshow\nwait 2.7\nshow\nwait 1.0\nshow\nwait 60\nshow\n");
        Assert.Contains("text Timer: 01:00", output.Shown("wait 2.0"));
        Assert.DoesNotContain("TouchControl", output.Shown("wait 2.0"));
        Assert.Contains("text Timer: 00:59", output.Shown("wait 2.7"));
        Assert.Contains("screens: ScoreboardTextMenu, TouchControl", output.Shown("wait 2.7"));
        Assert.Contains("text Timer: 00:58", output.Shown("wait 1.0"));
        var end = output.Shown("wait 60");
        Assert.Contains("screens: ScoreboardTextMenu, EndMenu\n", end);
        Assert.DoesNotContain("text Timer:", end);
    }
}
