/*
 * Walks the main menu as a returning player: each test opens screens through named buttons and
 * checks which panels are active, what the texts show and what is saved in PlayerPrefs. Menu seeds
 * the gold and flags before MainUI starts. Race and a scene reload check that choices made in the
 * menu carry over.
 */
using System;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The main menu and its screens: career, garage, store, options and the online menu.</summary>
public class MenuTests : Play
{
    [Fact]
    public void MenuShowsTheSavedGoldAndEscapeQuitsOnlyFromTheMainScreen()
    {
        var ui = Menu(1234);
        Assert.Equal("1234", ui.goldText.text);
        Press("UImain.UI1Airship");
        // Escape is handled on the garage screen, but it does not request quit there.
        Assert.True(Program.Act("key Escape"));
        Assert.False(Application.quitRequested);
        Press("UImain.BackBtnzong");
        Run(0.5f);
        // Back on the main screen, the same key now requests quit.
        Assert.True(Program.Act("key Escape"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EveryBackButtonReturnsWhereTheScreenCameFrom()
    {
        var ui = Menu();
        foreach (var (open, screen) in new[] { ("UI1Airship", ui.uI6Airship), ("UI1StoreButton", ui.uI4Store), ("UI1OptionsButton", ui.uI5Options), ("UI1CareerModeButton", ui.uI2CareerMode) })
        {
            Press("UImain." + open);
            Assert.True(screen.activeSelf);
            Press("UImain.BackBtnzong");
            Assert.False(screen.activeSelf);
            // Every first-level screen closes straight back to the main menu, and ui12obj stays
            // hidden.
            Assert.False(ui.ui12obj.activeSelf);
        }
        Press("UImain.UI1CareerModeButton");
        Press("UImain.UI2LevelButton");
        // Back from level select returns to the career screen, not to the menu. A second Back then
        // leaves career.
        Press("UImain.BackBtnzong");
        Assert.False(ui.uI7CareerModeChildren.activeSelf);
        Assert.True(ui.uI2CareerMode.activeSelf);
        Press("UImain.BackBtnzong");
        Assert.False(ui.uI2CareerMode.activeSelf);
        Press("UImain.UI1OnlineModeButton");
        Press("UImain.BackBtnzong");
        Assert.False(ui.ui12obj.activeSelf);
    }

    [Fact]
    public void CareerShowsThePlanetAndLoadsThePickedLevel()
    {
        var ui = Menu();
        Press("UImain.UI1CareerModeButton");
        Assert.True(ui.uI2LevelExplain[0].activeSelf);
        Press("UImain.UI2NextButton");
        Assert.True(ui.uI2LevelExplain[1].activeSelf && !ui.uI2LevelExplain[0].activeSelf);
        Press("UImain.UI2NextButton");
        // Next, Next, Last moves the planet panels 0 → 1 → 2 → 1.
        Press("UImain.UI2LastButton");
        Assert.True(ui.uI2LevelExplain[1].activeSelf);
        Press("UImain.UI2LevelButton");
        Assert.True(ui.UI7Level[1].activeSelf);
        // Level 32 is saved with 13 in guamlashu before the ship-change button appears.
        Press("UImain.UI7LevelButton", "32");
        Assert.Equal(13, PlayerPrefs.GetInt("guamlashu"));
        Assert.True(ui.uI6ChangeButton.activeSelf);
        Press("UImain.UI6ChangeShipButton");
        Run(4);
        Assert.Equal(32, PlayerPrefs.GetInt("LevelNum"));
        Assert.Equal("bingchuan", SceneManager.GetActiveScene().name);
        // The wager is derived from that value: 500 + 200 × 13 = 3100.
        Assert.Equal(500 + 200 * 13, UICombat.instance.GambleGoldMoney3);
    }

    [Fact]
    public void GarageBrowsesInALoopAndBuysAfterConfirming()
    {
        var ui = Menu(12000);
        Press("UImain.UI1Airship");
        // Up from the first ship wraps to the last. Ship names count from 1, so index 0 is
        // Modular1 and Up lands on Modular9.
        Press("UImain.UI6UpButton");
        Assert.Equal("StarSparrowModular9(Clone)", ui.temporaryship1.name);
        Press("UImain.UI6DownButton");
        Press("UImain.UI6DownButton");
        // Two Downs go 8 → 0 → 1, which is Modular2, the ship bought below as BuyAirShip1.
        Assert.Equal("StarSparrowModular2(Clone)", ui.temporaryship1.name);
        Assert.Equal("5000", ui.uI6ShowShipMoney.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Press("UImain.UI6BuyButton");
        Assert.True(ui.uI9ShipConfirm.activeSelf);
        Assert.Contains("5000", ui.uI9ShipConfirmText.text);
        // Gold is untouched until the confirm panel is accepted.
        Assert.Equal(12000, PlayerPrefs.GetInt("_gold"));
        Press("UImain.UI9ShipConfirmButton");
        // 12000 − 5000 = 7000.
        Assert.Equal(7000, PlayerPrefs.GetInt("_gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("BuyAirShip1"));

        Press("UImain.UI6DownButton");
        Press("UImain.UI6BuyButton");
        // The next ship costs more than the 7000 left, so the deficit panel opens instead of the
        // confirm panel.
        Assert.True(ui.uI8GoldDeficit.activeSelf);
        Press("UImain.UI8GoldDeficitStore");
        Assert.True(ui.uI4Store.activeSelf);
        Press("UImain.BackBtnzong");
        // Back from a store opened through the deficit panel returns to the garage.
        Assert.True(ui.uI6Airship.activeSelf);

        Press("UImain.UI6UpButton");
        Press("UImain.BackBtnzong");
        // Leaving the garage on Modular2 saves index 1, and Race then builds the player with that
        // ship.
        Assert.Equal(1, PlayerPrefs.GetInt("airshipNub"));
        Race();
        Assert.Equal("StarSparrowModular2(Clone)", Find<PlayerControl>().shipModel.name);
    }

    [Fact]
    public void UpgradesCostByLevelUpToThree()
    {
        var ui = Menu(20000);
        Press("UImain.UI1Airship");
        // Each upgrade costs double the one before: 1000, 2000, 4000, so 20000 ends at 13000.
        foreach (var cost in new[] { 1000, 2000, 4000 })
        {
            int before = PlayerPrefs.GetInt("_gold");
            Press("UImain.UI6UpLevelButton");
            Press("UImain.UI9ShipConfirmButton");
            Assert.Equal(before - cost, PlayerPrefs.GetInt("_gold"));
        }
        Assert.Equal(3, PlayerPrefs.GetInt("Ship0Level"));
        // At level 3 the upgrade button hides, the full-level mark shows and the model switches on
        // its level3 part.
        Assert.True(ui.uI6Fulllevel.activeSelf);
        Assert.False(ui.uI6UpLevelButton.activeSelf);
        Assert.True(ui.temporaryship1.GetComponent<LevelController>().level3.activeSelf);
    }

    [Fact]
    public void SkinIsUnlockedThenChosen()
    {
        var ui = Menu(1500);
        Press("UImain.UI1Airship");
        Press("UImain.UI6UnlockSkinButton");
        Press("UImain.UI9ShipConfirmButton");
        // Unlocking the skin costs 1000: 1500 − 1000 = 500.
        Assert.Equal(500, PlayerPrefs.GetInt("_gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ship0SkinUnlock"));
        Assert.True(ui.uI6SkinmeButton.activeSelf);
        Press("UImain.UI6ShipSkinmeChangeButton", "Red");
        Assert.Equal("Red", PlayerPrefs.GetString("Ship0SkinNub"));
        // The chosen skin is saved by name and applied as the material StarSparrow_Red on the
        // ship's Body.
        Assert.Equal("StarSparrow_Red", ui.temporaryship1.transform.Find("Body").GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void GoldPacksNeedTheirVideosAndTheDailyGiftPaysOnce()
    {
        var ui = Menu();
        Press("UImain.UI1StoreButton");
        Press("UImain.UI4Gold1000Button");
        // The first press only counts the video and pays nothing.
        Assert.Equal("(1/1) Get", ui.voideoText1.text);
        Assert.Equal(0, PlayerPrefs.GetInt("_gold"));
        Press("UImain.UI4Gold1000Button");
        // The second press pays 10000 and resets the counter to (0/1).
        Assert.Equal(10000, PlayerPrefs.GetInt("_gold"));
        Assert.Equal("(0/1) Get", ui.voideoText1.text);
        Press("UImain.UI4Gold3000Button");
        Press("UImain.UI4Gold3000Button");
        Press("UImain.UI4Gold3000Button");
        // Three presses of the 3000 button add 30000: 10000 + 30000 = 40000.
        Assert.Equal(40000, PlayerPrefs.GetInt("_gold"));

        Assert.False(ui.zudanglibao.activeSelf);
        Press("UImain.UI4Gold20000Button");
        Assert.Equal(60000, PlayerPrefs.GetInt("_gold"));
        // The daily gift pays 20000 once and stores today as a whole OLE Automation date in meiri.
        Assert.Equal((int)DateTime.Today.ToOADate(), PlayerPrefs.GetInt("meiri"));
        Start("MainUI");
        Run(0.1f);
        // After a reload on the same day, zudanglibao is active.
        Assert.True(UImain.instece.zudanglibao.activeSelf);
    }

    [Fact]
    public void OptionsMuteAndTextsFollowTheLanguage()
    {
        var ui = Menu();
        Press("UImain.UI1OptionsButton");
        Assert.Equal("Space Racer", ui.uI5Options.transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
        Press("UImain.UI5OptionsSilenceButton");
        Assert.Equal(0f, AudioListener.volume);
        // Muting sets volume to 0 and saves soundOff as 0. Unmuting restores volume 1 and saves
        // soundOff as 1.
        Assert.Equal(0, PlayerPrefs.GetInt("soundOff"));
        Assert.Equal(ui.uI5OptionsSilenceButtonOff, ui.uI5OptionsSilenceButton.image.sprite);
        Press("UImain.UI5OptionsSilenceButton");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("soundOff"));

        // Switching YUYANNAGE to ZH and restarting the scene swaps the title object and the
        // options texts to Chinese.
        PlayerPrefs.SetString("YUYANNAGE", "ZH");
        Start("MainUI");
        Run(1.5f);
        var title = Find<ZhorEnTille>();
        Assert.True(title.zh.activeSelf && !title.en.activeSelf);
        Press("UImain.UI1OptionsButton");
        Assert.Equal("星际竞速", UImain.instece.uI5Options.transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void OnlineStakesAndShipPick()
    {
        var ui = Menu();
        Press("UImain.UI1OnlineModeButton");
        // Stake button 1 gives 1000 and 2 gives 5000. Button 0 sets the stake back to 0, and the
        // shown text follows each time.
        foreach (var (button, stake) in new[] { (1, 1000), (2, 5000), (0, 0) })
        {
            Press("UImain.ShezhiNetjiage", button.ToString());
            Assert.Equal(stake, ui.uI3Mode1GambleMoney);
            Assert.Equal(stake.ToString(), ui.yazhuxianshu.text);
        }
        Press("UImain.NetFeiji");
        Assert.True(ui.NetButtonAir.activeSelf);
        Press("UImain.NetGamefeichuan");
        // Picking a ship in the online menu saves its index, here 0, in airshipNub.
        Assert.Equal(0, PlayerPrefs.GetInt("airshipNub"));
    }

    [Fact]
    public void OnlineRaceFillsItsRacersAndStarts()
    {
        Prefs("GameTutorial", 1); Prefs("LevelNum", 10);
        Start("Online");
        Run(0.1f);
        var ui = UICombat.instance;
        // Empties all five racer slots so that FindPlayer has to fill each one.
        Array.Clear(ui.aiplayer, 0, 5);
        Press("GameNetworkManager.FindPlayer");
        Assert.DoesNotContain(null, ui.aiplayer);
        // The start countdown is up 1.1 seconds after the racers are found.
        Run(1.1f);
        Assert.True(ui.uIStartCountDown.activeSelf);
    }
}
