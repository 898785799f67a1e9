/*
 * Drives the Kit scene's shop items, power-ups, level sections and tweens by pressing named
 * targets and letting time run, then checks saved prefs, logged lines and object state. Tests that
 * need saved values set them with Prefs before calling Kit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The item and level kit on the host's Kit scene: shop items, power-ups, level sections, and SimpleTween.</summary>
public class KitTests : Play
{
    void Kit()
    {
        Start("Kit");
        Run(0.1f);
    }

    /// <summary>
    /// Reads the first Text under the named item, which shows ACTIVE for the chosen skin and is
    /// empty for the others.
    /// </summary>
    static string Status(string item) => GameObject.Find(item).GetComponentInChildren<Text>().text;

    [Fact]
    public void BonusCreditsArePaidTimesTheOwnedMultiplier()
    {
        Prefs("_gold", 100);
        Prefs("ShopItemdouble", 1);
        Kit();
        Press("PowerupCollectable.OnCollected");
        Press("BonusCredits.ApplyPowerup");
        GameManager.SetCreditMultiplier(1);
        // With ShopItemdouble owned, the 500 bonus is paid twice: 100 + 500 × 2 = 1100. Resetting
        // the multiplier to 1 on the line above leaves this already-paid total unchanged.
        Assert.Equal(1100, PlayerPrefs.GetInt("_gold"));
        Assert.True(Logged("Info: Bonus credits +500"));
        Assert.Null(Find<BonusCredits>());
    }

    [Fact]
    public void ActivatedSkinIsTheOneItsMenuItemShowsActive()
    {
        Kit();
        Press("click", "RedSkinItem");
        Assert.Equal("ACTIVE", Status("RedSkinItem"));
        Assert.Equal("", Status("BlueSkinItem"));
        Press("click", "BlueSkinItem");
        Assert.Equal("", Status("RedSkinItem"));
        Assert.Equal("ACTIVE", Status("BlueSkinItem"));
    }

    [Fact]
    public void SectionStartRaisesTheSpeedAndShowsItsMessages()
    {
        Kit();
        float speed = GameManager.Player.speed;
        Press("SpeedIncreaser.OnSectionStarted");
        Press("SectionMessage.OnSectionStarted");
        // Section start raises the player's speed by 10%, compared to three decimal places.
        Assert.Equal(speed * 1.1f, GameManager.Player.speed, 3);
        Assert.True(Logged("Info: Speed Increased!"));
        Run(0.9f);
        // The asteroid message comes late: it is absent 0.9 seconds after the section starts and
        // present by 1.1.
        Assert.False(Logged("Info: Asteroid field ahead"));
        Run(0.2f);
        Assert.True(Logged("Info: Asteroid field ahead"));
    }

    [Fact]
    public void ConstantSectionPlacesBlocksThatSlideAndCompletesAfterItsLength()
    {
        Kit();
        var section = Find<ConstantSection>();
        var block = section.GenerateBlock(3, 40);
        Assert.Equal(new Vector3(3, 0, 40), block.transform.position);
        // Completion counts rows started: three rows complete the section, and Reset makes it
        // incomplete again.
        for (int row = 0; row < 3; row++)
        {
            Assert.False(section.IsCompleted());
            section.StartNewBlockRow(40 + row);
        }
        Assert.True(section.IsCompleted());
        section.Reset();
        Assert.False(section.IsCompleted());

        var heights = new System.Collections.Generic.HashSet<float>();
        // Forty samples a tenth of a second apart, rounded to two decimals. More than ten distinct
        // heights, all between 0 and 1, show that the block moves within that band.
        for (int i = 0; i < 40; i++) { Run(0.1f); heights.Add((float)System.Math.Round(block.transform.localPosition.y, 2)); }
        Assert.True(heights.Count > 10);
        Assert.All(heights, y => Assert.InRange(y, 0f, 1f));
        // With a zero speed multiplier the block must stay where it is.
        GameManager.Player.SpeedMultiplier = 0;
        var height = block.transform.localPosition.y;
        Run(1);
        Assert.Equal(height, block.transform.localPosition.y);
    }

    /// <summary>
    /// Cuts the "[tween] " prefix (8 characters), the kind and the space after it. For kind float,
    /// "[tween] float 0.50" loses 9 + 5 = 14 characters, leaving "0.50".
    /// </summary>
    System.Collections.Generic.List<string> Tweened(string kind) =>
        log.Where(l => l.StartsWith("[tween] " + kind + " ")).Select(l => l.Substring(9 + kind.Length)).ToList();

    [Fact]
    public void TweensSetTheStartAtOnceAndReachTheEndAfterTheDuration()
    {
        Kit();
        Press("click", "TweenButton");
        Assert.Equal("0.00", Tweened("float")[0]);
        Assert.Equal("0", Tweened("int")[0]);
        Run(0.6f);
        var floats = Tweened("float");
        var ints = Tweened("int");
        Assert.Contains("0.50", floats);
        Assert.Equal("1.00", floats[floats.Count - 1]);
        // After 0.6 seconds the int tween's last two logged values are 9 and 10, so it ends on 10.
        Assert.Equal(new[] { "9", "10" }, ints.Skip(ints.Count - 2));
    }
}
