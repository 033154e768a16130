/*
 * Drives the main menu and its settings through the example process, and checks that best times
 * and settings are read back by a later start in the same folder.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void BestTimesShowTheSavedTimeOfMaze1And0000ForMaze2()
    {
        // A fresh folder has no saved time, which shows as 00:00; after a 5.5-second run Maze1
        // shows 00:05 while the unplayed Maze2 stays at 00:00.
        var shows = Game.Play("show", "click Play", "click Start", "touch StartTimer", "wait 5.5", "touch Finish", "click Continue", "click Menu", "show");
        Assert.Contains("BestTimeMaze1 text 00:00", shows[0]);
        Assert.Contains("BestTimeMaze1 text 00:05", shows[1]);
        Assert.Contains("BestTimeMaze2 text 00:00", shows[1]);
    }

    [Fact]
    public void SceneButtonLoadsOnSubmitOnlyWhileSelected()
    {
        // With nothing selected, Submit leaves the game on Instructions1; once Start is selected,
        // Submit loads Maze1.
        var shows = Game.Play("click Play", "button Submit", "wait 0.1", "show", "select Start", "button Submit", "wait 0.1", "show");
        Assert.Contains("scene 1 Instructions1", shows[0]);
        Assert.Contains("scene 2 Maze1", shows[1]);
    }

    [Fact]
    public void SettingsPanelOpensAndClosesWithBackAndCancel()
    {
        var shows = Game.Play("button Cancel", "show", "click Settings", "show", "button Cancel", "show", "click Settings", "click Back", "show");
        Assert.DoesNotContain("SettingsPanel", shows[0]);
        Assert.Contains("SettingsPanel", shows[1]);
        Assert.DoesNotContain("SettingsPanel", shows[2]);
        Assert.DoesNotContain("SettingsPanel", shows[3]);
    }

    [Fact]
    public void SettingsApplyAreSavedAndComeBackIntoTheControls()
    {
        // Resolution 1 is the second of the stub screen's two modes, 1920x1080, and FOV 2 the
        // third option, 90; the last show reads these back into the controls.
        var shows = Game.Play("click Settings", "set Volume -20", "set Fullscreen 1", "set Resolution 1", "set Graphics 2", "set FOV 2", "show",
            "click Play", "click Start", "show", "key P", "click Menu", "click Settings", "show");
        Assert.Contains("cursor None, time scale 1, screen 1920x1080 full screen, quality 2, mixer MenuMusic -20", shows[0]);
        Assert.Contains("Main Camera field of view 90", shows[1]);
        Assert.Contains("Volume value -20", shows[2]);
        Assert.Contains("Fullscreen on True", shows[2]);
        Assert.Contains("Resolution value 1 of 1280x720 60Hz,1920x1080 60Hz", shows[2]);
        Assert.Contains("Graphics value 2 of Low,Medium,High", shows[2]);
        Assert.Contains("FOV value 2 of 60,75,90", shows[2]);
    }

    [Fact]
    public void QuitEndsTheGameFromTheMenuAndThePauseMenu()
    {
        var menu = Game.Play("click Quit", "show");
        var maze = Game.Maze("key P", "click Quit", "show");
        // Quit ends the process before the show runs, so no cursor line is printed and the whole
        // output is one part.
        Assert.Equal(new[] { "75", "Game has been closed by user." }, menu[0]);
        Assert.Single(maze);
        Assert.Contains("Game has been closed by user.", maze[0]);
    }

    [Fact]
    public void BestTimesAndSettingsLastToTheNextStart()
    {
        // Both runs share one folder, so the second start reads what the first saved: the
        // 7.5-second best, volume -30 and FOV option 0, which is 60.
        string folder = Game.NewFolder();
        Game.PlayIn(folder, "click Settings", "set Volume -30", "set FOV 0", "click Play", "click Start", "touch StartTimer", "wait 7.5", "touch Finish");
        var shows = Game.PlayIn(folder, "show", "click Settings", "show", "click Play", "click Start", "show");
        Assert.Contains("BestTimeMaze1 text 00:07", shows[0]);
        Assert.Contains("Volume value -30", shows[1]);
        Assert.Contains("FOV value 0 of 60,75,90", shows[1]);
        Assert.Contains("Main Camera field of view 60", shows[2]);
    }
}
