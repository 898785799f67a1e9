/*
 * Boots the game from its Boot scene on a fresh save and checks that, three seconds later, the
 * main menu scene is active, both after a normal start and after a failed SDK init.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests : Play
{
    [Fact]
    public void FirstRunVerifiesTheRealNameFillsTheBarAndOpensTheMenu()
    {
        Start("Boot");
        Run(3);
        Assert.True(Logged("deviceID = "));
        Assert.True(Logged("real-name verification: adult verified"));
        Assert.Equal("MainUI", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("first_real_name"));
    }

    [Fact]
    public void AFailedSdkInitStillOpensTheMenu()
    {
        LGSDKJava.SdkState.FailNextInit(-1, "network");
        Start("Boot");
        Run(3);
        Assert.True(Logged("Init Fail errCode = -1"));
        Assert.Equal("MainUI", SceneManager.GetActiveScene().name);
    }
}
