// The start: hosts the game's scripts as Unity's player does, on the engine stand-in, and plays
// one round: main menu, level 1, level selection. Blank GameObjects stand for art, panels and
// buttons; a button is pressed by calling the script's public method.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Every frame here is 0.02 s, so each simulated second takes 50 frames. Run(12) therefore runs 600
// frames.
const float step = 0.02f;

// mainmenu
var menu = new GameObject("menu").AddComponent<levelmanager>();
// The panels are assigned before the first Engine.Frame, so the menu script finds them set on its
// first frame.
menu.mainmenue = Blank("main menu panel");
menu.loadingpanel = Blank("loading panel");
menu.settingpanel = Blank("settings panel");
// One frame runs the menu before the banner flag is read.
Engine.Frame(step);
Console.WriteLine($"mainmenu: banner up {Advertisements.Instance.bannerShown}; play pressed");
// Pressing play starts the load. The loop then steps frames until the scene name changes or 5 s
// pass, so the printed wait is a multiple of 0.02 s.
menu.loadpanel();
float waited = 0;
for (; waited < 5 && Scene() == "mainmenu"; waited += step)
    Engine.Frame(step);
Console.WriteLine($"{Scene()} loaded after {waited:0.0} s");

// level01
var car = new GameObject("car");
var manager = car.AddComponent<Manager>();
manager.rectangle = Blank("rectangle");
manager.finalcamera = Blank("final camera");
manager.rcccamera = Blank("driving camera");
manager.rectangleplace = Blank("rectangle place");
manager.glow = Blank("glow");
manager.panel1 = Blank("results panel");
// These three stars are the lit ones counted after the finish.
manager.hello = new[] { Blank("star 1"), Blank("star 2"), Blank("star 3") };
manager.st = Label("timer");
manager.st1 = Label("results timer");
manager.healthbar = Blank("health bar");
manager.healthbarimage = new GameObject("health bar fill").AddComponent<Image>();
manager.arrow = Blank("arrow");
manager.rccpanel = Blank("driving controls");
manager.showscoring = Label("score");
// Five models are provided; only the one at index selectedcar is expected to stay active.
car.AddComponent<loadselectedcar>().Maincars = Enumerable.Range(1, 5).Select(n => Blank("car model " + n)).ToArray();
// The finish is a collider tagged "Finish"; the messages below pass it as the trigger.
var finish = new GameObject("finish") { tag = "Finish" }.AddComponent<Collider>();
// 600 frames give a timer reading near 12 s when the finish is reached.
Run(12);
car.SendMessage("OnTriggerEnter", finish);
Console.WriteLine($"level01: finish reached with the timer at {manager.st.text} s");
// The car stays in the finish trigger, and physics sends OnTriggerStay on each step while time runs.
for (int frame = 0; frame < Math.Round(4.1f / step); frame++)
{
    // Once the level pauses at time scale 0, the stay messages stop, as physics would. The loop
    // runs round(4.1 / 0.02) = 205 frames.
    if (Time.timeScale > 0)
        car.SendMessage("OnTriggerStay", finish);
    Engine.Frame(step);
}
Console.WriteLine($"4.1 s later: stars lit {manager.hello.Count(star => star.activeSelf)}, score text {manager.showscoring.text}, " +
    $"totalscore {PlayerPrefs.GetInt("totalscore")}, levelunlock2 {PlayerPrefs.GetInt("levelunlock2")}, " +
    $"levelstar3 {PlayerPrefs.GetInt("levelstar3")}, results panel up {manager.panel1.activeSelf}, " +
    $"interstitials shown {Advertisements.Instance.interstitialsShown}, time scale {Time.timeScale}");
// This is the results panel's button to go to level selection.
manager.changescenee();

// levelselection
var levels = new GameObject("level menu").AddComponent<levelunlock>();
levels.levelpanel = Blank("level panel");
levels.lockedpanel = Blank("locked popup");
levels.loadingpanel = Blank("loading panel");
// Padlock i belongs to level i + 2, so index 0 is level 2 and index 19 is level 21.
levels.levellock = Enumerable.Range(2, 20).Select(level => Blank("padlock " + level)).ToArray();
// Three stars for each of 21 levels, all hidden at first; level 1's are the first three.
levels.stars = Enumerable.Range(0, 63).Select(index => Blank("star " + index, false)).ToArray();
Engine.Frame(step);
// A level is open when its padlock object is inactive.
var open = Enumerable.Range(2, 20).Where(level => !levels.levellock[level - 2].activeSelf);
Console.WriteLine($"{Scene()}: padlocks off for levels [{string.Join(", ", open)}], " +
    $"level 1 stars lit {levels.stars.Take(3).Count(star => star.activeSelf)} of 3; level 2 pressed");
levels.level2();
Console.WriteLine($"{Scene()} loaded");

// Stars pass false so that only the level selection script turns them on.
static GameObject Blank(string name, bool active = true)
{
    var blank = new GameObject(name);
    blank.SetActive(active);
    return blank;
}

static Text Label(string name) => new GameObject(name).AddComponent<Text>();

static string Scene() => SceneManager.GetActiveScene().name;

static void Run(float seconds)
{
    for (int frame = 0; frame < Math.Round(seconds / step); frame++)
        Engine.Frame(step);
}
