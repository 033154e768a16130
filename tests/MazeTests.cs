/*
 * Starts the example from the main menu into Maze1 for each test, drives it with movement, key,
 * touch and wait commands in game seconds, and checks what each show printed. shows[i] holds all
 * output up to and including the i-th show, so it also catches lines such as key messages printed
 * since the previous show.
 */
using System.Linq;
using Xunit;

public class MazeTests
{
    [Fact]
    public void PlayerWalksAlongItsFacingJumpsOnlyFromTheGroundAndFallsBack()
    {
        var shows = Game.Maze("axis Vertical 1", "wait 0.5", "axis Vertical 0", "show", "axis Mouse X 4.5", "wait 1", "axis Mouse X 0",
            "axis Vertical 1", "wait 0.5", "axis Vertical 0", "show", "button Jump", "wait 0.2", "show", "button Jump", "wait 0.8", "show");
        Assert.Contains("Player position (0.00, 1.00, 6.00)", shows[0]);
        // The same half second of walking after the turn moves 6 units along x with z unchanged,
        // so the turn ends facing along x.
        Assert.Contains("Player position (6.00, 1.00, 6.00)", shows[1]);
        Assert.Contains("Player position (6.00, 1.72, 6.00)", shows[2]);
        // The second Jump comes 0.2 seconds into the first, in the air, and is ignored: 1 second
        // after the first press the player is back at y 1.00.
        Assert.Contains("Player position (6.00, 1.00, 6.00)", shows[3]);
    }

    [Fact]
    public void TurningOneAndAHalfTimesWhileTimedShowsTheMousePromptFor10Seconds()
    {
        var shows = Game.Maze("touch StartTimer", "axis Mouse X 10", "wait 0.6", "axis Mouse X 0", "show", "wait 10", "show");
        Assert.Contains("Player turned 360 degrees twice", shows[0]);
        Assert.Contains("EmpathyMouseUI", shows[0]);
        Assert.DoesNotContain("EmpathyMouseUI", shows[1]);
    }

    [Fact]
    public void TimerStartsOnStartTimerCountsAndOpensTheRatingKeys()
    {
        // The 2.5 seconds before StartTimer don't count; 65.5 seconds after it the timer shows
        // 01:05, dropping the half second.
        var shows = Game.Maze("wait 2.5", "show", "touch StartTimer", "wait 65.5", "show");
        Assert.Contains("Timer text 00:00", shows[0]);
        Assert.Contains("NoMark", shows[0]);
        Assert.Contains("Timer text 01:05", shows[1]);
        Assert.Contains("YesMark", shows[1]);
    }

    [Fact]
    public void At90SecondsTheTimePromptShowsFor15SecondsAndBlocksTheKeys()
    {
        // After P and Restart the prompt must come again at 90 seconds in the new maze; it is gone
        // 15 seconds later, and only then does Alpha3 count.
        var shows = Game.Maze("touch StartTimer", "wait 90.5", "key Alpha3", "show", "key P", "click Restart", "touch StartTimer", "wait 90.5", "key Alpha3", "show",
            "wait 15", "key Alpha3", "show");
        Assert.Contains("EmpathyTimeUI", shows[0]);
        Assert.DoesNotContain("3 is pressed", shows[0]);
        Assert.Contains("EmpathyTimeUI", shows[1]);
        Assert.DoesNotContain("3 is pressed", shows[1]);
        Assert.DoesNotContain("EmpathyTimeUI", shows[2]);
        Assert.Contains("3 is pressed", shows[2]);
    }

    [Fact]
    public void TimePromptWaitsFor15SecondsWhenARatingExistsAndTheZonePromptShows()
    {
        // Alpha1 at 0 seconds gives a rating and the zone prompt is still up at 90.5 seconds, so
        // the time prompt is absent at 104.5 and shows at 105.5, 15 seconds after the 90-second
        // mark.
        var shows = Game.Maze("touch StartTimer", "key Alpha1", "wait 80.5", "touch EmpathyZone", "wait 10", "show", "wait 14", "show", "wait 1", "show", "wait 11", "show");
        Assert.Contains("EmpathyZoneUI", shows[0]);
        Assert.Contains("Timer text 01:30", shows[0]);
        Assert.DoesNotContain("EmpathyTimeUI", shows[1]);
        Assert.Contains("Timer text 01:45", shows[2]);
        Assert.Contains("EmpathyTimeUI", shows[2]);
        Assert.Contains("Timer text 01:56", shows[3]);
        Assert.DoesNotContain("EmpathyTimeUI", shows[3]);
    }

    [Fact]
    public void ZoneShowsTheTextPromptOnceAMazeAndThePictureOnEveryTouch()
    {
        var shows = Game.Maze("touch StartTimer", "key Alpha1", "wait 5", "touch EmpathyZone", "wait 7.5", "key Alpha2", "show", "key P", "click Restart",
            "touch StartTimer", "touch EmpathyZone", "show", "wait 12.5", "show", "touch EmpathyZone", "wait 5", "touch EmpathyZone", "wait 7.5", "show");
        Assert.Contains("EmpathyZoneUI", shows[0]);
        Assert.Contains("EmpathyZone2UI", shows[0]);
        // The Alpha1 lock ends at 12 seconds, so Alpha2 at 12.5 seconds is blocked by the zone
        // prompts, not by the lock.
        Assert.DoesNotContain("2 is pressed", shows[0]);
        Assert.Contains("EmpathyZoneUI", shows[1]);
        Assert.DoesNotContain("EmpathyZoneUI", shows[2]);
        Assert.DoesNotContain("EmpathyZone2UI", shows[2]);
        // Both prompts were gone 12.5 seconds after a touch, so the picture seen 25 seconds in
        // comes from the touch at 17.5, while the text stays away for the rest of this maze.
        Assert.DoesNotContain("EmpathyZoneUI", shows[3]);
        Assert.Contains("EmpathyZone2UI", shows[3]);
    }

