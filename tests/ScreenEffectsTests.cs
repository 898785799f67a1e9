/*
 * Checks small menu and race behaviours in the host's scenes: press effects, blinking hints,
 * pulses and spinners, followers, path moves, rank rows, card snapping and the text gradient. Most
 * tests open the menu or a race, run a fixed span of frames, then read transforms, colours or
 * active flags. ClickReading lets a test observe a button in the middle of a press by hooking the
 * button's own EventTrigger.
 */
using System.Collections.Generic;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's and race's own small behaviours, on the host's scenes.</summary>
public class ScreenEffectsTests : Play
{
    /// <summary>A click on the named object, returning what its own pointer-down handler left to read.</summary>
    T ClickReading<T>(string name, System.Func<GameObject, T> read)
    {
        // Appends a PointerDown entry after the object's existing ones. EventTrigger runs its
        // entries in list order, so read sees the state the object's own handlers just set, before
        // the same click's pointer-up. The target must have an EventTrigger, and the probe stays
        // attached afterwards.
        var target = GameObject.Find(name);
        T seen = default;
        var probe = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        probe.callback.AddListener(_ => seen = read(target));
        target.GetComponent<EventTrigger>().triggers.Add(probe);
        Press("click", name);
        return seen;
    }

    [Fact]
    public void ButtonPressEffectsFollowPointerDownAndUp()
    {
        Menu();
        var glow = GameObject.Find("CareerButton").transform.Find("Image");
        // The glow is on while pressed and off after release, left faded and enlarged.
        Assert.True(ClickReading("CareerButton", _ => glow.gameObject.activeSelf));
        Assert.False(glow.gameObject.activeSelf);
        Assert.True(glow.GetComponent<Image>().color.a < 0.1f && glow.localScale.x > 1f);

        // The text's red is 0.59 during the press, to two places, and back to 1 after.
        Assert.Equal(0.59f, ClickReading("OnlineButton", go => go.transform.Find("Text").GetComponent<Text>().color.r), 2);
        Assert.Equal(1f, GameObject.Find("OnlineButton").transform.Find("Text").GetComponent<Text>().color.r);

        Press("UImain.UI1Airship");
        Run(0.1f);
        // The back button's image is 1.3 wide during the press and 1 after.
        Assert.Equal(1.3f, ClickReading("BackButton", go => go.transform.Find("Image").localScale.x), 3);
        Assert.Equal(1f, GameObject.Find("BackButton").transform.Find("Image").localScale.x);
    }

    [Fact]
    public void TutorialHintBlinksUntilItsPanelCloses()
    {
        Prefs("GameTutorial", 0);
        Menu();
        Prefs("GameTutorial", 0);
        Press("UImain.UI1CareerModeButton");
        var hint = Find<Uijiaocheng1>().dsadsa;
        var seen = new List<bool>();
        // Four samples 0.3 seconds apart must catch both states of the blink.
        for (int i = 0; i < 4; i++) { seen.Add(hint.activeSelf); Run(0.3f); }
        Assert.Contains(true, seen);
        Assert.Contains(false, seen);
        Press("UImain.UI14BackButton");
        // The hint's state at the moment of closing must hold for the next 0.7 seconds.
        bool after = hint.activeSelf;
        Run(0.7f);
        Assert.Equal(after, hint.activeSelf);
    }

    [Fact]
    public void WaitingDotsGrowEveryHalfSecond()
    {
        Menu();
        Press("UImain.UI1OnlineModeButton");
        var text = Find<WaitUIshezhi>().dengdai;
        Assert.Equal("Waiting", text.text);
        // Two half-second steps, with 0.05 to spare, add two dots.
        Run(1.05f);
        Assert.Equal("Waiting..", text.text);
    }

    [Fact]
    public void PulsesFadeTheirImagesAndScale()
    {
        Menu();
        var label = GameObject.Find("PressStart").transform.Find("ImageBJ").GetComponent<Text>();
        var glow = Find<Fangdasuoxiao>().GetComponent<Image>();
        var alphas = new List<float>();
        var scales = new List<float>();
        // 25 samples over 2.5 seconds; alpha and scale must each go above 0.9 and below 0.1.
        for (int i = 0; i < 25; i++) { Run(0.1f); alphas.Add(label.color.a); scales.Add(glow.transform.localScale.x); }
        Assert.Contains(alphas, a => a > 0.9f);
        Assert.Contains(alphas, a => a < 0.1f);
        Assert.Contains(scales, s => s > 0.9f);
        Assert.Contains(scales, s => s < 0.1f);
    }

    [Fact]
    public void FollowersAndSpinnersTrackTheirTargets()
    {
        Menu();
        var light = Find<Floowcam>();
        // The light's offset from its target; after a 5 unit x move and 0.05 seconds it is back at
        // exactly that offset.
        var offset = light.transform.position - light.target.transform.position;
        light.target.transform.position += new Vector3(5, 0, 0);
        Run(0.05f);
        Assert.Equal(light.target.transform.position + offset, light.transform.position);

        var spinner = new GameObject("Spinner");
        spinner.AddComponent<rotation>();
        var planet = new GameObject("Planet");
        planet.AddComponent<Xuanzhuang>().speed = 90;
        Run(1f);
        // rotation must reach 20 degrees in a second with no settings; Xuanzhuang reaches its
        // speed of 90.
        Assert.Equal(20f, spinner.transform.eulerAngles.y, 0);
        Assert.Equal(90f, planet.transform.eulerAngles.y, 0);

        // The garage's ship turns with a drag, on top of its own 20 degrees a second (14 frames of the drag).
        Press("UImain.UI1Airship");
        var ship = UImain.instece.airShip.transform;
        float before = ship.eulerAngles.y;
        Program.Act("drag 500 800 550 800");
        // before minus after, plus 360, mod 360 measures the turn in the decreasing direction and
        // stays positive if the angle crosses 0.
        Assert.Equal(104.7f, (before - ship.eulerAngles.y + 360) % 360, 1);
    }

