/*
 * Controls one timed level, with three stars under 16 s, two up to 21 s and one beyond. Update
 * counts elapsed time while timeron is true. Reaching an object tagged Finish adds points in
 * OnTriggerEnter. OnTriggerStay shows the stars, records progress in PlayerPrefs, stops the timer
 * and runs gameover. That coroutine reveals the result panel, shows an interstitial ad and freezes
 * time. The public scene methods then load the level selection, the main menu or this scene again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class Manager3 : MonoBehaviour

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

	public static Manager3 Instance{ get; set;}
	public GameObject healthbar;
	public Image healthbarimage;
	public GameObject arrow;
	public GameObject rccpanel;
	public bool timeron= true;
	public static bool gameoverwithad;
	private void Awake()
{  
    Instance = this;

	// Resetting here matters because time1 is static and otherwise carries the previous run's time
	// into a restarted scene.
	time1 = 0;
}
 
		
	private void Start()
    {
		healthbarimage.fillAmount = 0;
    	healthbar.SetActive(false);
		// Undoes the freeze that gameover leaves behind, since timeScale persists across scene
		// loads.
		Time.timeScale = 1;
		st.GetComponent<Text>();
    	finalcamera.SetActive(false);
    	panel1.SetActive(false);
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
			    st.text = time1.ToString ("0");

			time2 += Time.deltaTime;
			    st1.text = time1.ToString ("0");
		}   
    }
   
    /// <summary>
    /// Repeats every physics step while touching the finish; timeron is cleared at the first call,
    /// so the later calls return at once.
    /// </summary>
    void OnTriggerStay(Collider col)
    	{ 
		if (!timeron) return;
		// Three stars under 16 s, two between 16 and 21 s, one above 21 s. Exactly 16 or 21
		// matches no branch, so grading waits for a later step.
		if (col.tag == "Finish" && time1 > 0 && time1 < 16) {
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			hello [2].SetActive (true);
			PlayerPrefs.SetInt ("3stars", 1);
			Debug.Log ("3 star code is working");

			PlayerPrefs.SetInt ("levelunlock4", 1);
			PlayerPrefs.SetInt ("levelstar3_forlevel3", 1);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 200;
		} else if (col.tag == "Finish" && time1 > 16  && time1 < 21) {
			Debug.Log (" 2 starsomething is working");
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			PlayerPrefs.SetInt ("levelunlock4", 1);
			// Stored values rank 1 best to 3 worst, with 3 as the default; this keeps a saved 1
			// and otherwise writes 2.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel3", 3) >= 2) PlayerPrefs.SetInt ("levelstar3_forlevel3", 2);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 100;
		} else if (col.tag == "Finish" && time1 > 21) {
			hello [0].SetActive (true);
			finalcamera.SetActive (true);
			newgameone ();
			arrow.SetActive (false);
			PlayerPrefs.SetInt ("levelunlock4", 1);
			// Writes only when the stored value is already 3, so an earlier two- or three-star
			// result is kept.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel3", 3) >= 3) PlayerPrefs.SetInt ("levelstar3_forlevel3", 3);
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
		// Mirrors the OnTriggerStay bands. A finish at 18 s adds 100 to totalscore.
		if (other.tag == "Finish" && time1 > 0 && time1 < 16) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 200);
		} else if (other.tag == "Finish" && time1 > 16 && time1 < 21) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 100);
		} else if (other.tag == "Finish" && time1 >21) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 70);
		}

	}
	public void newgameone()

	{
		// The string lookup means renaming gameover breaks this call without a compile error.
		StartCoroutine ("gameover");
	}
	IEnumerator gameover ()


	{
		// Both waits use scaled time and complete only because timeScale is still 1 until the end
		// of the coroutine.
		yield return new WaitForSeconds (1);
		healthbar.SetActive (true);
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
	// Freezes the game behind the result panel; Start sets timeScale back to 1 after any scene
	// load below.
	Time.timeScale = 0.0f;
		Debug.Log ("Just Run ONe");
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
		// Reloads this level by name, which re-runs Awake and Start and so resets the timer and
		// timeScale.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
