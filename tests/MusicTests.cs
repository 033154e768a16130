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
}
