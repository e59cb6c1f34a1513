/*
 * Manages a timed level: three stars for under 25 s, two for 25 to 30 s, and one for slower runs.
 * Update advances the static time1 while timeron holds. The Finish trigger's handlers do the
 * grading: OnTriggerEnter credits totalscore, and OnTriggerStay shows the stars, saves the unlock
 * and star keys, clears timeron and starts gameover. The coroutine ends with the result panel, an
 * interstitial ad and timeScale set to 0. Public methods, meant for the panel's buttons, load
 * other scenes or restart this one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class Manager4 : MonoBehaviour

{
	public GameObject rectangle;
	public GameObject finalcamera;
	public GameObject rcccamera;
	public GameObject rectangleplace;
	public GameObject glow;
	public GameObject panel1;
	public GameObject[] hello;
	public static float time1 = 0 ;
	public static float time2;
	public Text st;
	public Text st1; 

	public static Manager4 Instance{ get; set;}
	public GameObject healthbar;
	public Image healthbarimage;
	public GameObject arrow;
	public GameObject rccpanel;
	public bool timeron= true;
	public static bool gameoverwithad;
	private void Awake()
{  
    Instance = this;

	// Needed because time1 is static; without it a restarted level would resume from the old time.
	time1 = 0;
}
 
		
	private void Start()
    {
		healthbarimage.fillAmount = 0;
    	healthbar.SetActive(false);
		Time.timeScale = 1;
		st.GetComponent<Text>();
    	finalcamera.SetActive(false);
    	panel1.SetActive(false);
    	// Start indexes hello[0] to hello[2], so the array needs at least three entries.
    	hello[0].SetActive(false);
    	hello[1].SetActive(false);
    	hello[2].SetActive(false);

		rectangleplace.SetActive(true);
        glow.SetActive (false);
    	panel1.SetActive(false);
    	rcccamera.SetActive(true);
        rectangle.SetActive (true);
        arrow.SetActive (true);
    }

    void Update()
    {
		if (timeron) {
			    time1 += Time.deltaTime;
			    // Rounded to whole seconds by the "0" format, e.g. 24.5 is shown as 24 or 25
			    // depending on rounding, and 24.4 as 24.
			    st.text = time1.ToString ("0");

			time2 += Time.deltaTime;
			    st1.text = time1.ToString ("0");
		}
    }
   
    /// <summary>
    /// Repeats every physics step during overlap; timeron is cleared at the first call, so later
    /// calls return at once.
    /// </summary>
    void OnTriggerStay(Collider col)
    	{ 
		if (!timeron) return;
		// Exactly 25 or 30 seconds falls between branches, so nothing is graded on that step and a
		// later step grades the run.
		if (col.tag == "Finish" && time1 > 0 && time1 < 25) {
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			hello [2].SetActive (true);
			PlayerPrefs.SetInt ("3stars", 1);
			Debug.Log ("3 star code is working");

			PlayerPrefs.SetInt ("levelunlock5", 1);
			PlayerPrefs.SetInt ("levelstar3_forlevel4", 1);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 200;
		} else if (col.tag == "Finish" && time1 > 25 && time1 < 30) {
			Debug.Log (" 2 starsomething is working");
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			PlayerPrefs.SetInt ("levelunlock5", 1);
			// Lower is better here (1 = three stars, 3 = default). A stored 1 fails the >= 2 test
			// and is kept.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel4", 3) >= 2) PlayerPrefs.SetInt ("levelstar3_forlevel4", 2);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 100;
		} else if (col.tag == "Finish" && time1 > 30) {
			hello [0].SetActive (true);
			finalcamera.SetActive (true);
			newgameone ();
			arrow.SetActive (false);
			PlayerPrefs.SetInt ("levelunlock5", 1);
			// Writes 3 only over a 3, so earlier better results remain.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel4", 3) >= 3) PlayerPrefs.SetInt ("levelstar3_forlevel4", 3);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 70;
		}
	}
	public int changescore;
	public Text showscoring;
	void OnTriggerEnter(Collider other)
	{
		if (!timeron) return;
		// Uses the same bands as OnTriggerStay. For example, a 27 s finish adds 100, and an unset
		// total counts as 0.
		if (other.tag == "Finish" && time1 > 0 && time1 < 25) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 200);
		} else if (other.tag == "Finish" && time1 > 25 && time1 < 30) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 100);
		} else if (other.tag == "Finish" && time1 > 30) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 70);
		}

	}
	public void newgameone()

	{
		// Starting the coroutine by name ties this call to the method name gameover.
		StartCoroutine ("gameover");
	}
	IEnumerator gameover ()


	{
		yield return new WaitForSeconds (1);
		healthbar.SetActive (true);
		// fillAmount was zeroed in Start, so it ends at 0.01.
		healthbarimage.fillAmount = healthbarimage.fillAmount + 0.01f;
 		rectangleplace.SetActive(false);
        glow.SetActive (true);
		yield return new WaitForSeconds (2);
		rcccamera.SetActive(false);
        rectangle.SetActive (true);
        finalcamera.SetActive (true);
        rccpanel.SetActive (false);
		panel1.SetActive (true);

	Advertisements.Instance.ShowInterstitial ();
	// Pauses the game; the scene-loading methods lead to a Start that restores timeScale to 1.
	Time.timeScale = 0.0f;

	}

	public void changescenee()
	{
		SceneManager.LoadScene("levelselection");  

	}

	public void mainmenuscene()
	{
		SceneManager.LoadScene("mainmenu");  
	}
	public void restartscene(){
		// Reloads the active scene by name, so Awake resets time1 and Start resets timeScale.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
