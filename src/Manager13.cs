/*
 * Runs one timed level with bands at 10 and 15 seconds, storing this level's grade and the next
 * level's unlock in PlayerPrefs. A static clock advances while timeron is true. The first Finish
 * contact shows stars, saves progress and points, and clears timeron so the clock stops and the
 * trigger handlers stop reacting. A coroutine then changes cameras and panels, calls the
 * interstitial ad and sets timeScale to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager13 : MonoBehaviour
{
    public GameObject rectangle;
    public GameObject finalcamera;
    public GameObject rcccamera;
    public GameObject rectangleplace;
    public GameObject glow;
    public GameObject panel1;
    public GameObject[] hello;
    /// <summary>
    /// Static, so Awake must zero it or a reload would keep the old time.
    /// </summary>
    public static float time1 = 0;
    public static float time2;
    public Text st;
    public Text st1;
    public GameObject healthbar;
    public Image healthbarimage;
    public static Manager13 Instance { get; set; }
    public GameObject arrow;
    /// <summary>
    /// Cleared at the finish; from then on the clock stands still and both trigger handlers exit at
    /// once.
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
        // timeScale is global and outlives scene loads, so the 0 set at the end of gameover is
        // undone here.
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
        // Scaled time, so it stops when the game pauses. Example: 9.7 s shows 10 but still gives
        // three stars.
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
        // Three stars under 10 s, two between 10 and 15 s, one above 15 s. Example: 12.5 s takes
        // the middle branch.
        if (col.tag == "Finish" && time1 > 0f && time1 < 10f)
        {
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            hello[2].SetActive(true);
            PlayerPrefs.SetInt("3stars", 1);
            Debug.Log("3 star code is working");
            PlayerPrefs.SetInt("levelunlock14", 1);
            PlayerPrefs.SetInt("levelstar3_forlevel13", 1);
            newgameone();
            arrow.SetActive(false);
            // Clearing timeron here keeps the repeated OnTriggerStay calls from starting more
            // coroutines or saving again.
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 200;
        }
        else if (col.tag == "Finish" && time1 > 10f && time1 < 15)
        {
            Debug.Log(" 2 starsomething is working");
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            PlayerPrefs.SetInt("levelunlock14", 1);
            // A missing grade reads 3 and smaller is better, so a saved 1 stays and an empty key
            // becomes 2.
            if (PlayerPrefs.GetInt("levelstar3_forlevel13", 3) >= 2) PlayerPrefs.SetInt("levelstar3_forlevel13", 2);
            newgameone();
            arrow.SetActive(false);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 100;
        }
        else if (col.tag == "Finish" && time1 > 15f)
        {
            hello[0].SetActive(true);
            finalcamera.SetActive(true);
            newgameone();
            arrow.SetActive(false);
            PlayerPrefs.SetInt("levelunlock14", 1);
            // Writes 3 only over an empty key or an existing 3, so a better grade already earned
            // is kept.
            if (PlayerPrefs.GetInt("levelstar3_forlevel13", 3) >= 3) PlayerPrefs.SetInt("levelstar3_forlevel13", 3);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 70;
        }
    }

    /// <summary>
    /// Awards points once per run: 200, 100 or 70, using the same bands as OnTriggerStay.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // totalscore reads 0 when absent and is shared across levels. Example: 500 saved plus a
        // finish at 8 s gives 700.
        if (!timeron) return;
        if (other.tag == "Finish" && time1 > 0f && time1 < 10f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 200);
        }
        else if (other.tag == "Finish" && time1 > 10f && time1 < 15)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100);
        }
        else if (other.tag == "Finish" && time1 > 15f)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 70);
        }
    }

    public void newgameone()
    {

        // Started by name, so this string must match the coroutine method exactly.
        StartCoroutine("gameover");

    }
    IEnumerator gameover()
    {

        // Runs 1 then 2 scaled seconds, about 3 s in all, before the final cameras and panel
        // appear.
        yield return new WaitForSeconds(1f);
        healthbar.SetActive(true);
        // Runs once, so the fill rises from 0 to 0.01.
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
        // Freezes the game until a later scene load runs Start and sets timeScale to 1.
        Time.timeScale = 0;
    }




}
