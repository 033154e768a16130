/*
 * Checks the AudioManager's music across scenes through the example process, and its unknown-name
 * warning by calling Program.Main inside the test's own process.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class MusicTests
{
    [Fact]
    public void ThemePlaysInTheMenuPausesInAMazeAndOneAudioManagerLives()
    {
        var shows = Game.Play("show", "click Play", "click Start", "show", "key P", "click Menu", "show");
        Assert.Contains("AudioManager Theme playing", shows[0]);
        Assert.Contains("AudioManager Theme paused", shows[1]);
        Assert.Equal(new[] { "AudioManager Theme playing" }, shows[2].Where(l => l.StartsWith("AudioManager")));
    }

    // The game started in this process, with no commands; then a script asks for a sound no Sound has.
    [Fact]
    public void PlayOfAnUnknownNameLogsAWarningAndPlaysNothing()
    {
        // Saves go to a fresh folder and empty input gives the game no commands; Main returns, and
        // the AudioManager instance it left is then called directly.
        Directory.SetCurrentDirectory(Game.NewFolder());
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(""));
        Console.SetOut(output);
        Program.Main();
        AudioManager.instance.Stop("Theme");
        AudioManager.instance.Play("Wind");
        Assert.EndsWith("Warning: Sound Wind doesn't exist" + Environment.NewLine, output.ToString());
        Assert.False(AudioManager.instance.sounds[0].source.isPlaying);
    }
}