    [Fact]
    public void RatingKeyShowsItsPanelDisablesItsButtonAndLocksTheKeysFor12Seconds()
    {
        var shows = Game.Maze("touch StartTimer", "key Alpha5", "wait 0.1", "show", "wait 12.1", "show");
        Assert.Contains("5 is pressed", shows[0]);
        Assert.Contains("SadUI", shows[0]);
        Assert.Contains("Sad interactable False", shows[0]);
        Assert.Contains("Calm interactable True", shows[0]);
        Assert.Contains("NoMark", shows[0]);
        Assert.Contains("buttons can be pressed", shows[1]);
        Assert.Contains("YesMark", shows[1]);
    }

    [Fact]
    public void RatingKeysCountOnlyWhileTimedOnceEachAndNotWhileLocked()
    {
        // Keypad1 counts as 1 and locks out the Alpha2 right after it; once the lock ends, Alpha1
        // is refused since 1 was used, and Alpha2 counts.
        var shows = Game.Maze("key Alpha1", "wait 0.1", "show", "touch StartTimer", "key Keypad1", "key Alpha2", "wait 12.5", "key Alpha1", "key Alpha2", "show");
        Assert.DoesNotContain("1 is pressed", shows[0]);
        Assert.Contains("NoMark", shows[0]);
        Assert.Single(shows[1], "1 is pressed");
        Assert.Contains("CalmUI", shows[1]);
        Assert.Equal(new[] { "1 is pressed", "buttons can be pressed", "2 is pressed" }, shows[1].Where(l => l.EndsWith("pressed")));
    }

    [Fact]
    public void FinishStopsTheTimerShowsMazeCompleteAndContinueLoadsTheResults()
    {
        var shows = Game.Maze("touch StartTimer", "wait 3.5", "touch Finish", "wait 2", "show", "click Continue", "show");
        Assert.Contains("Maze complete", shows[0]);
        Assert.Contains("MazeCompleteUI", shows[0]);
        Assert.Contains("Timer text 00:03", shows[0]);
        Assert.Contains("scene 3 Results1", shows[1]);
    }

    [Fact]
    public void OnlyAFasterFinishReplacesTheBestTime()
    {
        // The 8-second run leaves the best at 00:06; the 4-second run replaces it.
        var shows = Game.Maze("touch StartTimer", "wait 6.5", "touch Finish", "click Continue", "click Retry", "touch StartTimer", "wait 8.5", "touch Finish",
            "click Continue", "show", "click Retry", "touch StartTimer", "wait 4.5", "touch Finish", "click Continue", "show");
        Assert.Contains("Time text 00:08", shows[0]);
        Assert.Contains("BestTime text 00:06", shows[0]);
        Assert.Contains("Time text 00:04", shows[1]);
        Assert.Contains("BestTime text 00:04", shows[1]);
    }

    [Fact]
    public void PauseStopsTimeFreesTheCursorAndItsButtonsWork()
    {
        // Tab also resumes; after Restart, P pauses the new maze, and Menu returns with time scale
        // 1 and a free cursor.
        var shows = Game.Maze("key P", "show", "key Tab", "show", "key P", "click Resume", "show", "key P", "click Restart", "key P", "show", "click Menu", "show");
        Assert.Contains("PauseUI", shows[0]);
        Assert.Contains("cursor None, time scale 0, screen 1280x720 windowed, quality 0, mixer MenuMusic 0", shows[0]);
        Assert.DoesNotContain("PauseUI", shows[1]);
        Assert.Contains("cursor Locked, time scale 1, screen 1280x720 windowed, quality 0, mixer MenuMusic 0", shows[1]);
        Assert.DoesNotContain("PauseUI", shows[2]);
        Assert.Contains("PauseUI", shows[3]);
        Assert.Contains("scene 0 MainMenu", shows[4]);
        Assert.Contains("cursor None, time scale 1, screen 1280x720 windowed, quality 0, mixer MenuMusic 0", shows[4]);
    }

    [Fact]
    public void WhilePausedTheTimerAndTheKeyLockStandStill()
    {
        // None of the 20 paused seconds count: 5.5 running seconds leave the timer at 00:05 and
        // the 12-second lock on; 7 more make 12.5, past it.
        var shows = Game.Maze("touch StartTimer", "key Alpha1", "wait 5.5", "key P", "wait 20", "key P", "key Alpha2", "show", "wait 7", "key Alpha2", "show");
        Assert.Contains("Timer text 00:05", shows[0]);
        Assert.DoesNotContain("2 is pressed", shows[0]);
        Assert.Contains("2 is pressed", shows[1]);
    }

    [Fact]
    public void FpsCounterShowsTheFramesPerSecond()
    {
        Assert.Contains("FPS text 50", Game.Maze("wait 1.5", "show")[0]);
    }
}
