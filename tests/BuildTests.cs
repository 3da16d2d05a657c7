using Xunit;

public class BuildTests
{
    [Fact]
    public void SplashStarts()
    {
        Game.Start("Splash");
        Assert.Equal("Splash", UnityEngine.Host.CurrentScene);
    }
}
