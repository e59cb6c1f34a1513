/*
 * Acts as a hazard trigger: when an object tagged Player enters it, that object is destroyed, the
 * failed panel appears and game time is paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class collision : MonoBehaviour
{
    public static collision Instance { get; set; }
    public int score;
    public GameObject finishpanel;
 

    public GameObject failedgame;

    private void Awake()
    {
        // The last instance to wake becomes Instance, so with several hazards in a scene,
        // OnTriggerEnter calls failed on that one and not always on itself.
        Instance = this;
    }
    void Start()
    {
        finishpanel.SetActive(false);
        failedgame.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            Destroy(other.gameObject);
            Debug.Log("collisoin");
            Instance.failed();
            score = score + 5;
            Debug.Log(score);
        }
    }


    public IEnumerator OnGameover()
    {

        // Waits in real time because gameover sets timeScale to 0 right after starting this, and a
        // scaled wait would never finish.
        yield return new WaitForSecondsRealtime(2f);
        Debug.Log("yes numerator function is working");
        finishpanel.SetActive(true);

    }



    public void gameover()
    {
        StartCoroutine(OnGameover());
        Time.timeScale = 0f;
    }


    public void failed()
    {
        failedgame.SetActive(true);
        Time.timeScale = 0f;

        

    }




}
