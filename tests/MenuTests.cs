using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLoadsSceneOneAfterTwoSeconds()
    {
        Start(Scenes.Splash);
        Play("wait 1.9");
        Assert.Equal(Scenes.Splash, Application.loadedLevel);
        Play("wait 0.2");
        Assert.Equal(Scenes.Game, Application.loadedLevel);
    }
}
