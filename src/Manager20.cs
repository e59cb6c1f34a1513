/*
 * Runs one timed driving level. A timer counts up from scene start, and when this object's
 * collider touches an object tagged Finish, the elapsed time picks a grade of three, two or one
 * stars. OnTriggerEnter adds that grade's points to a saved running total. OnTriggerStay shows the
 * stars, writes the unlock and star keys to PlayerPrefs, stops the timer and starts the gameover
 * coroutine. That coroutine swaps to the final camera and result panel, shows an interstitial ad
 * and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class Manager20 : MonoBehaviour

{
	public GameObject rectangle;
	public GameObject finalcamera;
	public GameObject rcccamera;
	public GameObject rectangleplace;
	public GameObject glow;
	public GameObject panel1;
	public GameObject[] hello;
	/// <summary>
	/// Static, so the value survives a scene load; Awake sets it back to 0 so each run starts
	/// timing from zero.
	/// </summary>
	public static float time1 = 0 ;
	public static float time2;
	public Text st;
	public Text st1; 

	public static Manager20 Instance{ get; set;}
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
		// gameover leaves timeScale at 0, and that value carries over a scene reload, so this line
		// is what unpauses a restarted level.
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
    /// Runs every physics step while the car overlaps the finish; timeron is cleared here, so the
    /// later steps return at once.
    /// </summary>
    void OnTriggerStay(Collider col)
    	{ 
		if (!timeron) return;
		// Grades are checked in this order: under 55 s gives three stars, 55 to 66 s two, over 66
		// s one.
		if (col.tag == "Finish" && time1 > 0 && time1 < 55) {
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			hello [2].SetActive (true);
			PlayerPrefs.SetInt ("3stars", 1);
			Debug.Log ("3 star code is working");

			PlayerPrefs.SetInt ("levelunlock21", 1);
			PlayerPrefs.SetInt ("levelstar3_forlevel20", 1);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 200;
		} else if (col.tag == "Finish" && time1 > 55 && time1 < 66) {
			Debug.Log (" 2 starsomething is working");
			hello [0].SetActive (true);
			hello [1].SetActive (true);
			PlayerPrefs.SetInt ("levelunlock21", 1);
			// A lower stored value means more stars, and the default 3 stands for an unplayed
			// level. A saved 1 from an earlier three-star run stays: GetInt returns 1, and 1 >= 2
			// is false, so nothing is written.
			if (PlayerPrefs.GetInt ("levelstar3_forlevel20", 3) >= 2) PlayerPrefs.SetInt ("levelstar3_forlevel20", 2);
			newgameone ();
			arrow.SetActive (false);
			timeron = false;
			gameoverwithad = true;
			Debug.Log (gameoverwithad);
			showscoring.text = "" + 100;
		} else if (col.tag == "Finish" && time1 > 66) {
			hello [0].SetActive (true);
			finalcamera.SetActive (true);
			newgameone ();
			arrow.SetActive (false);
			PlayerPrefs.SetInt ("levelunlock21", 1);
			if (PlayerPrefs.GetInt ("levelstar3_forlevel20", 3) >= 3) PlayerPrefs.SetInt ("levelstar3_forlevel20", 3);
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
		// These bands must match OnTriggerStay's. For example, time1 = 40 adds 200, and an unset
		// totalscore reads as 0.
		if (other.tag == "Finish" && time1 > 0 && time1 < 55) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 200);
		} else if (other.tag == "Finish" && time1 >55 && time1 < 66) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 100);
		} else if (other.tag == "Finish" && time1 > 66) {
			PlayerPrefs.SetInt ("totalscore", PlayerPrefs.GetInt ("totalscore") + 70);
		}

	}
	public void newgameone()

	{
		// StartCoroutine with a string looks the method up by name, so renaming gameover breaks
		// this without a compile error.
		StartCoroutine ("gameover");
	}
	IEnumerator gameover ()


	{
		// WaitForSeconds counts scaled time, so these waits finish only because timeScale is still
		// 1 until the last line.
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


		//for ads
		Advertisements.Instance.ShowInterstitial ();
		Time.timeScale = 0.0f;
	}

}
