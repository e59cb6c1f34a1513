/*
 * Runs one timed level in the same way, with bands at 60 and 67 seconds and PlayerPrefs keys for
 * this level's grade and the next level's unlock. Here the instance field timeron is the guard.
 * The finish branch clears it at once, which stops the clock and makes both trigger handlers
 * return, so scoring happens once per load. The end sequence swaps cameras and panels, calls the
 * interstitial ad and sets timeScale to 0 itself. Button handlers load scenes by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager10 : MonoBehaviour
{
    public GameObject rectangle;
    public GameObject finalcamera;
    public GameObject rcccamera;
    public GameObject rectangleplace;
    public GameObject glow;
    public GameObject panel1;
    public GameObject[] hello;
    /// <summary>
    /// Static, so it survives a reload; Awake zeroes it so each run starts at 0.
    /// </summary>
    public static float time1 = 0;
    public static float time2;
    public Text st;
    public Text st1;
    public GameObject healthbar;
    public Image healthbarimage;
    public static Manager10 Instance { get; set; }
    public GameObject arrow;
    /// <summary>
    /// True at load; the first scored finish clears it, freezing the clock at the finish time and
    /// blocking later trigger calls.
    /// </summary>
    public bool timeron = true;
    public GameObject rccpanel;
    public static bool gameoverwithad;
    public int changescore;

    public Text showscoring;

    private void Awake()
    {
        Instance = this;
        time1 = 0;

    }
    // Use this for initialization
    void Start()
    {
        healthbarimage.fillAmount = 0;
        healthbar.SetActive(false);
        // timeScale is global and persists across scene loads, so it is restored to 1 here after
        // gameover set it to 0.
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
        // The clock uses scaled deltaTime. The "0" format rounds, so 59.7 s shows 60 yet still
        // earns three stars.
        if (timeron)
        {
            time1 += Time.deltaTime;
            st.text = time1.ToString("0");
            time2 += Time.deltaTime;
            st1.text = time1.ToString("0");
        }

    }

    private void OnTriggerStay(Collider col)
    {
        if (!timeron) return;
        // Bands are under 60 s for three stars, 60 to 67 s for two, and above 67 s for one.
        // Example: 63.2 s takes the second branch.
        if (col.tag == "Finish" && time1 > 0f && time1 < 60f)
        {
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            hello[2].SetActive(true);
            PlayerPrefs.SetInt("3stars", 1);
            Debug.Log("3 star code is working");
            PlayerPrefs.SetInt("levelunlock11", 1);
            PlayerPrefs.SetInt("levelstar3_forlevel10", 1);
            newgameone();
            arrow.SetActive(false);
            // OnTriggerStay keeps firing while contact lasts; clearing timeron here makes each
            // later call return, so this branch and its coroutine run once.
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 200;
        }
        else if (col.tag == "Finish" && time1 > 60f && time1 < 67)
        {
            Debug.Log(" 2 starsomething is working");
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            PlayerPrefs.SetInt("levelunlock11", 1);
            // A missing grade reads 3 and lower is better, so a saved 1 is kept and no saved value
            // becomes 2.
            if (PlayerPrefs.GetInt("levelstar3_forlevel10", 3) >= 2) PlayerPrefs.SetInt("levelstar3_forlevel10", 2);
            newgameone();
            arrow.SetActive(false);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 100;
        }
        else if (col.tag == "Finish" && time1 > 67f)
        {
            hello[0].SetActive(true);
            finalcamera.SetActive(true);
            newgameone();
            arrow.SetActive(false);
            PlayerPrefs.SetInt("levelunlock11", 1);
            // Writes 3 only when no grade or a grade of 3 is saved, keeping any better earlier
            // result.
            if (PlayerPrefs.GetInt("levelstar3_forlevel10", 3) >= 3) PlayerPrefs.SetInt("levelstar3_forlevel10", 3);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 70;
        }
    }

    /// <summary>
    /// Points are awarded once per run here: 200, 100 or 70 by the same bands as OnTriggerStay.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // totalscore reads 0 when absent and is shared across levels. Example: 70 saved plus a
        // finish at 50 s gives 270.
        if (!timeron) return;
        if (other.tag == "Finish" && time1 > 0f && time1 < 60f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 200);
        }
        else if (other.tag == "Finish" && time1 > 60f && time1 < 67)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100);
        }
        else if (other.tag == "Finish" && time1 > 67f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 70);
        }
    }

    public void newgameone()
    {

        // Unity finds the coroutine by this name at run time, so renaming gameover breaks it
        // without a compile error.
        StartCoroutine("gameover");

    }
    IEnumerator gameover()
    {

        // Runs 1 then 2 scaled seconds, about 3 s after the finish. The clock already stopped, so
        // it still shows the finish time.
        yield return new WaitForSeconds(1f);
        healthbar.SetActive(true);
        // Executes once, taking the fill from 0 to 0.01.
        healthbarimage.fillAmount += .01f;

        rectangleplace.SetActive(false);

        glow.SetActive(true);
        yield return new WaitForSeconds(2);
        rcccamera.SetActive(false);
        rectangle.SetActive(true);
        finalcamera.SetActive(true);
        rccpanel.SetActive(false);
        panel1.SetActive(true);
        Advertisements.Instance.ShowInterstitial();
        // Pauses the game until Start on the next scene load restores timeScale to 1.
        Time.timeScale = 0;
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
        // Reloading re-runs Awake and Start, which reset time1, timeScale and the UI.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
