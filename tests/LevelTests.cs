using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Levels 1 and 2 have their own type names; every other level is looked up by name in the same
    /// assembly, so level 3 gives "Manager3", and GetType returns null when no type has that name.
    /// </summary>
    static Type ManagerOf(int level) =>
        level == 1 ? typeof(Manager) : level == 2 ? typeof(level2manager) : typeof(Manager).Assembly.GetType("Manager" + level);

    /// <summary>
    /// Each level's time bands, just inside each edge: three stars below the first, two above it,
    /// one above the second.
    /// </summary>
    [Theory]
    [InlineData(1, 14.75f, 3), InlineData(1, 15.25f, 2), InlineData(1, 20.25f, 1)]
    [InlineData(2, 24.75f, 3), InlineData(2, 25.25f, 2), InlineData(2, 30.25f, 1)]
    [InlineData(3, 15.75f, 3), InlineData(3, 16.25f, 2), InlineData(3, 21.25f, 1)]
    [InlineData(4, 24.75f, 3), InlineData(4, 25.25f, 2), InlineData(4, 30.25f, 1)]
    [InlineData(5, 18.75f, 3), InlineData(5, 19.25f, 2), InlineData(5, 23.25f, 1)]
    [InlineData(6, 30.75f, 3), InlineData(6, 31.25f, 2), InlineData(6, 35.25f, 1)]
    [InlineData(7, 50.75f, 3), InlineData(7, 51.25f, 2), InlineData(7, 55.25f, 1)]
    [InlineData(8, 41.75f, 3), InlineData(8, 42.25f, 2), InlineData(8, 46.25f, 1)]
    [InlineData(9, 34.75f, 3), InlineData(9, 35.25f, 2), InlineData(9, 40.25f, 1)]
    [InlineData(10, 59.75f, 3), InlineData(10, 60.25f, 2), InlineData(10, 67.25f, 1)]
    [InlineData(11, 59.75f, 3), InlineData(11, 60.25f, 2), InlineData(11, 75.25f, 1)]
    [InlineData(12, 79.75f, 3), InlineData(12, 80.25f, 2), InlineData(12, 90.25f, 1)]
    [InlineData(13, 9.75f, 3), InlineData(13, 10.25f, 2), InlineData(13, 15.25f, 1)]
    [InlineData(14, 97.75f, 3), InlineData(14, 98.25f, 2), InlineData(14, 105.25f, 1)]
    [InlineData(15, 95.75f, 3), InlineData(15, 96.25f, 2), InlineData(15, 105.25f, 1)]
    [InlineData(16, 84.75f, 3), InlineData(16, 85.25f, 2), InlineData(16, 95.25f, 1)]
    [InlineData(17, 89.75f, 3), InlineData(17, 90.25f, 2), InlineData(17, 100.25f, 1)]
    [InlineData(18, 69.75f, 3), InlineData(18, 70.25f, 2), InlineData(18, 82.25f, 1)]
    [InlineData(19, 79.75f, 3), InlineData(19, 80.25f, 2), InlineData(19, 90.25f, 1)]
    [InlineData(20, 54.75f, 3), InlineData(20, 55.5f, 2), InlineData(20, 66.25f, 1)]
    [InlineData(21, 9.75f, 3), InlineData(21, 10.25f, 2), InlineData(21, 17f, 1)]
    public void LevelRunGradesTheFinishThenShowsResultsAnAdAndPauses(int level, float seconds, int stars)
    {
        // Level 1 saves under "levelstar3", and level 5 under "levelstar3_forlevel5". The stored
        // value is 4 minus the star count, so 1 means three stars.
        string grade = level == 1 ? "levelstar3" : "levelstar3_forlevel" + level;
        // A scene with the car, its level manager and the finish, driven for the row's time.
        (GameObject, MonoBehaviour, Collider) Drive()
        {
            var driven = new GameObject("car");
            var script = Host.AddScript(driven, ManagerOf(level));
            var line = Host.Tagged("Finish");
            Host.Run(seconds);
            return (driven, script, line);
        }

        Host.Fresh(Host.SceneOf(level));
        int ads = Host.Ads;
        var (car, manager, finish) = Drive();
        // The timer shows whole seconds rounded away from zero, so 14.75 shows "15" and 20.25
        // shows "20".
        Assert.Equal(Math.Round(seconds, MidpointRounding.AwayFromZero).ToString(), Host.Get<Text>(manager, "st").text);

        car.SendMessage("OnTriggerEnter", finish);
        car.SendMessage("OnTriggerStay", finish);
        // Indexed by the star count, so 3 stars give 200, 2 give 100 and 1 gives 70. Index 0 is
        // never used by a row.
        int points = new[] { 0, 70, 100, 200 }[stars];
        Assert.Equal(stars, Host.Get<GameObject[]>(manager, "hello").Count(star => star.activeSelf));
        Assert.Equal(points.ToString(), Host.Get<Text>(manager, "showscoring").text);
        Assert.Equal(points, PlayerPrefs.GetInt("totalscore"));
        Assert.Equal(4 - stars, PlayerPrefs.GetInt(grade));
        // Level 21 is the last, so no levelunlock22 key is checked.
        if (level < 21)
            Assert.Equal(1, PlayerPrefs.GetInt($"levelunlock{level + 1}"));
        // The results panel is still hidden straight after the finish messages.
        Assert.False(Host.Get<GameObject>(manager, "panel1").activeSelf);

        // The car stays in the trigger, and physics sends OnTriggerStay on each step while time runs.
        for (int frame = 0; frame < 18; frame++)
        {
            if (Time.timeScale > 0)
                car.SendMessage("OnTriggerStay", finish);
            Engine.Frame(0.25f);
        }
        foreach (var shown in new[] { "healthbar", "finalcamera", "panel1" })
            Assert.True(Host.Get<GameObject>(manager, shown).activeSelf, shown);
        Assert.Equal(0.01f, Host.Get<Image>(manager, "healthbarimage").fillAmount);
        Assert.Equal(points.ToString(), Host.Get<Text>(manager, "showscoring").text);
        Assert.Equal(points, PlayerPrefs.GetInt("totalscore"));
        Assert.Equal(4 - stars, PlayerPrefs.GetInt(grade));
        // Level 8 also shows one on the frame after the finish.
        ads += level == 21 ? 0 : level == 8 ? 2 : 1;
        Assert.Equal(ads, Host.Ads);
        // Every level except 21 is expected to leave the game paused at time scale 0.
        Assert.Equal(level == 21 ? 1f : 0f, Time.timeScale);

        // A replay of a level already graded three stars keeps them, and shows no ad before the finish.
        PlayerPrefs.SetInt(grade, 1);
        SceneManager.LoadScene(Host.SceneOf(level));
        // Time scale is global and most levels left it at 0, so it is set back to 1 before driving
        // again.
        Time.timeScale = 1;
        (car, _, finish) = Drive();
        // The replay drive must not show an ad before the finish.
        Assert.Equal(ads, Host.Ads);
        car.SendMessage("OnTriggerEnter", finish);
        car.SendMessage("OnTriggerStay", finish);
        Host.Run(4.5f);
        // Even when the row earns fewer than three stars, the saved 1 for three stars stays.
        Assert.Equal(1, PlayerPrefs.GetInt(grade));
    }

    [Theory]
    [InlineData(typeof(Manager), 1), InlineData(typeof(level2manager), 2), InlineData(typeof(Manager3), 3)]
    [InlineData(typeof(Manager4), 4), InlineData(typeof(Manager5), 5), InlineData(typeof(Manager10), 10)]
    [InlineData(typeof(failpanelscript), 7)]
    public void PanelButtonsLoadLevelSelectionMainMenuOrTheSameLevelAfresh(Type type, int level)
    {
        string scene = Host.SceneOf(level);
        // Each button gets a fresh scene. The restart button must load the level's own scene
        // again.
        foreach (var (button, loaded) in new[] { ("changescenee", "levelselection"), ("mainmenuscene", "mainmenu"), ("restartscene", scene) })
        {
            Host.Fresh(scene);
            Host.Run(2);
            var script = Host.AddScript(new GameObject("panel owner"), type);
            Host.Run(2);
            // The button is pressed while paused, as it would be on a results or fail panel.
            Time.timeScale = 0;
            Host.Press(script, button);
            Assert.Equal(loaded, Host.Scene);
        }
        // The remaining check reads time1, so it runs only for the level manager types.
        if (type == typeof(failpanelscript))
            return;
        var again = Host.AddScript(new GameObject("car"), type);
        // A zero-length frame runs the new script's first update without adding time. It must
        // reset its timer to 0 and resume time scale 1 after the paused press.
        Engine.Frame(0);
        Assert.Equal(0f, Host.Get<float>(again, "time1"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void OnlyTheSelectedCarModelIsActive()
    {
        Host.Fresh("level01");
        PlayerPrefs.SetInt("selectedcar", 2);
        var cars = new GameObject("car").AddComponent<loadselectedcar>();
        // With selectedcar 2, only the model at index 2 of the four may stay active.
        cars.Maincars = Host.Blanks("car model", 4);
        Engine.Frame(0.25f);
        Assert.Equal(new[] { false, false, true, false }, cars.Maincars.Select(model => model.activeSelf));
    }
}
