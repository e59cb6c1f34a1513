using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Level 2 controller. It times the run, awards stars and score at the finish trigger, unlocks
/// level 3, then runs the end sequence with an interstitial advert and pauses the game.
/// </summary>
public class level2manager : MonoBehaviour
{
    public GameObject rectangle;
    public GameObject finalcamera;
    public GameObject rcccamera;
    public GameObject rectangleplace;
    public GameObject glow;
    public GameObject panel1;
    public GameObject[] hello;
    /// <summary>
    /// Static, so the value survives scene loads. Awake resets it, which makes every load or
    /// restart begin timing from zero.
    /// </summary>
    public static float time1 = 0;
    public static float time2;
    public Text st;
    public Text st1;
    public GameObject healthbar;
    public Image healthbarimage;
    public GameObject arrow;
    public GameObject rccpanel;

    public bool timeron = true;
    /// <summary>
    /// Static flag raised at every finish. Being static, it keeps its value across scene loads.
    /// </summary>
    public static bool gameoverwithad;
    public int changescore;
    public Text showscoring;

    public static level2manager Instance { get; set; }
    // Start is called before the first frame update
    void Awake()
    {
        Instance = this;
        // Must stay in Awake: the static timer would otherwise carry the previous run's time into
        // a restart.
        time1 = 0;
    }
    void Start()
    {
        healthbarimage.fillAmount = 0;
        healthbar.SetActive(false);
        // Restores normal speed, because the end sequence leaves Time.timeScale at 0 and a scene
        // reload does not reset it.
        Time.timeScale = 1;
        st.GetComponent<Text>();
        finalcamera.SetActive(false);
        panel1.SetActive(false);
        hello[0].SetActive(false);
        hello[1].SetActive(false);
        hello[2].SetActive(false);
        rectangleplace.SetActive(true);
        arrow.SetActive(true);
        glow.SetActive(false);
        panel1.SetActive(false);
        // The gameplay camera starts active and the final camera inactive. The end sequence swaps
        // them.
        rcccamera.SetActive(true);
        rectangle.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing timeron at the finish freezes time1. That keeps the star branch chosen at the
        // finish the same for the rest of the stay inside the trigger.
        if (timeron == true)
        {
            time1 += Time.deltaTime;
            // The "0" format shows whole seconds, rounded. For example, 24.6 displays as 25 even
            // though it still falls in the three-star band.
            st.text = time1.ToString("0");
            time2 += Time.deltaTime;
            st1.text = time1.ToString("0");
        }

    }
    /// <summary>
    /// Runs on every physics step while the collider stays inside the trigger; the first call clears
    /// timeron, so the later ones return at once. The star bands on time1 are: up to 25 seconds
    /// gives three stars and 200 points, 25 to 30 seconds gives two stars and 100 points, and over
    /// 30 seconds gives one star and 70 points.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (!timeron) return;
        if (col.tag == "Finish" && time1 > 0 && time1 < 25)
        {
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            hello[2].SetActive(true);
            PlayerPrefs.SetInt("3stars", 1);
            Debug.Log("3 star code is working");
            PlayerPrefs.SetInt("levelunlock3", 1);
            // Rating code 1 means three stars in the level menu's starsystem.
            PlayerPrefs.SetInt("levelstar3_forlevel2", 1);
            newgameone();
            arrow.SetActive(false);
            timeron = false;
            // Raised in all three finish branches alike.
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 200;
        }
        else if (col.tag == "Finish" && time1 > 25 && time1 < 30)
        {
            Debug.Log(" 2 starsomething is working");
            hello[0].SetActive(true);
            hello[1].SetActive(true);
            PlayerPrefs.SetInt("levelunlock3", 1);
            // Rating code 2 means two stars in the menu.
            if (PlayerPrefs.GetInt("levelstar3_forlevel2", 3) >= 2) PlayerPrefs.SetInt("levelstar3_forlevel2", 2);
            newgameone();
            arrow.SetActive(false);
            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 100;
        }
        else if (col.tag == "Finish" && time1 > 30)
        {
            hello[0].SetActive(true);
            finalcamera.SetActive(true);
            newgameone();
            arrow.SetActive(false);

            PlayerPrefs.SetInt("levelunlock3", 1);
            // Rating code 3 means one star in the menu.
            if (PlayerPrefs.GetInt("levelstar3_forlevel2", 3) >= 3) PlayerPrefs.SetInt("levelstar3_forlevel2", 3);

            timeron = false;
            gameoverwithad = true;
            Debug.Log(gameoverwithad);
            showscoring.text = "" + 70;
        }

    }
    /// <summary>
    /// Score is added here and not in OnTriggerStay. Enter fires once per entry into the trigger,
    /// so the running total grows once per run instead of once per physics step. The time bands
    /// match the star bands in OnTriggerStay.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!timeron) return;

        if (other.tag == "Finish" && time1 > 0 && time1 < 25)
        {
            // Adds to the saved total across levels. A missing key starts the total at 0.
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 200);
        }
        else if (other.tag == "Finish" && time1 > 25 && time1 < 30)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 100);
        }
        else if (other.tag == "Finish" && time1 > 30)
        {
            PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") + 70);
        }
    }

    public void newgameone()
    {
        // Started by name so the coroutine can be located by its string. The method name gameover
        // must not be renamed without updating this string.
        StartCoroutine("gameover");
    }
    /// <summary>
    /// End sequence. After 1 second it shows the bar and the glow. After 2 more seconds it swaps to
    /// the final camera and the result panel. Last, it shows the advert and pauses.
    /// </summary>
    IEnumerator gameover()
    {
        // WaitForSeconds runs on scaled time, so both waits must finish before timeScale drops to
        // 0 at the end.
        yield return new WaitForSeconds(1f);
        healthbar.SetActive(true);
        // Adds only one hundredth to a fill that starts at 0 in Start.
        healthbarimage.fillAmount += 0.01f;
        rectangleplace.SetActive(false);
        glow.SetActive(true);

        yield return new WaitForSeconds(2f);
        rcccamera.SetActive(false);
        rectangle.SetActive(true); finalcamera.SetActive(true);

        rccpanel.SetActive(false);
        panel1.SetActive(true);


        Debug.Log("JUST RUNNN one");
        // No completion callback is registered.
        Advertisements.Instance.ShowInterstitial(null);
        // Freezing time is the last step because any scaled wait after it would never complete.
        // The restart and level-select paths rely on Start resetting timeScale to 1.
        Time.timeScale= 0;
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
        // Reloads the current scene by name. Awake and Start then reset the timer and the time
        // scale.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
