/*
 * Runs one timed level. A static clock counts up each frame, and when a collider tagged Finish is
 * in trigger contact, the elapsed time picks one of three bands. That band shows stars, saves
 * unlock, grade and total score to PlayerPrefs, and starts a timed end sequence. The static flag
 * gameoverwithad, reset in Awake, makes both trigger handlers return once a finish has been
 * scored. The end sequence swaps cameras and panels, calls the interstitial ad, then clears
 * timeron so Update freezes time. Button handlers load scenes by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    public GameObject rectangle;
    public GameObject finalcamera;
    public GameObject rcccamera;
    public GameObject rectangleplace;
    public GameObject glow;
    public GameObject panel1;
    public GameObject[] hello;
    /// <summary>
    /// Static, so the value outlives this instance and a scene reload; Awake puts it back to 0 so
    /// every run starts its clock fresh.
    /// </summary>
    public static float time1 = 0;
    public static float time2;
    public Text st;
    public Text st1;
    public GameObject healthbar;
    public Image healthbarimage;
    public static Manager Instance { get; set; }
    public GameObject arrow;
    public bool timeron = true;
    public GameObject rccpanel;
    /// <summary>
    /// Static and reset to false in Awake; once set true on a finish, both trigger handlers return
    /// at once, so finish scoring happens at most once per load.
    /// </summary>
    public static bool gameoverwithad;
    public int changescore;

    public Text showscoring;

    private void Awake()
    {
        Instance = this;
        
        time1 = 0;
        gameoverwithad = false;
    }
    // Use this for initialization
    void Start()
    {
        healthbarimage.fillAmount = 0;
        healthbar.SetActive(false);
        // Time.timeScale is global and keeps its value across scene loads, so it must go back to 1
        // here after an end sequence left it at 0; otherwise deltaTime and WaitForSeconds would
        // stay frozen.
        Time.timeScale = 1;
        st.GetComponent<Text>();
        finalcamera.SetActive(false);
        panel1.SetActive(false);
        hello[0].SetActive(false);
        hello[1].SetActive(false);
        hello[2].SetActive(false);
        rectangleplace.SetActive(true);
        glow.SetActive(false);
        panel1.SetActive(false);
        rcccamera.SetActive(true);
        rectangle.SetActive(true);
        arrow.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is scaled, so the clock also stops when timeScale is 0. The "0" format
        // rounds: at 14.6 s the label shows 15 while the grade still uses 14.6 and gives three
        // stars.
        if (timeron)
        {
            time1 += Time.deltaTime;
            st.text = time1.ToString("0");
            time2 += Time.deltaTime;
            st1.text = time1.ToString("0");
        }
        // After gameover clears timeron, every frame pins timeScale at 0, pausing physics and
        // scaled waits until Start runs on the next load.
        if(!timeron)
        {
            Time.timeScale = 0;
        }

    }

    /// <summary>
    /// Three stars below 15 s, two from 15 to 20 s, one above 20 s. The stored grade counts
    /// backwards: 1 means three stars and 3 means one star. Only the first finish counts, since the
    /// timer runs on until the end sequence; a slower finish keeps a better saved grade.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (gameoverwithad) return;
        if (col.tag == "Finish" && time1 > 0f && time1 < 15f)
        {
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            hello[2].SetActive(true);
            PlayerPrefs.SetInt("3stars", 1);
            Debug.Log("3 star code is working");
            PlayerPrefs.SetInt("levelunlock2", 1);
            PlayerPrefs.SetInt("levelstar3", 1);
            arrow.SetActive(false);
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 200;
            newgameone();
        }
        else if (col.tag == "Finish" && time1 > 15f && time1 < 20)
        {
            Debug.Log(" 2 starsomething is working");
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            PlayerPrefs.SetInt("levelunlock2", 1);
            // A missing grade reads as 3, and lower is better, so this only ever lowers it.
            // Example: a saved 1 stays 1, and no saved value becomes 2.
            if (PlayerPrefs.GetInt("levelstar3", 3) >= 2) PlayerPrefs.SetInt("levelstar3", 2);
            arrow.SetActive(false);
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 100;
            newgameone();
        }
        else if (col.tag == "Finish" && time1 > 20f)
        {
            hello[0].SetActive(true);
            finalcamera.SetActive(true);
            arrow.SetActive(false);
            PlayerPrefs.SetInt("levelunlock2", 1);
            // Writes 3 only when nothing is saved or the saved grade is already 3, so an earlier
            // two- or three-star grade is kept.
            if (PlayerPrefs.GetInt("levelstar3", 3) >= 3) PlayerPrefs.SetInt("levelstar3", 3);
            newgameone();
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 70;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // totalscore reads 0 when absent and is one key shared by every level. Example: 120 saved
        // plus a finish at 12 s gives 320.
        if (gameoverwithad) return;
        if (other.tag == "Finish" && time1 > 0f && time1 < 15f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 200);
        }
        else if (other.tag == "Finish" && time1 > 15f && time1 < 20)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100);
        }
        else if (other.tag == "Finish" && time1 > 20f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 70);
        }
    }

    public void newgameone()
    {

        // The coroutine is looked up by this string at run time, so it must match the method name
        // exactly.
        StartCoroutine("gameover");

    }
    IEnumerator gameover()
    {
        

        // Waits 1, 2 and 1 scaled seconds, about 4 s from finish to ad. timeron stays true
        // meanwhile, so the on-screen clock keeps counting.
        yield return new WaitForSeconds(1f);
        healthbar.SetActive(true);
        // Runs once per sequence, so the fill goes from 0 to 0.01.
        healthbarimage.fillAmount += .01f;
        
        rectangleplace.SetActive(false);

        glow.SetActive(true);
        yield return new WaitForSeconds(2);
        rcccamera.SetActive(false);
        rectangle.SetActive(true);
        finalcamera.SetActive(true);
        rccpanel.SetActive(false);
        panel1.SetActive(true);
        yield return new WaitForSeconds(1f);
        Advertisements.Instance.ShowInterstitial();
        // Clearing timeron only here, after the ad call, is what stops the clock and lets Update
        // set timeScale to 0 on the next frame.
        timeron = false;
        Debug.Log("just called onEEEEEEEEEEEEEEEEE");
    }


   

    public void changescenee()
    {
        SceneManager.LoadScene("levelselection");
    }
    public void mainmenuscene()
    {
        SceneManager.LoadScene("mainmenu");
    }

    public void restartscene()
    {
        // Reloading the active scene runs Awake and Start again, resetting time1, gameoverwithad
        // and timeScale.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
