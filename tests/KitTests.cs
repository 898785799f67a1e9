using System.Collections.Generic;
using SimpleTween;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The item and level kit: shop items, power-ups, level sections, and SimpleTween.</summary>
public class KitTests : Play
{
    static T Inactive<T>(string name, System.Action<T> set) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        set(c);
        go.SetActive(true);
        return c;
    }

    [Fact]
    public void BonusCreditsArePaidTimesTheOwnedMultiplier()
    {
        Prefs("_gold", 100);
        Prefs("ShopItemdouble", 1);
        Inactive<CreditMultiplier>("Multiplier", m => m.itemID = "double");
        var bonus = new GameObject("Bonus").AddComponent<BonusCredits>();
        bonus.infoText = "Bonus";
        bonus.ApplyPowerup();
        GameManager.SetCreditMultiplier(1);
        Assert.Equal(1100, PlayerPrefs.GetInt("_gold"));
        Assert.True(Logged("Info: Bonus +500"));
        Engine.Frame();
        Assert.True(bonus == null);
    }

    [Fact]
    public void ActivatedSkinIsTheOneItsMenuItemShowsActive()
    {
        var red = Inactive<ShipSkin>("Red", s => s.itemID = "red");
        var blue = Inactive<ShipSkin>("Blue", s => s.itemID = "blue");
        var items = new List<ShipSkinMenuItem>();
        foreach (var skin in new ShopItem[] { red, blue })
            items.Add(Inactive<ShipSkinMenuItem>("Item", i => { i.item = skin; i.statusText = i.gameObject.AddComponent<Text>(); }));
        red.OnActivated();
        Engine.Frame();
        Assert.Equal("ACTIVE", items[0].statusText.text);
        Assert.Equal("", items[1].statusText.text);
        blue.OnActivated();
        items.ForEach(i => i.UpdateStatus());
        Assert.Equal("", items[0].statusText.text);
        Assert.Equal("ACTIVE", items[1].statusText.text);
    }

    [Fact]
    public void SectionStartRaisesTheSpeedAndShowsItsMessages()
    {
        Race();
        var section = new GameObject("Section");
        var faster = section.AddComponent<SpeedIncreaser>();
        var message = section.AddComponent<SectionMessage>();
        message.message = "Asteroids ahead";
        float speed = GameManager.Player.speed;
        faster.OnSectionStarted();
        message.OnSectionStarted();
        Assert.Equal(speed * 1.1f, GameManager.Player.speed, 3);
        Assert.True(Logged("Info: Speed Increased!"));
        Run(0.9f);
        Assert.False(Logged("Info: Asteroids ahead"));
        Run(0.2f);
        Assert.True(Logged("Info: Asteroids ahead"));
    }

    [Fact]
    public void ConstantSectionPlacesBlocksAndCompletesAfterItsLength()
    {
        var section = new GameObject("Section").AddComponent<ConstantSection>();
        section.block = (GameObject)Resources.Load("prefab/Coin");
        var block = section.GenerateBlock(3, 40);
        Assert.Equal(new Vector3(3, 0, 40), block.transform.position);
        Assert.Equal("Coin(Clone)", block.name);
        for (int row = 0; row < 3; row++)
        {
            Assert.False(section.IsCompleted());
            section.StartNewBlockRow(40 + row);
        }
        Assert.True(section.IsCompleted());
        section.Reset();
        Assert.False(section.IsCompleted());
    }

    [Fact]
    public void SlideMotionMovesWithThePlayersSpeed()
    {
        Race();
        var slider = new GameObject("Slider").AddComponent<SlideMotion>();
        var seen = new HashSet<float>();
        for (int i = 0; i < 40; i++) { Run(0.1f); seen.Add((float)System.Math.Round(slider.transform.localPosition.y, 2)); }
        Assert.True(seen.Count > 10);
        Assert.All(seen, y => Assert.InRange(y, 0f, 1f));
        GameManager.Player.SpeedMultiplier = 0;
        var y = slider.transform.localPosition.y;
        Run(1);
        Assert.Equal(y, slider.transform.localPosition.y);
    }

    [Fact]
    public void TweensSetTheStartAtOnceAndReachTheEndAfterTheDuration()
    {
        float f = -1;
        var ints = new List<int>();
        Vector3 v = Vector3.zero;
        Color c = Color.black;
        new TweenFloat(x => f = x, 2, 4, 1);
        new TweenInt(ints.Add, 0, 10, 1);
        new TweenVector3(x => v = x, Vector3.zero, new Vector3(2, 4, 6), 0.5f);
        new TweenColor(x => c = x, Color.black, Color.white, 0.5f);
        Assert.Equal(2, f);
        Assert.Equal(0, ints[0]);
        Run(0.5f);
        Assert.Equal(3, f, 1);
        Assert.Equal(new Vector3(2, 4, 6), v);
        Assert.Equal(1f, c.g);
        Run(0.6f);
        Assert.Equal(4, f);
        Assert.Equal(10, ints[ints.Count - 1]);
        Assert.Equal(9, ints[58]);
    }
}
