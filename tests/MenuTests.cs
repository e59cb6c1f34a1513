/*
 * Tests the three menu scripts. Each one is built on a fresh scene with blank panels wired into
 * its fields. One frame is run so that Awake and Start fire, then its button methods are called
 * directly or by name. Each test checks which panels are active, the saved PlayerPrefs keys, the
 * count of interstitials and the active scene. Host.Fresh clears PlayerPrefs and resets the time
 * scale, so every case starts from an empty save.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Wires the panels without running a frame; each test runs that frame itself, so Start finds
    /// all three panels already set.
    /// </summary>
    static levelmanager MainMenu()
    {
        var menu = new GameObject("menu").AddComponent<levelmanager>();
        menu.mainmenue = Host.Blank("main menu panel");
        menu.loadingpanel = Host.Blank("loading panel");
        menu.settingpanel = Host.Blank("settings panel");
        return menu;
    }

    /// <summary>
    /// Compares activeSelf of the main, loading and settings panels, in that order.
    /// </summary>
    static void AssertPanels(levelmanager menu, bool main, bool loading, bool settings) =>
        Assert.Equal(new[] { main, loading, settings }, new[] { menu.mainmenue, menu.loadingpanel, menu.settingpanel }.Select(panel => panel.activeSelf));

    [Fact]
    public void MainMenuOpensWithTheBannerSwapsPanelsAndPlayLoadsLevel01AfterOneSecond()
    {
        Host.Fresh("mainmenu");
        // Advertisements.Instance outlives scene loads, so the banner is hidden first; the
        // bannerShown check below then proves that this menu's startup showed it.
        Advertisements.Instance.HideBanner();
        var menu = MainMenu();
        Engine.Frame(0.25f);
        AssertPanels(menu, true, false, false);
        Assert.True(Advertisements.Instance.bannerShown);
        menu.Settingscene();
        AssertPanels(menu, false, false, true);
        menu.backbutton();
        AssertPanels(menu, true, false, false);

        menu.loadpanel();
        AssertPanels(menu, false, true, false);
        // Loading waits one second of scaled time: three 0.25 s frames leave the main menu active,
        // and the fourth reaches level01.
        Host.Run(0.75f);
        Assert.Equal("mainmenu", Host.Scene);
        Host.Run(0.25f);
        Assert.Equal("level01", Host.Scene);
    }

    [Fact]
    public void MainMenuLoadsByBuildIndexAndQuits()
    {
        Host.Fresh("mainmenu");
        var menu = MainMenu();
        Engine.Frame(0.25f);
        bool quit = false;
        // Quit only raises Application.quitting, so a handler records the call and is removed
        // afterwards to keep later tests unaffected.
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        menu.quit();
        Application.quitting -= quitting;
        Assert.True(quit);
        menu.changescene(2);
        // Index 2 is levelselection in the stub's build order.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("levelselection", Host.Scene);
    }

    /// <summary>
    /// Price of each car, indexed by car number. Example: buying car 5 from 100000 leaves 95500.
    /// </summary>
    static readonly int[] price = { 0, 0, 1000, 2000, 3000, 4500, 6000 };
    /// <summary>
    /// Lowest total score at which the popup for cars 2 to 5 opens; one less shows the shortage
    /// panel. Indexes 0 and 1 are never read.
    /// </summary>
    static readonly int[] threshold = { 0, 0, 4000, 5000, 8000, 12000 };

    static carunlock CarSelection()
    {
        var menu = new GameObject("car menu").AddComponent<carunlock>();
        menu.mainpanel = Host.Blank("main panel");
        menu.insufficientcash = Host.Blank("shortage panel");
        menu.loadingpanel = Host.Blank("loading panel");
        // Popups and locks are indexed car - 2 for cars 2 to 6.
        menu.buycar = Host.Blanks("buy popup", 5);
        menu.locks = Host.Blanks("lock", 5);
        menu.showscore = Host.Label("score");
        Engine.Frame(0.25f);
        return menu;
    }

    /// <summary>
    /// Lists the car numbers 2 to 6 whose lock is active, mapping lock index i to car i + 2.
    /// </summary>
    static int[] Locked(carunlock menu) => Enumerable.Range(2, 5).Where(car => menu.locks[car - 2].activeSelf).ToArray();

    [Fact]
    public void CarSelectionBuysAnAffordableLockedCarAndSelectsAnOwnedOne()
    {
        // Each car is bought from a fresh save that starts at 100000. Cars 2 to 5 open their popup
        // first, and car 6 goes straight to yesbuycar6.
        for (int car = 2; car <= 6; car++)
        {
            Host.Fresh("carselection");
            var menu = CarSelection();
            Assert.Equal("100000", menu.showscore.text);
            Assert.Equal(new[] { 2, 3, 4, 5, 6 }, Locked(menu));
            if (car <= 5)
            {
                Host.Press(menu, "car" + car);
                Assert.True(menu.buycar[car - 2].activeSelf);
            }
            int ads = Host.Ads;
            Host.Press(menu, "yesbuycar" + car);
            Assert.Equal(100000 - price[car], PlayerPrefs.GetInt("totalscore"));
            Assert.Equal(1, PlayerPrefs.GetInt("unlockcar" + car));
            Assert.False(menu.buycar[car - 2].activeSelf);
            Assert.False(menu.locks[car - 2].activeSelf);
            // Each purchase adds exactly one interstitial to the shared counter.
            Assert.Equal(ads + 1, Host.Ads);
            // Buying car 4 reloads car selection; the others stay on it.
            Assert.Equal(car == 4, menu == null);
            Assert.Equal("carselection", Host.Scene);
        }

        // Second pass: one car is owned per fresh save. Its lock stays off, and pressing it saves
        // selectedcar as car - 1 and loads level selection. For car 6 only the locks are checked.
        for (int car = 2; car <= 6; car++)
        {
            Host.Fresh("carselection");
            PlayerPrefs.SetInt("unlockcar" + car, 1);
            var menu = CarSelection();
            Assert.Equal(new[] { 2, 3, 4, 5, 6 }.Where(locked => locked != car), Locked(menu));
            if (car == 6)
                break;
            Host.Press(menu, "car" + car);
            Assert.Equal(car - 1, PlayerPrefs.GetInt("selectedcar"));
            Assert.True(menu.loadingpanel.activeSelf);
            Assert.Equal("levelselection", Host.Scene);
        }
    }

    [Fact]
    public void CarSelectionShowsTheShortagePanelBelowEachThresholdClosesPopupsAndGivesCar1Free()
    {
        Host.Fresh("carselection");
        var menu = CarSelection();
        // One below the threshold opens the shortage panel and not the popup, while exactly the
        // threshold opens the popup. Example: car 4 is short at 7999 and buyable at 8000.
        for (int car = 2; car <= 5; car++)
        {
            PlayerPrefs.SetInt("totalscore", threshold[car] - 1);
            Host.Press(menu, "car" + car);
            Assert.True(menu.insufficientcash.activeSelf);
            Assert.False(menu.buycar[car - 2].activeSelf);
            PlayerPrefs.SetInt("totalscore", threshold[car]);
            Host.Press(menu, "car" + car);
            Assert.True(menu.buycar[car - 2].activeSelf);
            // A second popup is opened too, so the check below shows that crosspopup closes every
            // popup and the shortage panel.
            menu.buycar[4].SetActive(true);
            menu.crosspopup();
            Assert.DoesNotContain(menu.buycar.Append(menu.insufficientcash), popup => popup.activeSelf);
        }
        Assert.Equal("carselection", Host.Scene);

        // Car 1 needs no score: even at 0 it overwrites the saved 3 with selectedcar 0.
        PlayerPrefs.SetInt("totalscore", 0);
        PlayerPrefs.SetInt("selectedcar", 3);
        menu.car1();
        Assert.Equal(0, PlayerPrefs.GetInt("selectedcar"));
        Assert.Equal("levelselection", Host.Scene);

        // car1 loaded level selection and destroyed the menu, so a new scene and menu are needed.
        Host.Fresh("carselection");
        CarSelection().levelback();
        Assert.Equal("levelselection", Host.Scene);
    }

    static levelunlock LevelSelection()
    {
        var menu = new GameObject("level menu").AddComponent<levelunlock>();
        menu.levelpanel = Host.Blank("level panel");
        menu.lockedpanel = Host.Blank("locked popup");
        menu.loadingpanel = Host.Blank("loading panel");
        // Twenty padlocks cover levels 2 to 21 at index level - 2; level 1 has none.
        menu.levellock = Host.Blanks("padlock", 20);
        // Three stars per level for 21 levels, all inactive at first, so only the ones the script
        // lights are counted.
        menu.stars = Enumerable.Range(0, 63).Select(index => Host.Blank("star " + index, false)).ToArray();
        Engine.Frame(0.25f);
        return menu;
    }

    [Fact]
    public void LevelSelectionShowsSavedUnlocksAndGradesAndLoadsOnlyOpenLevels()
    {
        for (int level = 1; level <= 21; level++)
            for (int grade = 1; grade <= 3; grade++)
            {
                Host.Fresh("levelselection");
                if (level > 1)
                    PlayerPrefs.SetInt($"levelunlock{level}", 1);
                // Level 1's grade is saved under levelstar3, and every other level under
                // levelstar3_forlevel followed by its number.
                PlayerPrefs.SetInt(level == 1 ? "levelstar3" : $"levelstar3_forlevel{level}", grade);
                var menu = LevelSelection();
                Assert.True(menu.levelpanel.activeSelf);
                Assert.Equal(Enumerable.Range(2, 20).Where(locked => locked != level),
                    Enumerable.Range(2, 20).Where(locked => menu.levellock[locked - 2].activeSelf));
                // Grade 1 lights three stars, 2 two and 3 one, from the level's first star.
                Assert.Equal(Enumerable.Range(3 * (level - 1), 4 - grade), Enumerable.Range(0, 63).Where(star => menu.stars[star].activeSelf));

                // Only this level is unlocked, so the next one opens the locked popup and not the
                // loading panel; level 21 has no next level.
                if (level < 21)
                {
                    Host.Press(menu, "level" + (level + 1));
                    Assert.True(menu.lockedpanel.activeSelf);
                    Assert.False(menu.loadingpanel.activeSelf);
                    menu.crosspopup();
                    Assert.False(menu.lockedpanel.activeSelf);
                }
                Assert.Equal("levelselection", Host.Scene);
                Host.Press(menu, "level" + level);
                Assert.True(menu.loadingpanel.activeSelf);
                // SceneOf maps 1 and 2 to level01 and level02, and higher levels to level3 through
                // level21, matching the build.
                Assert.Equal(Host.SceneOf(level), Host.Scene);
            }

        // The loop's last press loaded a level, so a fresh level selection is needed.
        Host.Fresh("levelselection");
        LevelSelection().backbutton();
        Assert.Equal("carselection", Host.Scene);
    }
}
