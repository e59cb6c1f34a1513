/*
 * Tests the in-level scripts on blank objects. Collisions and triggers are delivered with
 * SendMessage as the engine would deliver them, and time moves with Engine.Frame and Host.Run.
 * Results are read from panels, labels, PlayerPrefs, Time.timeScale and transforms, and from
 * whether an object now compares == null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class PlayTests
{
    [Fact]
    public void HitsCountDownFromThreeAndTheFailPanelAndOneAdComeHalfASecondAfterTheLast()
    {
        Host.Fresh("level3");
        // The banner is shown first, so the check below proves that the hitting script hides it at
        // startup.
        Advertisements.Instance.ShowBanner(BannerPosition.TOP, BannerType.SmartBanner);
        var car = new GameObject("car");
        var hits = car.AddComponent<hitting>();
        hits.final = Host.Blank("fail panel");
        hits.counttext = Host.Label("hits left");
        Engine.Frame(0.25f);
        Assert.False(Advertisements.Instance.bannerShown);
        Assert.False(hits.final.activeSelf);
        Assert.Equal("3", hits.counttext.text);

        // An untagged object leaves the count at 3; only objects tagged hit count.
        car.SendMessage("OnCollisionEnter", new Collision(Host.Blank("kerb")));
        Assert.Equal("3", hits.counttext.text);
        var rock = new Collision(Host.Tagged("hit").gameObject);
        for (int left = 2; left >= 0; left--)
        {
            car.SendMessage("OnCollisionEnter", rock);
            Assert.Equal(left.ToString(), hits.counttext.text);
        }
        int ads = Host.Ads;
        // A quarter second after the third hit the fail panel is still hidden, and at half a
        // second it shows. The ad count must then rise by exactly one.
        Host.Run(0.25f);
        Assert.False(hits.final.activeSelf);
        Host.Run(0.25f);
        Assert.True(hits.final.activeSelf);
        Host.Run(3);
        Assert.Equal(ads + 1, Host.Ads);
    }

    static collision Obstacle()
    {
        var crash = new GameObject("obstacle").AddComponent<collision>();
        crash.finishpanel = Host.Blank("finish panel");
        crash.failedgame = Host.Blank("failed panel");
        Engine.Frame(0.25f);
        return crash;
    }

    [Fact]
    public void ThePlayerCrashingIsDestroyedShowsTheFailedPanelAndPauses()
    {
        Host.Fresh("level4");
        var crash = Obstacle();
        Assert.False(crash.finishpanel.activeSelf);
        Assert.False(crash.failedgame.activeSelf);
        var cone = new GameObject("cone").AddComponent<Collider>();
        // A collider without the Player tag survives, opens no panel and leaves time running.
        crash.gameObject.SendMessage("OnTriggerEnter", cone);
        Assert.True(cone.gameObject != null);
        Assert.False(crash.failedgame.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        var player = Host.Tagged("Player");
        crash.gameObject.SendMessage("OnTriggerEnter", player);
        // Compared with == because the stub makes destroyed objects equal null.
        Assert.True(player.gameObject == null);
        Assert.True(crash.failedgame.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void GameoverPausesAndShowsTheFinishPanelAfterTwoSecondsOfRealTime()
    {
        Host.Fresh("level4");
        var crash = Obstacle();
        crash.gameover();
        Assert.Equal(0f, Time.timeScale);
        // Time.timeScale is 0 here, so scaled time stands still. The finish panel showing after 2
        // s, and not after 1.75 s, means this wait counts real time.
        Host.Run(1.75f);
        Assert.False(crash.finishpanel.activeSelf);
        Host.Run(0.25f);
        Assert.True(crash.finishpanel.activeSelf);
    }

    [Fact]
    public void PauseButtonPausesThenResumes()
    {
        Host.Fresh("level5");
        var button = new GameObject("pause").AddComponent<pausedbutton>();
        Engine.Frame(0.25f);
        // OnPause toggles: the first call sets the time scale to 0, the second back to 1.
        button.OnPause();
        Assert.Equal(0f, Time.timeScale);
        button.OnPause();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void VolumeSlidersSetTheirSourcesVolume()
    {
        Host.Fresh("mainmenu");
        var music = new GameObject("music").AddComponent<audio>();
        music.music = new GameObject("music source").AddComponent<AudioSource>();
        music.hello = new GameObject("music slider").AddComponent<Slider>();
        var volume = new GameObject("volume").AddComponent<volumescrip>();
        volume.myaudio = new GameObject("source").AddComponent<AudioSource>();
        volume.Volume = new GameObject("slider").AddComponent<Slider>();
        // The sliders are set before the only frame run, so that frame must copy their values into
        // the sources.
        music.hello.value = 0.3f;
        volume.Volume.value = 0.6f;
        Engine.Frame(0.25f);
        Assert.Equal(0.3f, music.music.volume);
        Assert.Equal(0.6f, volume.myaudio.volume);
    }

    [Fact]
    public void StarPickupsHideOnlyPoints()
    {
        Host.Fresh("level6");
        var car = new GameObject("car");
        car.AddComponent<stargetting>();
        Engine.Frame(0.25f);
        var point = Host.Tagged("point");
        var tree = Host.Tagged("tree");
        // Only the object tagged point is deactivated; the tree stays active.
        car.SendMessage("OnTriggerEnter", point);
        car.SendMessage("OnTriggerEnter", tree);
        Assert.False(point.gameObject.activeSelf);
        Assert.True(tree.gameObject.activeSelf);
    }

    [Fact]
    public void CheckpointsSetTheirKeys()
    {
        Host.Fresh("level02");
        var car = new GameObject("car");
        car.AddComponent<aa>();
        Engine.Frame(0.25f);
        // The aa tag sets level2 alone; aaa then sets level3.
        car.SendMessage("OnTriggerStay", Host.Tagged("aa"));
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("level2"), PlayerPrefs.GetInt("level3")));
        car.SendMessage("OnTriggerStay", Host.Tagged("aaa"));
        Assert.Equal(1, PlayerPrefs.GetInt("level3"));
    }

    [Fact]
    public void SpinnersTurnADegreeAFrameAndTheCameraCirclesTheFinish()
    {
        Host.Fresh("levelselection");
        var spinner = new GameObject("spinner").AddComponent<roationoo>();
        var loading = new GameObject("loading wheel").AddComponent<loadingrotation>();
        // The camera circles the object tagged Finish.
        var finish = new GameObject("finish") { tag = "Finish" };
        finish.transform.position = new Vector3(1, 0, 1);
        var orbit = new GameObject("camera").AddComponent<rotatecam>();
        // The camera starts 10 units along x from the finish at (1, 0, 1).
        orbit.transform.position = new Vector3(11, 0, 1);
        orbit.speed = 90;
        // Four 0.25 s frames. The spinners gain one degree a frame, giving 4. At 90 degrees a
        // second the camera turns 90 degrees about up: offset (10, 0, 0) becomes (0, 0, -10), so
        // it ends at (1, 0, -9) with eulerAngles.y of 90.
        Host.Run(1);
        Assert.Equal(4f, spinner.transform.eulerAngles.z);
        Assert.Equal(4f, loading.transform.eulerAngles.z);
        var position = orbit.transform.position;
        Assert.Equal((1, 0, -9), (System.Math.Round(position.x, 3), System.Math.Round(position.y, 3), System.Math.Round(position.z, 3)));
        Assert.Equal(90f, orbit.transform.eulerAngles.y, 3);

        // Reloading levelselection destroys the wheel even though the scene name doesn't change.
        loading.nextscenee();
        Assert.Equal("levelselection", Host.Scene);
        Assert.True(loading == null);
    }

    [Fact]
    public void TimedObjectsGoAfterTheirTimeOutWithTheirChildrenUnlessDetached()
    {
        // Runs once keeping the children and once detaching them.
        foreach (bool detach in new[] { false, true })
        {
            Host.Fresh("level7");
            var smoke = new GameObject("smoke");
            var spark = new GameObject("spark");
            // Because spark is smoke's child, destroying smoke removes spark too unless the
            // children are detached first.
            spark.transform.parent = smoke.transform;
            var destructor = smoke.AddComponent<TimedObjectDestructor>();
            // Private fields are set by reflection, giving a 1 s timeout.
            Host.Set(destructor, "m_TimeOut", 1f);
            Host.Set(destructor, "m_DetachChildren", detach);
            Engine.Frame(0.25f);
            // The timer starts in the first frame, after that frame's time is added, so it ends
            // four frames later. After the first frame and 0.75 s both objects still exist; one
            // more frame removes smoke.
            Host.Run(0.75f);
            Assert.True(smoke != null && spark != null);
            Host.Run(0.25f);
            Assert.True(smoke == null);
            Assert.Equal(detach, spark != null);
        }
    }
}
