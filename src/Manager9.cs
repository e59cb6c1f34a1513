/*
 * Tracks elapsed time for one level and turns the first matching Finish contact into a star grade:
 * under 35 seconds gives three stars, between 35 and 40 two, and over 40 one. The grade lights
 * star objects, saves levelunlock10 and a star value, shows the points and calls newgameone, while
 * OnTriggerEnter adds the same points to the saved total. The end coroutine swaps to the final
 * camera and panel, calls ShowInterstitial and sets the time scale to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Manager9 : MonoBehaviour
{
    //stars related
    public GameObject rectangle;
    public GameObject finalcamera;
    public GameObject rcccamera;
    public GameObject rectangleplace;
    public GameObject glow;
    public GameObject panel1;
    /// <summary>
    /// Needs at least three elements: Start hides 0 to 2, and the three-star branch shows them.
    /// </summary>
    public GameObject[] hello;
    public static float time1 = 0;
    public static float time2;
    public Text st;
    public Text st1;


    //healthbar
    public GameObject healthbar;
    public Image healthbarimage;
    public GameObject arrow;
    public GameObject rccpanel;
    /// <summary>
    /// Static and set by every grade; this class only writes and logs it.
    /// </summary>
    public static bool gameoverwithad;
    public int changescore;
    public Text showscoring;

    public bool timeron = true;
    public static Manager9 Instance { get; set; }

    private void Awake()
    {

        Instance = this;
        // Without this reset, the static time1 would keep the previous run's total on a reload.
        time1 = 0f;

    }

    private void Start()
    {
        healthbarimage.fillAmount = 0;
        healthbar.SetActive(false);
        // The previous run's end sequence leaves the scale at zero; this lets the new run move.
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
        if (timeron == true)
        {
            time1 = time1 + Time.deltaTime;
            // Format "0" rounds to whole seconds, so at 34.7 the label reads 35 while the run
            // still qualifies for three stars.
            st.text = time1.ToString("0");
            time2 = time2 + Time.deltaTime;
            st1.text = time1.ToString("0");

        }



    }

    void OnTriggerStay(Collider col)
    {
        if (!timeron) return;
        if (col.tag == "Finish" && time1 > 0f)
        {
            if (time1 < 35f)
            {
                hello[0].SetActive(true);
                hello[1].SetActive(true);
                hello[2].SetActive(true);
                PlayerPrefs.SetInt("3stars", 1);
                Debug.Log("3 star code is working");

                PlayerPrefs.SetInt("levelunlock10", 1);
                PlayerPrefs.SetInt("levelstar3_forlevel9", 1);
                newgameone();
                arrow.SetActive(false);
                timeron = false;
                gameoverwithad = true;
                Debug.Log(gameoverwithad);

                showscoring.text = "" + 200;

            }
            else if (time1 > 35f && time1 < 40f)
            {
                Debug.Log(" 2 starsomething is working");
                hello[0].SetActive(true);
                hello[1].SetActive(true);
                PlayerPrefs.SetInt("levelunlock10", 1);
                // Reads the saved value with a default of 3 and lowers it to 2 only from 2 or 3,
                // keeping an earlier 1.
                if (PlayerPrefs.GetInt("levelstar3_forlevel9", 3) >= 2) PlayerPrefs.SetInt("levelstar3_forlevel9", 2);
                newgameone();
                arrow.SetActive(false);
                timeron = false;
                gameoverwithad = true;
                Debug.Log(gameoverwithad);
                showscoring.text = "" + 100;

            }
            else if (time1 > 40f)
            {
                hello[0].SetActive(true);
                finalcamera.SetActive(true);
                newgameone();
                arrow.SetActive(false);
                PlayerPrefs.SetInt("levelunlock10", 1);
                // Rewrites 3 only when the saved value is 3 or absent, leaving a 1 or 2 untouched.
                if (PlayerPrefs.GetInt("levelstar3_forlevel9", 3) >= 3) PlayerPrefs.SetInt("levelstar3_forlevel9", 3);
                timeron = false;
                gameoverwithad = true;
                Debug.Log(gameoverwithad);
                showscoring.text = "" + 70;
            }

        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (!timeron) return;
        // Points are added here, once per run, with the same thresholds as OnTriggerStay.
        if (other.tag == "Finish" && time1 > 0f)
        {
            if (time1 < 35f)
            {
                // For example, a finish at 20 seconds adds 200; a missing totalscore reads as 0.
                PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 200);
            }
            else if (time1 > 35f && time1 < 40f)
            {
                PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100);
            }
            else if (time1 > 40f)
            {
                PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 70);
            }

        }
    }

    public void newgameone()
    {
        StartCoroutine("gameover");
    }
    IEnumerator gameover()
    {
        // Both waits use scaled time: one second before the health bar and glow appear, and two
        // more before the cameras and panels change.
        yield return new WaitForSeconds(1f);
        healthbar.SetActive(true);
        healthbarimage.fillAmount += 0.01f;

        rectangleplace.SetActive(false);
        glow.SetActive(true);
        yield return new WaitForSeconds(2f);
        rcccamera.SetActive(false);

        rectangle.SetActive(true);
        finalcamera.SetActive(true);
        rccpanel.SetActive(false);
        panel1.SetActive(true);
        Advertisements.Instance.ShowInterstitial();
        // This is the last step; until the scale is restored, the game stays frozen behind panel1
        // after the ShowInterstitial call.
        Time.timeScale = 0;
    }
}
