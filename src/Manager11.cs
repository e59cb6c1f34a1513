/*
 * Runs one timed level with bands at 60 and 75 seconds, storing this level's grade and the next
 * level's unlock in PlayerPrefs. The instance field timeron both drives the clock and guards the
 * trigger handlers. The finish branch clears it, so the stars, saves, score and end sequence
 * happen once per load. The end sequence swaps cameras and panels, calls the interstitial ad and
 * pauses time with timeScale 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager11 : MonoBehaviour
{
    public GameObject rectangle;
    public GameObject finalcamera;
    public GameObject rcccamera;
    public GameObject rectangleplace;
    public GameObject glow;
    public GameObject panel1;
    public GameObject[] hello;
    /// <summary>
    /// Static, so Awake resets it to 0 on every load; otherwise a reload would resume the old
    /// count.
    /// </summary>
    public static float time1 = 0;
    public static float time2;
    public Text st;
    public Text st1;
    public GameObject healthbar;
    public Image healthbarimage;
    public static Manager11 Instance { get; set; }
    public GameObject arrow;
    /// <summary>
    /// Clearing this on the first finish stops the clock and makes both trigger handlers return,
    /// which is how scoring stays single.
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
        // Restores the global timeScale, which stays 0 across a reload after gameover paused it.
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
        // Counts scaled seconds. The label rounds, so 59.6 s reads 60 but still falls in the
        // three-star band.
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
        // Under 60 s gives three stars, 60 to 75 s two, and above 75 s one.
        if (col.tag == "Finish" && time1 > 0f && time1 < 60f)
        {
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            hello[2].SetActive(true);
            PlayerPrefs.SetInt("3stars", 1);
            Debug.Log("3 star code is working");
            PlayerPrefs.SetInt("levelunlock12", 1);
            PlayerPrefs.SetInt("levelstar3_forlevel11", 1);
            newgameone();
            arrow.SetActive(false);
            // OnTriggerStay repeats while in contact; this early clear is what keeps the coroutine
            // from being started on every physics step.
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 200;
        }
        else if (col.tag == "Finish" && time1 > 60f && time1 < 75)
        {
            Debug.Log(" 2 starsomething is working");
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            PlayerPrefs.SetInt("levelunlock12", 1);
            // A missing grade reads 3 and lower is better. Example: a saved 1 stays, an empty key
            // becomes 2.
            if (PlayerPrefs.GetInt("levelstar3_forlevel11", 3) >= 2) PlayerPrefs.SetInt("levelstar3_forlevel11", 2);
            newgameone();
            arrow.SetActive(false);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 100;
        }
        else if (col.tag == "Finish" && time1 > 75f)
        {
            hello[0].SetActive(true);
            finalcamera.SetActive(true);
            newgameone();
            arrow.SetActive(false);
            PlayerPrefs.SetInt("levelunlock12", 1);
            // Saves 3 only if no grade is stored or it is already 3, so a better earlier grade is
            // not lost.
            if (PlayerPrefs.GetInt("levelstar3_forlevel11", 3) >= 3) PlayerPrefs.SetInt("levelstar3_forlevel11", 3);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 70;
        }
    }

    /// <summary>
    /// Adds points once per run using the same bands as OnTriggerStay. Example: 70 s adds 100.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // totalscore reads 0 if unset and is one key for all levels, so it keeps a running sum.
        if (!timeron) return;
        if (other.tag == "Finish" && time1 > 0f && time1 < 60f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 200);
        }
        else if (other.tag == "Finish" && time1 > 60f && time1 < 75)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100);
        }
        else if (other.tag == "Finish" && time1 > 75f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 70);
        }
    }

    public void newgameone()
    {

        // The string must match the coroutine's method name, since Unity resolves it at run time.
        StartCoroutine("gameover");

    }
    IEnumerator gameover()
    {

        // Runs 1 then 2 scaled seconds before the panels switch and the ad call.
        yield return new WaitForSeconds(1f);
        healthbar.SetActive(true);
        // Runs once, so the fill ends at 0.01.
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
        // Stays paused until a scene load runs Start, which sets timeScale back to 1.
        Time.timeScale = 0;
    }




}
