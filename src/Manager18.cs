/*
 * Times a level run and grades its finish: Update adds frame time to the static time1 while
 * timeron is true, and the first overlap with a collider tagged Finish picks one of three bands by
 * time1. OnTriggerEnter adds the band's points to the saved total. OnTriggerStay activates one to
 * three hello objects, shows the points, saves unlock and grade keys, stops the timer and starts
 * gameover. gameover swaps scene objects, shows an interstitial and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Manager18 : MonoBehaviour {
    public GameObject rectangle;
    public GameObject finalcamera;
    public GameObject rcccamera;
    public GameObject rectangleplace;
    public GameObject glow;
    public GameObject panel1;
    public GameObject[] hello;
    public static float time1 = 0;
    public static float time2;
    public Text st;
    public Text st1;
    public GameObject healthbar;

    public Image healthbarimage;
    public static Manager18 Instance { get; set; }
    public GameObject arrow;
    public GameObject rccpanel;

    public bool timeron = true;

    private void Awake() {
        Instance = this;
        // Without this reset a reloaded level would keep the previous run's time in the static
        // field and start in a worse band.
        time1 = 0;
    }
    // Start is called before the first frame update
    void Start() {
        healthbarimage.fillAmount = 0;
        healthbar.SetActive(false);

        // timeScale is global and gameover leaves it at 0, so a new run must restore it or the
        // timer would stand still.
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
    void Update() {
        if (timeron == true) {
            time1 += Time.deltaTime;
            // Format "0" rounds to whole seconds, so 69.6 shows as 70 while still inside the
            // three-star band below 70.
            st.text = time1.ToString("0");
            time2 += Time.deltaTime;  st1.text = time1.ToString("0"); 
        }
    }
    /// <summary>
    /// Runs on every physics step while overlapping the finish. The first call clears timeron, so
    /// each later call returns at once.
    /// </summary>
    private void OnTriggerStay(Collider col) {
        if (!timeron) return;
        // Bands: under 70 gives three stars and 200, 70 to 82 gives two stars and 100, and over 82
        // gives one star and 70. Exactly 70 or 82 matches none, so timeron stays true and a later
        // step re-checks.
        if (col.tag == "Finish" && time1 > 0 && time1 < 70) {
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            hello[2].SetActive(true);
            PlayerPrefs.SetInt("3stars", 1);
            Debug.Log("3 star code is working" );
            PlayerPrefs.SetInt("levelunlock19", 1);
            PlayerPrefs.SetInt("levelstar3_forlevel18", 1);
            newgameone();
            arrow.SetActive(false);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 200;
        } else if (col.tag == "Finish" && time1 > 70 && time1 < 82) {
           
            Debug.Log(" 2 starsomething is working");
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            PlayerPrefs.SetInt("levelunlock19", 1);
            // Lower stored values are better and an absent key reads as 3, so this writes only
            // when the saved grade is 2 or worse: a stored 1 stays 1, and a stored 3 becomes 2.
            if (PlayerPrefs.GetInt("levelstar3_forlevel18", 3) >= 2) PlayerPrefs.SetInt("levelstar3_forlevel18", 2);
            newgameone();
            arrow.SetActive(false);
            timeron = false;
            gameoverwithad = true;
          
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 100;
        }
        else if (col.tag == "Finish" && time1 > 82) {
            hello[0].SetActive(true);
            finalcamera.SetActive(true);
            newgameone();
            arrow.SetActive(false);
            PlayerPrefs.SetInt("levelunlock19", 1);
            if (PlayerPrefs.GetInt("levelstar3_forlevel18", 3) >= 3) PlayerPrefs.SetInt("levelstar3_forlevel18", 3);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 70;

        }
    }
    public static bool gameoverwithad;
    public int changescore;

    public Text showscoring;

    private void OnTriggerEnter(Collider other) {
        if (!timeron) return;
        if (other.tag == "Finish" && time1 > 0 && time1 < 70) {
            // An absent totalscore reads as 0. Because of the timeron guard, once OnTriggerStay
            // has graded the run, entering the finish again adds nothing.
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 200);
        } else if (other.tag == "Finish" && time1 > 70 && time1 < 82) {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100);
        } else if (other.tag == "Finish" && time1 > 82) {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 70);
        }
    }

    public void newgameone() {
        StartCoroutine("gameover");
    }

    IEnumerator gameover() {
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
        Advertisements.Instance.ShowInterstitial(null);
        Time.timeScale = 0f;
        
    }
}
