/*
 * Runs a timed level graded at 19 s and 23 s. Update accumulates time1 while timeron is true. On
 * touching an object tagged Finish, OnTriggerEnter adds 200, 100 or 70 to the saved totalscore.
 * OnTriggerStay shows the matching stars, saves the levelunlock6 and star keys, clears timeron and
 * starts gameover. That coroutine swaps cameras, opens the result panel, shows an interstitial ad
 * and sets timeScale to 0. The scene methods reload this level or load the level selection or main
 * menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class Manager5 : MonoBehaviour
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

	/// <summary>
	/// Each Awake assigns itself here, so the most recently awakened Manager5 is the one returned.
	/// </summary>
	public static Manager5 Instance{ get; set;}
	public GameObject healthbar;
	public Image healthbarimage;
	public GameObject arrow;
	public GameObject rccpanel;
	public bool timeron= true;
	public static bool gameoverwithad;
	private void Awake()
{  
    Instance = this;

	time1 = 0;
}
 
		
	private void Start()
    {
		healthbarimage.fillAmount = 0;
    	healthbar.SetActive(false);
		// Required on every load, since gameover sets timeScale to 0 and that setting persists
		// into the next scene.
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
    /// Runs on every physics step while touching the finish; timeron is cleared at the first call,
    /// so the later calls return at once.
    /// </summary>
    void OnTriggerStay(Collider col)
    	{ 
		if (!timeron) return;
		// Three stars under 19 s, two between 19 and 23 s, one above 23 s. At exactly 19 or 23 no
		// branch fires, and the next step, with time1 past that value, grades instead.
		if (col.tag == "Finish" && time1 > 0 && time1 < 19) {
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			hello [2].SetActive (true);
			PlayerPrefs.SetInt ("3stars", 1);
			Debug.Log ("3 star code is working");

			PlayerPrefs.SetInt ("levelunlock6", 1);
			PlayerPrefs.SetInt ("levelstar3_forlevel5", 1);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 200;
		} else if (col.tag == "Finish" && time1 > 19 && time1 < 23) {
			Debug.Log (" 2 starsomething is working");
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			PlayerPrefs.SetInt ("levelunlock6", 1);
			// The saved value (3 when unset) drops to 2 only if it is 2 or 3; an earlier
			// three-star 1 stays.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel5", 3) >= 2) PlayerPrefs.SetInt ("levelstar3_forlevel5", 2);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 100;
		} else if (col.tag == "Finish" && time1 > 23) {
			hello [0].SetActive (true);
			finalcamera.SetActive (true);
			newgameone ();
			arrow.SetActive (false);
			PlayerPrefs.SetInt ("levelunlock6", 1);
			// A saved 1 or 2 fails this test, so one-star runs never overwrite a better grade.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel5", 3) >= 3) PlayerPrefs.SetInt ("levelstar3_forlevel5", 3);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 70;
		}
	}
	public int changescore;
	public Text showscoring;
	/// <summary>
	/// Fires once per entry, so only one award is added per run.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (!timeron) return;
		// A finish at 21 s adds 100, and GetInt treats a missing totalscore as 0.
		if (other.tag == "Finish" && time1 > 0 && time1 < 19) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 200);
		} else if (other.tag == "Finish" && time1 > 19 && time1 < 23) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 100);
		} else if (other.tag == "Finish" && time1 > 23) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 70);
		}

	}
	public void newgameone()

	{
		// StartCoroutine by string finds gameover by name, so renaming it fails at run time, not
		// at compile time.
		StartCoroutine ("gameover");
	}
	IEnumerator gameover ()


	{
		yield return new WaitForSeconds (1);
		healthbar.SetActive (true);
		// This adds one step to the zero from Start, leaving fillAmount at 0.01.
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
	// The game stays paused until a scene load runs Start again and resets timeScale.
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
		// Reloading by the active scene's name re-runs Awake and Start, which reset time1 and
		// timeScale.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}  






}
