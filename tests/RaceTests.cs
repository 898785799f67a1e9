/*
 * Drives whole races through the shared Play helpers. Each test loads a level with Race, then
 * either hands it to Go or presses Startgame. It advances time with Run or RunUntil and reads back
 * components, PlayerPrefs and the active scene's name. RivalAhead stages a fixed rank order that
 * the two missile tests build on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>A race from its level file to the results, and the tutorial race.</summary>
public class RaceTests : Play
{
    /// <summary>
    /// Looked up on every read rather than cached, so after a scene reload these return the new
    /// scene's objects.
    /// </summary>
    static PlayerControl Player => Object.FindObjectOfType<PlayerControl>();
    static AI[] Rivals => (AI[])Object.FindObjectsOfType(typeof(AI));

    /// <summary>
    /// Steps one frame at a time until done holds or seconds * 60 frames have passed (10 seconds
    /// allows 600 frames), then fails if done still does not hold. done is evaluated once more for
    /// the assert, so a condition that flips back after the loop exits also fails.
    /// </summary>
    static void RunUntil(System.Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Frame();
        Assert.True(done());
    }

    [Fact]
    public void LevelFilePlacesItsObjectsAndPricesTheWager()
    {
        // Level 10 with a second argument of 2; the prices and reward checked below belong to this
        // pair.
        var ui = Race(10, 2);
        var props = GameObject.Find("LoadPropPrefabFile").transform;
        var names = new List<string>();
        foreach (Transform p in props) names.Add(p.name);
        // Coins are only counted, while the other props must keep this child order; Where removes
        // the coins without reordering the rest.
        Assert.Equal(11, names.Count(n => n == "Coin"));
        Assert.Equal(new[] { "SpeedPowerup", "RollDJ", "RollDJJC", "RollDJ", "FinishLine" }, names.Where(n => n != "Coin"));
        Assert.Equal(4, GameObject.Find("LoadRocksPrefabFile").transform.childCount);
        Assert.Equal(new[] { "180", "500", "900" }, new[] { ui.GambleGoldbutton1.text, ui.GambleGoldbutton2.text, ui.GambleGoldbutton3.text });
        // 540 is three times the 180 on the first wager button, the figure the first-win test adds
        // to the saved gold.
        Assert.Equal("1st place reward: 540", ui.jiangli1.text);
        // Choosing the third button copies its 900 into the wager field.
        Press("UICombat.UIStartGambleGoldButton", "3");
        Assert.Equal("900", ui.GambleGold.text);
    }

    [Fact]
    public void PlayerAndRivalsSpawnWithTheirShips()
    {
        // With airshipNub at 0 the player flies StarSparrowModular1.
        Prefs("airshipNub", 0);
        var ui = Race(11);
        Assert.Equal("StarSparrowModular1(Clone)", Player.shipModel.name);
        // Skip(1) leaves out index 0 of aiplayer, so rivals[0] is aiplayer[1], the same racer
        // RivalAhead moves ahead.
        var rivals = ui.aiplayer.Skip(1).Select(t => t.GetComponent<AI>()).ToArray();
        Assert.Equal(new[] { "PlayerAI", "PlayerAI (1)", "PlayerAI (2)", "PlayerAI (3)" }, rivals.Select(r => r.name));
        // Level-11: Ai1 "40" is ship 4 at level 0, Ai2 "51" ship 5 at level 1.
        Assert.Equal("StarSparrowModular4(Clone)", rivals[0].shipModel.name);
        // level1 is inactive on rival 0 and active on rival 1, matching the level digit in each
        // code above.
        Assert.False(rivals[0].shipModel.GetComponent<LevelController>().level1.activeSelf);
        Assert.Equal("StarSparrowModular5(Clone)", rivals[1].shipModel.name);
        Assert.True(rivals[1].shipModel.GetComponent<LevelController>().level1.activeSelf);
    }

    [Fact]
    public void CountdownReleasesRacersWhoMoveAndRivalsSteerAroundRocks()
    {
        var ui = Race();
        // Startgame begins the countdown: at 4 seconds the player is still held, and by 5.1
        // seconds it has been released.
        Press("UICombat.Startgame");
        Run(4);
        Assert.False(Player.enabled);
        Run(1.1f);
        Assert.True(ui.uICombat.activeSelf && Player.enabled);
        Assert.All(Rivals, r => Assert.True(r.enabled));
        var rival = Rivals[0];
        // A rock 30 units straight ahead of the first rival, to see it move sideways within a
        // second.
        var rock = (GameObject)Object.Instantiate(Resources.Load("RocksPrefabFile/Rock"), rival.transform.position + new Vector3(0, 0, 30), Quaternion.identity);
        float x = rival.transform.position.x;
        // Start z of each rival, compared by index after one second; each must have gained more
        // than 0.5.
        var z = Rivals.Select(r => r.transform.position.z).ToArray();
        Run(1);
        Assert.True(Player.transform.position.z > 0.5f);
        Assert.All(Rivals.Select((r, i) => r.transform.position.z - z[i]), moved => Assert.True(moved > 0.5f));
        // The dodge is expected toward +x, more than 1 unit from where it started.
        Assert.True(rival.transform.position.x > x + 1);
    }

    [Fact]
    public void CoinsPayGoldAndCombo()
    {
        var ui = Go(Race());
        // The first coin must be collected within 10 seconds; goldText then reads 1 and
        // lianjicishu is at least 1.
        RunUntil(() => ui.gold >= 1, 10);
        Assert.Equal("1", ui.goldText.text);
        Assert.True(ui.lianjicishu >= 1);
        Assert.Null(GameObject.Find("LoadPropPrefabFile").transform.Cast<Transform>().FirstOrDefault(t => t.position.z == 50));
    }

    [Fact]
    public void SpeedPickupBoostsAndRollPickupGivesASkill()
    {
        var ui = Go(Race());
        var player = Player;
        // The speed pickup is expected within 14 seconds and adds exactly 20; a roll pickup then
        // adds one entry to jnshu within 8 seconds, and the boost runs out within 3 more.
        RunUntil(() => player.playerspeed > player.initialPlayerSpeed, 14);
        Assert.Equal(player.initialPlayerSpeed + 20, player.playerspeed);
        RunUntil(() => ui.jineng.jnshu.Count == 1, 8);
        RunUntil(() => player.playerspeed == player.initialPlayerSpeed, 3);
    }

    [Fact]
    public void ASuperMissileHitEndsASpeedRingBoost()
    {
        Go(Race());
        var player = Player;
        RunUntil(() => player.playerspeed > player.initialPlayerSpeed, 14);
        Run(1);
        // Called during a speed-ring boost; three seconds later playerspeed is 0, so the hit
        // overrides the boost instead of waiting for it to expire.
        player.SuperMisslileHit();
        Run(3);
        Assert.Equal(0, player.playerspeed);
    }

    /// <summary>Puts rival 1 well ahead, so the player ranks second with it in front.</summary>
    static AI RivalAhead(UICombat ui)
    {
        // aiplayer[1] is the first rival; after adding 30 to its zzhou, a 0.1 second run lets the
        // ranks update before they are checked.
        var leader = ui.aiplayer[1].GetComponent<AI>();
        leader.zzhou += 30;
        Run(0.1f);
        // mingci is zero-based: 0 is first place.
        Assert.Equal(0, leader.GetComponent<Mingcishezhi>().mingci);
        Assert.Equal(1, Player.GetComponent<Mingcishezhi>().mingci);
        return leader;
    }

    [Fact]
    public void MissileSkillSlowsTheRacerAhead()
    {
        var ui = Go(Race());
        var target = RivalAhead(ui);
        // Skill 1 is the only entry, so UseSkill on index 0 fires it and leaves jnshu empty.
        ui.jineng.jnshu.Add(1);
        Press("Jinengrang.UseSkill", "0");
        Assert.Empty(ui.jineng.jnshu);
        Assert.NotNull(GameObject.Find("Misslile(Clone)"));
        // Passes once the target is more than 5 below its initial speed; by then the missile
        // object is gone.
        RunUntil(() => target.aISpeed < target.initialAISpeed - 5, 5);
        Assert.Null(GameObject.Find("Misslile(Clone)"));
    }

    [Fact]
    public void SuperMissileFreezesTheLeader()
    {
        var ui = Go(Race());
        var leader = RivalAhead(ui);
        Run(1);
        // Started on the leader before the super missile is fired; the freeze must still win,
        // reaching aISpeed 0 within 5 seconds.
        leader.StartCoroutine("AccelerationBlanket");
        ui.jineng.jnshu.Add(0);
        Press("Jinengrang.UseSkill", "0");
        RunUntil(() => leader.aISpeed == 0, 5);
        Assert.Null(GameObject.Find("MisslileSuper(Clone)"));
        // The leader's z at the freeze: it must gain under 1 unit over the next 3 seconds, and
        // more than 1 once the frozen effect has ended 1.5 seconds later.
        float z = leader.transform.position.z;
        Run(3);
        Assert.True(leader.frozenParticle.activeSelf);
        Assert.True(leader.transform.position.z < z + 1);
        Run(1.5f);
        Assert.False(leader.frozenParticle.activeSelf);
        Assert.True(leader.transform.position.z > z + 1);
    }

    [Fact]
    public void BoostAndShieldSkills()
    {
        var ui = Go(Race());
        var player = Player;
        // Each UseSkill on index 0 takes the front entry, so the first press uses 2 and the
        // second, once 3 has moved to the front, uses 3.
        ui.jineng.jnshu.AddRange(new[] { 2, 3 });
        Press("Jinengrang.UseSkill", "0");
        // Skill 2 adds 10 to the initial speed and shows Danqijiasutexiao.
        Assert.Equal(player.initialPlayerSpeed + 10, player.playerspeed);
        Assert.True(player.Danqijiasutexiao.activeSelf);
        Press("Jinengrang.UseSkill", "0");
        Assert.True(player.isInvincible && player.shieldParticle.activeSelf);
        // A missile hit while shielded only removes the shield: isInvincible and the effect go
        // off, and DaojuTrue stays false.
        player.MisslileHit();
        Assert.False(player.isInvincible || player.shieldParticle.activeSelf);
        Assert.False(player.DaojuTrue);
    }

    [Fact]
    public void RolledSkillsAreAtMostTwoAndNeverAlike()
    {
        var ui = Go(Race());
        // Twenty rolls against a cap: jnshu ends with exactly two entries, and they differ.
        for (int i = 0; i < 20; i++) ui.jineng.StartRoll();
        Assert.Equal(2, ui.jineng.jnshu.Count);
        Assert.NotEqual(ui.jineng.jnshu[0], ui.jineng.jnshu[1]);
    }

    [Fact]
    public void RanksFollowTheTrack()
    {
        var ui = Go(Race());
        Run(3);
        // wanjia must be in rank order: entry i has mingci i and is no further along z than entry
        // i - 1, with ties allowed.
        for (int i = 0; i < ui.wanjia.Count; i++)
        {
            Assert.Equal(i, ui.wanjia[i].GetComponent<Mingcishezhi>().mingci);
            if (i > 0) Assert.True(ui.wanjia[i - 1].position.z >= ui.wanjia[i].position.z);
        }
    }

    [Fact]
    public void FirstWinShowsTheMedalAndPaysCoinsAndTripleWager()
    {
        // Starting from 1000 keeps the start, the collected coins and the wager payout apart in
        // the final total.
        Prefs("_gold", 1000);
        var ui = Race(10, 2);
        Press("UICombat.UIStartGambleGoldButton", "1");
        Go(ui);
        // With the rivals disabled, only the player moves, so it finishes first.
        foreach (var rival in Rivals) rival.enabled = false;
        ui.uIFinish.transform.Find("Medal").eulerAngles = new Vector3(0, 0, 30);
        // Allows up to 70 seconds for the whole course, ending when wanchengBtn is shown.
        RunUntil(() => ui.wanchengBtn.activeSelf, 70);
        Assert.Equal("Race complete", ui.TextFinsh.text);
        Assert.Equal(0, Player.GetComponent<Mingcishezhi>().mingci);
        int wager = 540;
        Assert.True(ui.gold > 0);
        // 1000 start + ui.gold coins + 540 payout; 12 coins, for example, would give 1552.
        Assert.Equal(1000 + ui.gold + wager, PlayerPrefs.GetInt("_gold"));

        // The player's own camera is the main one, and the scenery shows only what lies near it.
        var camera = Camera.main.transform;
        Assert.Equal(Player.transform, camera.parent);
        var scenery = Find<Xingqiu>();
        var planets = scenery.transform.Cast<Transform>().ToList();
        foreach (var piece in planets.Concat(scenery.airloadParent.Cast<Transform>()))
        {
            // Nothing may lie 150 or more behind the camera; a piece ahead is active exactly when
            // it is within 150 of the camera's z.
            Assert.True(piece.position.z > camera.position.z - 150);
            Assert.Equal(piece.position.z <= camera.position.z + 150, piece.gameObject.activeSelf);
        }
        Assert.Contains(planets, p => p.gameObject.activeSelf);
        // Planets are scaled unevenly, with at least two distinct x scales.
        Assert.True(planets.Select(p => p.localScale.x).Distinct().Count() > 1);

        // The medal image turns, and the medal effect stays where it shows.
        var medal = ui.uIFinish.transform.Find("Medal");
        float angle = medal.eulerAngles.z;
        Run(0.5f);
        // 45 degrees in half a second, wrapped at 360 and compared to whole degrees; from 330 it
        // should read 15.
        Assert.Equal((angle + 45) % 360, medal.eulerAngles.z, 0);
        // ScreenToWorldPoint of the medal's position must land within 0.01 units of the xunzhang
        // effect.
        Assert.True(Vector3.Distance(Camera.main.ScreenToWorldPoint(medal.position), GameObject.Find("xunzhang").transform.position) < 0.01f);

        Press("UICombat.UIFinishResetButton");
        // The reset leaves the saved gold unchanged, so the reward is counted once.
        Assert.Equal(1000 + ui.gold + wager, PlayerPrefs.GetInt("_gold"));
        Run(3);
        Assert.Equal("Space", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HittingARockEndsTheRaceInDefeat()
    {
        var ui = Go(Race());
        var player = Player;
        // A rock at x 0, 10 units ahead of the player.
        Object.Instantiate(Resources.Load("RocksPrefabFile/Rock"), new Vector3(0, 0, player.transform.position.z + 10), Quaternion.identity);
        // Defeat disables the player within 10 seconds; the results panel must still be shown 5
        // seconds later.
        RunUntil(() => !player.enabled, 10);
        Assert.Equal("Race failed", ui.TextFinsh.text);
        Assert.True(player.GetComponent<Mingcishezhi>().isdead);
        Run(5);
        Assert.True(ui.uIFinish.activeSelf);
    }

    [Fact]
    public void PauseContinueMuteRestartAndBackToTheMenu()
    {
        var ui = Go(Race());
        Press("UICombat.UICombatPauseButton");
        Assert.True(ui.uIPause.activeSelf);
        Assert.False(Player.enabled);
        Assert.All(Rivals, r => Assert.False(r.enabled));
        // Position taken while paused; a full second of frames must not change it.
        float z = Player.transform.position.z;
        Run(1);
        Assert.Equal(z, Player.transform.position.z);
        Press("UICombat.UIPauseContinueButton");
        Assert.True(Player.enabled && Rivals.All(r => r.enabled));
        Press("UICombat.UIPauseSilenceButton");
        Assert.Equal(0f, AudioListener.volume);
        Press("UICombat.UIPauseResetButton");
        Run(3);
        Assert.Equal("Space", SceneManager.GetActiveScene().name);
        Press("UICombat.UIPauseBackMainUIButton");
        Run(3);
        Assert.Equal("MainUI", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FirstRaceIsTheTutorialWhoseStepsAdvanceAndWhoseFinishEndsIt()
    {
        // Both login flags are set before MainUI starts; with them the career button shows
        // ui14obj.
        Prefs("Firstdenglu", 1); Prefs("StartDenglu", 1);
        Start("MainUI");
        Run(1.5f);
        Press("UImain.UI1CareerModeButton");
        Assert.True(UImain.instece.ui14obj.activeSelf);
        Press("UImain.JinrujiaochengGame");
        Run(3);
        Assert.Equal("GameTutorial", SceneManager.GetActiveScene().name);
        var ui = UICombat.instance;
        // 7.2 seconds in, the first tutorial step is up and the player is still held.
        Run(7.2f);
        Assert.True(ui.gameTutorialCombat.activeSelf && ui.gameTutorialCombatSteps[0].activeSelf);
        Assert.False(Player.enabled);
        // Each continue advances one step; after three the player is released and jiaochengjindu
        // is 3.
        Press("UICombat.ButtonGameTutorialContinue");
        Assert.True(ui.gameTutorialCombatSteps[1].activeSelf && !ui.gameTutorialCombatSteps[0].activeSelf);
        Press("UICombat.ButtonGameTutorialContinue");
        Press("UICombat.ButtonGameTutorialContinue");
        Assert.True(Player.enabled);
        Assert.Equal(3, PlayerPrefs.GetInt("jiaochengjindu"));
        // Finishing the tutorial race sets GameTutorial to 1, within 60 seconds.
        RunUntil(() => PlayerPrefs.GetInt("GameTutorial") == 1, 60);
    }
}
