/*
 * Runs a timed level with the same flow as the other managers, using a three-star limit of 10 s
 * and a two-star limit of 15 s. The Finish trigger's OnTriggerEnter adds points to the saved
 * totalscore. OnTriggerStay shows the stars, saves the unlock and star keys, clears timeron and
 * starts gameover. Clearing timeron freezes the timer and makes both handlers return early
 * afterwards. Here gameover ends by showing the result panel, with no ad and no pause, so
 * timeScale stays at 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class Manager21 : MonoBehaviour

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

	public static Manager21 Instance{ get; set;}
	public GameObject healthbar;
	public Image healthbarimage;
	public GameObject arrow;
	public GameObject rccpanel;
	public bool timeron= true;
	public static bool gameoverwithad;
	private void Awake()
{  
    Instance = this;

	// time1 is static and would otherwise keep the last run's value after a reload.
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
    	// hello must hold at least three objects, or these lines throw; the grade later re-shows
    	// one, two or three of them.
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
			    // The "0" format rounds to whole seconds, so 9.6 is displayed as 10.
			    st.text = time1.ToString ("0");

			time2 += Time.deltaTime;
			    st1.text = time1.ToString ("0");
		}
    }
   
    /// <summary>
    /// Called on every physics step of overlap; after the first call timeron is false, so the later
    /// calls return at once.
    /// </summary>
    void OnTriggerStay(Collider col)
    	{ 
		if (!timeron) return;
		// Three stars under 10 s, two for 10 to 15 s, one above 15 s.
		if (col.tag == "Finish" && time1 > 0 && time1 < 10) {
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			hello [2].SetActive (true);
			PlayerPrefs.SetInt ("3stars", 1);
			Debug.Log ("3 star code is working");

			PlayerPrefs.SetInt ("levelunlock6", 1);
			PlayerPrefs.SetInt ("levelstar3_forlevel21", 1);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 200;
		} else if (col.tag == "Finish" && time1 > 10 && time1 < 15) {
			Debug.Log (" 2 starsomething is working");
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			PlayerPrefs.SetInt ("levelunlock6", 1);
			// The write happens only when the saved value (3 if unset) is 2 or more, so a stored
			// three-star 1 is never lowered to 2.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel21", 3) >= 2) PlayerPrefs.SetInt ("levelstar3_forlevel21", 2);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 100;
		} else if (col.tag == "Finish" && time1 > 15) {
			hello [0].SetActive (true);
			// Only the slowest grade turns on the final camera at once; the other grades wait for
			// gameover to switch cameras.
			finalcamera.SetActive (true);
			newgameone ();
			arrow.SetActive (false);
			PlayerPrefs.SetInt ("levelunlock6", 1);
			if (PlayerPrefs.GetInt ("levelstar3_forlevel21", 3) >= 3) PlayerPrefs.SetInt ("levelstar3_forlevel21", 3);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 70;
		}
	}
	public int changescore;
	public Text showscoring;
	/// <summary>
	/// Fires once per entry, unlike OnTriggerStay, so the total grows by one award per run.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (!timeron) return;
		if (other.tag == "Finish" && time1 > 0 && time1 < 10) {
			// A finish at 12 s lands in the middle band and adds 100; GetInt returns 0 if
			// totalscore was never saved.
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 200);
		} else if (other.tag == "Finish" && time1 > 10 && time1 < 15) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 100);
		} else if (other.tag == "Finish" && time1 > 15) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 70);
		}

	}
	public void newgameone()

	{
		// The coroutine is started by its string name, so the gameover method must keep that exact
		// name.
		StartCoroutine ("gameover");
	}
	IEnumerator gameover ()


	{
		yield return new WaitForSeconds (1);
		healthbar.SetActive (true);
		// fillAmount starts at 0 from Start, so this single step leaves it at 0.01.
		healthbarimage.fillAmount = healthbarimage.fillAmount + 0.01f;
 		rectangleplace.SetActive(false);
        glow.SetActive (true);
		yield return new WaitForSeconds (2);
		rcccamera.SetActive(false);
        rectangle.SetActive (true);
        finalcamera.SetActive (true);
        rccpanel.SetActive (false);
		panel1.SetActive (true);
	}

}
