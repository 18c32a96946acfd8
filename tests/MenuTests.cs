/*
 * Drives the splash, menu and shop scenes through scripted steps, then checks PlayerPrefs, UI
 * text, which objects are shown and the loaded level. Each test seeds PlayerPrefs through Start,
 * advances time or clicks through Play, and then asserts, and NoErrors ends most of them. Shown
 * and TextOf look objects up by name in the active scene, so renaming an object breaks the lookup.
 * Lines in the seen log are matched by suffix, so only the end of each logged line matters.
 */
using System.Linq;
using Facebook;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// GameObject.Find returns only active objects, so false here means the object is either absent
    /// or inactive.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    static string TextOf(string name) => Get<Text>(name).text;

    [Fact]
    public void SplashLoadsSceneOneAfterTwoSeconds()
    {
        Start(Scenes.Splash);
        // Waiting 1.9 s keeps the splash, and 0.2 s more (2.1 s in all) must have switched scenes,
        // which brackets a two-second delay without pinning the exact frame.
        Play("wait 1.9");
        Assert.Equal(Scenes.Splash, Application.loadedLevel);
        Play("wait 0.2");
        Assert.Equal(Scenes.Game, Application.loadedLevel);
    }

    [Fact]
    public void MenuAndGameFadeInPanelsHideAfterTheirDelay()
    {
        Start(Scenes.Menu);
        // The menu panel must still be up at 0.9 s and gone by 1.1 s, and sptolight and the sound
        // manager's playback turn on within the same window.
        Play("wait 0.9");
        Assert.True(Shown("fadeinPanel"));
        Assert.False(Shown("sptolight"));
        Assert.False(Get<AudioSource>("soundManager").isPlaying);
        Play("wait 0.2");
        Assert.False(Shown("fadeinPanel"));
        Assert.True(Shown("sptolight"));
        Assert.True(Get<AudioSource>("soundManager").isPlaying);
        NoErrors();

        Start(Scenes.Game);
        // The game scene's panel has a shorter window: it is present at 0.4 s and hidden by 0.6 s.
        Play("wait 0.4");
        Assert.True(Shown("fadeinPanel"));
        Play("wait 0.2");
        Assert.False(Shown("fadeinPanel"));
        NoErrors();
    }

    [Fact]
    public void NewGameAndContinueStoreGameModeAndLoadSceneTwo()
    {
        // GameMode is seeded with the opposite of the value each button should store, so a button
        // that left it untouched would fail.
        Start(Scenes.Menu, ("GameMode", 1));
        Play("wait 0.1", "click New Game");
        Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
        Assert.Equal(Scenes.Tutorial, Application.loadedLevel);
        NoErrors();

        Start(Scenes.Menu, ("GameMode", 0));
        Play("wait 0.1", "click Continue");
        // The -1 default makes a missing key fail instead of reading as 0.
        Assert.Equal(1, PlayerPrefs.GetInt("GameMode", -1));
        Assert.Equal(Scenes.Tutorial, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void HighScoresScreenShowsStoredBests()
    {
        // highScoreText is expected to match the int HighScore key (12345), not the float
        // HighestScore.
        Start(Scenes.Menu, ("HighScore", 12345), ("HighestScore", 999f), ("WaveNumber", 42f),
            ("HighestAccuracy", 87.6f), ("HighestTimeDisplay", "05:30"), ("HighestEnemies", 310f),
            ("HighestWaveStreak", 6f), ("HighestCoinsCollected", 900f), ("HighestCombo", 17f), ("HighestNearMiss", 4f));
        Play("wait 0.1");
        Assert.Equal("12345", TextOf("highScoreText"));
        Assert.Equal("42", TextOf("highestWaveText"));
        Assert.Equal("05:30", TextOf("timePlayed"));
        Assert.Equal("310", TextOf("enemiesDestroyed"));
        // A stored 87.6 is expected as 88%, so accuracy is rounded, not truncated.
        Assert.Equal("88%", TextOf("accuracy"));
        Assert.Equal("6", TextOf("waveStreak"));
        Assert.Equal("900", TextOf("coinsCollected"));
        Assert.Equal("17", TextOf("Combo"));
        Assert.Equal("4", TextOf("NearMiss"));
        NoErrors();
    }

    [Fact]
    public void HighScoresButtonTriggersTheSlideIn()
    {
        Start(Scenes.Menu);
        Play("wait 0.1");
        Play("click High Scores");
        // Assert.Single needs exactly one matching trigger line, so an animation that fired twice
        // also fails.
        Assert.Single(seen, l => l.EndsWith("trigger HighScoresPanel: HighscoreMoveIn"));
        NoErrors();
    }

    [Fact]
    public void AchievementsScreenShowsRankTierBarsAndLocks()
    {
        // a1+a2+a3 = 11, a5 = 4, a6 = 6: rank 21, tier o3, 3 into it.
        Start(Scenes.Menu, ("a1", 1), ("a2", 1), ("a3", 1), ("a5", 1), ("a6", 1), ("TotalEnemies0", 45f));
        Play("wait 0.1");
        var ui = Get<acheivementsUI>("AchievementsPanel");
        Assert.Equal("21", TextOf("ranks"));
        Assert.True(Shown("o3"));
        Assert.False(Shown("o2") || Shown("o4"));
        Assert.Equal(3f, Get<Slider>("promotion").value);
        // With these seeds s1 and its text read 30, and s2 mirrors TotalEnemies0, which is 45.
        Assert.Equal(30f, ui.s1.value);
        Assert.Equal("30", ui.t1.text);
        Assert.Equal(45f, ui.s2.value);
        Assert.Equal("45", ui.t2.text);
        // The unlocked achievement a1 is fully opaque with c1 active, while a4, which is not
        // seeded, is dimmed to 0.4 alpha with c4 hidden.
        Assert.Equal(1f, ui.a1.GetComponent<CanvasGroup>().alpha);
        Assert.True(ui.c1.gameObject.activeSelf);
        Assert.Equal(0.4f, ui.a4.GetComponent<CanvasGroup>().alpha);
        Assert.False(ui.c4.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void ShipShopBuysSelectsAndEquipsBumblebee()
    {
        Start(Scenes.Menu, ("Coins", 60000));
        // shipASelectButton is clicked before the purchase, and at that point the equip button
        // must stay hidden because the ship is not owned yet.
        Play("wait 0.1", "click Upgrades", "click shipASelectButton");
        Assert.True(Shown("UpgradesPanel"));
        Assert.False(Shown("MainMenuContainer"));
        Assert.False(Shown("shipAEquipButton"));
        Play("click shipAButton");
        Assert.Contains("Bumblebee,This will cost 50,000", TextOf("promptAText"));
        // Buying spends 50,000 of the 60,000 coins, which leaves 10,000, and BulletLevel 1 records
        // that the first ship is owned.
        Play("click yesButtonA");
        Assert.Equal(1, PlayerPrefs.GetInt("BulletLevel"));
        Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
        Assert.False(Shown("promptA"));
        Assert.Equal("Purchased", Get<Button>("shipAButton").GetComponentInChildren<Text>().text);
        Assert.False(Get<Button>("shipAButton").interactable);
        Play("click shipASelectButton", "click shipAEquipButton");
        // Equipping sets EquippedShip to 1 and moves both the shown model and the equipped marker
        // from index 0 to A.
        Assert.Equal(1, PlayerPrefs.GetInt("EquippedShip"));
        Assert.True(Shown("shipModel1"));
        Assert.False(Shown("shipModel0"));
        Assert.True(Shown("equippedA"));
        Assert.False(Shown("equipped0"));
        NoErrors();
    }

    [Fact]
    public void OtherUpgradesAndRevivesChargeLevelAndMaxOut()
    {
        // AutoBrakesLevel 3 seeds an upgrade that is already maxed, while Revives 1 and RktLevel 1
        // seed mid-range levels.
        Start(Scenes.Menu, ("Coins", 200000), ("Revives", 1), ("AutoBrakesLevel", 3f), ("RktLevel", 1f));
        Play("wait 0.1", "click Upgrades", "click next");
        Assert.False(Shown("EffenderMenuContainer"));
        Assert.Equal("10000$", TextOf("swPriceText"));
        Assert.Equal("Not Equipped", TextOf("swLevelText"));
        Assert.Equal("MAXED", TextOf("ABPriceText"));
        Assert.Equal("Level 1", TextOf("rktLevelText"));
        Assert.Equal("x1", TextOf("reviveText"));
        Assert.Equal("5,000$", TextOf("revivePrice"));
        // The first shockwave purchase costs 10,000 (200,000 down to 190,000), and the next price
        // doubles to 20,000.
        Play("click shockWaveUpgradeButton");
        Assert.Equal(190000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("20000$", TextOf("swPriceText"));
        Assert.Equal("Level 1", TextOf("swLevelText"));
        Play("click shockWaveUpgradeButton", "click shockWaveUpgradeButton", "click reviveButton", "click reviveButton");
        Assert.Equal(3f, PlayerPrefs.GetFloat("ShockWaveLevel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Revives"));
        // The shockwave levels cost 10,000 + 20,000 + 40,000 = 70,000 and two revives at 5,000
        // each cost 10,000, which leaves 120,000.
        Assert.Equal(200000 - 70000 - 10000, PlayerPrefs.GetInt("Coins"));
        // At level 3 and at 3 revives, both items read MAXED and their buttons stop being
        // interactable.
        Assert.Equal("MAXED", TextOf("swPriceText"));
        Assert.Equal("Level 3", TextOf("swLevelText"));
        Assert.False(Get<Button>("shockWaveUpgradeButton").interactable);
        Assert.False(Shown("swNextUpgradeText"));
        Assert.Equal("MAXED", TextOf("revivePrice"));
        Assert.Equal("x3", TextOf("reviveText"));
        Assert.False(Get<Button>("reviveButton").interactable);
        NoErrors();
    }

    [Fact]
    public void WaveSelectColoursBandsAndLoadsThePickedWave()
    {
        Start(Scenes.Menu, ("WaveNumber", 80f));
        Play("wait 0.1");
        // WaveNumber 80 gives 80 button clones, listed so that wave n sits at index n - 1, as the
        // label "26" at index 25 shows.
        var buttons = Engine.ActiveObjects().Where(g => g.name == "WaveButton(Clone)").ToList();
        Assert.Equal(80, buttons.Count);
        Assert.Equal("26", buttons[25].GetComponentInChildren<Text>().text);
        Color Band(int wave) => buttons[wave - 1].GetComponent<Image>().color;
        // Colours come in bands of 25 waves: 1–25 blue, 26–50 green, 51–75 yellow and 76 onward
        // red, and both edges of each band are checked.
        Assert.True(Band(25).Equals(Color.blue) && Band(26).Equals(Color.green) && Band(50).Equals(Color.green));
        Assert.True(Band(51).Equals(Color.yellow) && Band(75).Equals(Color.yellow) && Band(76).Equals(Color.red));
        Assert.False(Shown("loadProgress"));
        // Clicking the button labelled 30 stores 30 as WaveNumberLoaded and shows the load
        // progress bar before the scene changes.
        Play("click 30");
        Assert.Equal(30, PlayerPrefs.GetInt("WaveNumberLoaded"));
        Assert.True(Shown("loadProgress"));
        Assert.InRange(Get<Slider>("loadProgress").value, 10f, 110f);
        Play("wait 0.1");
        // The log must contain the progress text at 10% and a load of scene 1 before the level
        // switches to the game.
        Assert.Contains(seen, l => l.EndsWith("text loadProgressText: 10%"));
        Assert.Contains(seen, l => l.EndsWith("scene 1"));
        Assert.Equal(Scenes.Game, Application.loadedLevel);
        NoErrors();
    }

    [Fact]
    public void AutoGridLayoutFitsCellsToTheScrollList()
    {
        Start(Scenes.Menu, ("WaveNumber", 4f));
        // Spacing and padding are set after Start but before the first frame, so the layout pass
        // uses them.
        var grid = Get<AutoGridLayout>("scrollList");
        grid.spacing = new Vector2(10, 8);
        grid.padding = new RectOffset(20, 10, 5, 15);
        Play("wait 0.1");
        // One row of 4: (800 - 3*10 - 30) / 4 wide, (600 - 20) / 1 high.
        Assert.Equal(new Vector2(185, 580), grid.cellSize);
        NoErrors();
    }

    [Fact]
    public void WatchingAnAdPaysCoinsAndThanks()
    {
        Start(Scenes.Menu, ("Coins", 1000));
        Play("wait 0.1");
        // Ads must already be initialized after 0.1 s of menu time, before the button is pressed.
        Assert.True(Advertisement.isInitialized);
        Assert.False(Shown("thanksForWatching"));
        Play("click Watch Ad");
        // One watched ad adds 500 coins (1,000 to 1,500), and the coin label updates in the same
        // step.
        Assert.Equal(1500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("1500", TextOf("coinText"));
        Assert.True(Shown("thanksForWatching"));
        NoErrors();
    }

    [Fact]
    public void FacebookLoaderHandsOverTheIOSImplementation()
    {
        Start(Scenes.Menu);
        Play("wait 0.1");
        // Assert.Same checks identity, so FB.Implementation must be the IOSFacebook component
        // found on UnityFacebookSDKPlugin itself.
        Assert.Same(Get<IOSFacebook>("UnityFacebookSDKPlugin"), FB.Implementation);
        Assert.NotNull(FB.Implementation);
        NoErrors();
    }

    [Theory]
    [InlineData(100000, 0, "B", "You don't have enough Coins", false)]
    [InlineData(300000, 0, "B", "You need to upgrade to Bumblebee First!", false)]
    [InlineData(300000, 1, "B", "upgrade to The Whippet,This will cost 200,000", true)]
    [InlineData(500000, 2, "C", "You don't have enough Coins", false)]
    [InlineData(900000, 1, "C", "You need to upgrade to The Whippet First!", false)]
    [InlineData(900000, 2, "C", "upgrade to The Maximus G,This will cost 800,000", true)]
    public void ShipPromptsCheckCoinsThenThePreviousShip(int coins, int owned, string ship, string text, bool yes)
    {
        // Ship B costs 200,000 and C costs 800,000, and owned is the BulletLevel of the last
        // bought ship. The first row fails both checks yet shows the coin message, so coins are
        // checked before the previous ship, and the yes button appears only when both checks pass.
        Start(Scenes.Menu, ("Coins", coins), ("BulletLevel", owned));
        Play("wait 0.1", "click Upgrades", "click ship" + ship + "Button");
        Assert.Contains(text, TextOf("prompt" + ship + "Text"));
        Assert.Equal(yes, Shown("yesButton" + ship));
        NoErrors();
    }

    [Theory]
    [InlineData(0f, "10000$", "Not Equipped", 10000)]
    [InlineData(1f, "20000$", "Level 1", 20000)]
    [InlineData(2f, "40000$", "Level 2", 40000)]
    [InlineData(3f, "MAXED", "Level 3", 0)]
    public void RocketPriceDoublesPerLevelAndChargesIt(float level, string price, string levelText, int charge)
    {
        // The rocket price is 10,000 × 2^level, so level 2 costs 40,000. At level 3 the price
        // reads MAXED and the button is disabled, so the click charges nothing and the level stays
        // at 3.
        Start(Scenes.Menu, ("Coins", 100000), ("RktLevel", level));
        Play("wait 0.1", "click Upgrades", "click next");
        Assert.Equal(price, TextOf("rktPriceText"));
        Assert.Equal(levelText, TextOf("rktLevelText"));
        Assert.Equal(charge > 0, Get<Button>("rktUpgradeButton").interactable);
        Play("click rktUpgradeButton");
        Assert.Equal(100000 - charge, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(charge > 0 ? level + 1 : 3f, PlayerPrefs.GetFloat("RktLevel"));
        NoErrors();
    }
}