    [Fact]
    public void RaceSceneryFollowsAndWatchesThePlayer()
    {
        var ui = Go(Race());
        Run(2);
        var player = Find<PlayerControl>().transform;
        var background = Find<Beijingzhuan>().zheg;
        // zheg follows the player in z, to one decimal.
        Assert.Equal(player.position.z, background.position.z, 1);
        var watcher = Find<Xiangjigensui>().transform;
        // Xiangjigensui must face the player to within 1 degree.
        Assert.True(Vector3.Angle(watcher.forward, player.position - watcher.position) < 1);
    }

    [Fact]
    public void ShipGlidesToTheNextPlanetInOneSecond()
    {
        Menu();
        var path = Find<MoveShipPath>();
        Press("MoveShipPath.NextPosition");
        Run(0.5f);
        // Halfway through, the ship has not arrived; after 1.05 seconds it, thisPosition and the
        // camera have all reached entry 1.
        Assert.NotEqual(path.shipPaths[1].transform.position, path.ship.transform.position);
        Run(0.55f);
        Assert.Equal(1, path.thisPosition);
        Assert.Equal(path.shipPaths[1].transform.position, path.ship.transform.position);
        Assert.Equal(path.cameraPaths[1].transform.position, path.shipCamera.transform.position);
    }

    [Fact]
    public void RankRowSlidesWhenTheRankChanges()
    {
        var ui = Race();
        Press("UICombat.Startgame");
        Run(0.1f);
        var rank = Find<PlayerControl>().GetComponent<Mingcishezhi>();
        Assert.Equal(0, rank.mingci);
        // Moving the player 50 back sets iszhixing while the row moves; 0.3 seconds later it is
        // last, mingci 4 of five, and its row sits at mingciPos[4].
        rank.transform.position -= new Vector3(0, 0, 50);
        Run(0.05f);
        Assert.True(rank.iszhixing);
        Run(0.3f);
        Assert.Equal(4, rank.mingci);
        Assert.Equal(ui.mingciPos[4].position, ui.mingciUI[rank.playerID].position);
    }

    [Fact]
    public void LevelCardsSnapToTheNearestCardOnRelease()
    {
        Menu();
        Press("UImain.UI1CareerModeButton");
        Press("UImain.UI2LevelButton");
        var cards = Find<UI2TollgateChange>();
        // Released at 0.33, the scrollbar must settle at 0.3 within a second.
        cards.m_Scrollbar.value = 0.33f;
        Program.Act("touch 500 500");
        Run(1);
        Assert.Equal(0.3f, cards.m_Scrollbar.value, 3);
    }

    [Fact]
    public void SceneNodesAreBuiltOneEveryThirdOfASecond()
    {
        Menu();
        var nodes = Find<LoadSceneNode>();
        Run(2.5f);
        // One node per third of a second gives 8 children by 2.5 seconds (at 0, 1/3, … 7/3); they
        // stay inactive until Loadstart2.
        Assert.Equal(8, nodes.pa2.childCount);
        Assert.Equal("Planet_1(Clone)", nodes.pa2.GetChild(0).name);
        Assert.False(nodes.pa2.GetChild(0).gameObject.activeSelf);
        nodes.Loadstart2();
        Assert.True(nodes.pa2.GetChild(7).gameObject.activeSelf);
    }

    [Fact]
    public void GradientColoursAQuadFromBottomToTop()
    {
        var go = new GameObject("Label");
        go.AddComponent<Text>();
        var gradient = go.AddComponent<Gradient>();
        var quad = new List<UIVertex>();
        // The vertices span y 0 to 100, plus one at y 25.
        foreach (var y in new[] { 0f, 100f, 100f, 100f, 0f, 0f }) quad.Add(new UIVertex { position = new Vector3(0, y, 0) });
        quad.Add(new UIVertex { position = new Vector3(0, 25, 0) });
        var helper = new VertexHelper();
        helper.AddUIVertexTriangleStream(quad);
        gradient.ModifyMesh(helper);
        var coloured = new List<UIVertex>();
        helper.GetUIVertexStream(coloured);
        // Red follows height: 0 at the bottom, 255 at the top, and 63 a quarter of the way up,
        // where 0.25 × 255 is 63.75.
        Assert.Equal(0, coloured[0].color.r);
        Assert.Equal(255, coloured[1].color.r);
        Assert.Equal(63, coloured[6].color.r);
    }

    [Fact]
    public void RaceCameraTakesTheColourOfItsScene()
    {
        Race(20);
        var camera = Find<PlayerBeijingcaollser>().GetComponent<Camera>();
        Assert.Equal("haungtu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
        // Level 20 loads haungtu, whose race camera clears to a solid colour with red at 239/255.
        Assert.Equal(239 / 255f, camera.backgroundColor.r, 3);
    }
}
