/*
 * Follows one session from Maze1 through its results, Restart, Retry and Next into Maze2 and its
 * results, then back to the menu.
 */
using Xunit;

public class ResultsTests
{
    [Fact]
    public void ResultsShowTimeBestAndLevelAndTheirButtonsLoadTheirScenes()
    {
        var shows = Game.Maze("touch StartTimer", "wait 3.5", "touch Finish", "click Continue", "show", "click Restart", "show",
            "touch Finish", "click Continue", "click Retry", "show", "touch Finish", "click Continue", "click Next", "show",
            "click Start", "touch StartTimer", "wait 2.5", "touch Finish", "click Continue", "show", "click Menu", "show");
        Assert.Contains("scene 3 Results1", shows[0]);
        Assert.Contains("Time text 00:03", shows[0]);
        Assert.Contains("BestTime text 00:03", shows[0]);
        Assert.Contains("Level text 1", shows[0]);
        // The runs after Restart and Retry never touch StartTimer, yet Finish and Continue still
        // lead on to the results.
        Assert.Contains("scene 2 Maze1", shows[1]);
        Assert.Contains("scene 2 Maze1", shows[2]);
        Assert.Contains("scene 4 Instructions2", shows[3]);
        Assert.Contains("scene 6 Results2", shows[4]);
        Assert.Contains("Time text 00:02", shows[4]);
        Assert.Contains("Level text 2", shows[4]);
        Assert.DoesNotContain("Next interactable True", shows[4]);
        Assert.Contains("scene 0 MainMenu", shows[5]);
    }
}
