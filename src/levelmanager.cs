/*
 * Drives the main menu: it switches between the main, settings and loading panels, shows a top
 * banner ad, and loads scenes either by build index or level01 after one second. The object it
 * sits on spins every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelmanager : MonoBehaviour
{
    public GameObject mainmenue;
    public GameObject loadingpanel;
    public GameObject settingpanel;


    private void Awake()
    {
       
        // Runs in Awake so ad setup happens before Start asks for the banner.
        Advertisements.Instance.Initialize();
    }
    // Start is called before the first frame update
    void Start()
    {
        mainmenue.SetActive(true);
        loadingpanel.SetActive(false);
        settingpanel.SetActive(false);

        Advertisements.Instance.ShowBanner(BannerPosition.TOP,BannerType.SmartBanner);
    }

    // Update is called once per frame
    void Update()
    {
        // Turns one degree per frame, so the spin speed follows the frame rate.
        transform.Rotate(new Vector3(0, 0, 1));
    }

   
    public void changescene(int index)
    {
        SceneManager.LoadScene(index);

 
       
    }

    public void Settingscene()
    {


        settingpanel.SetActive(true);
        mainmenue.SetActive(false);
        loadingpanel.SetActive(false);
    }
    public void loadpanel()
    {

        settingpanel.SetActive(false);
        mainmenue.SetActive(false);
        loadingpanel.SetActive(true);

        waitfun();
      
        


    }

    public void quit()
    {
        Application.Quit();

    }


    public void waitfun(){

        // The coroutine is started by name, so renaming waitfortime breaks this at run time
        // without any compile error.
        StartCoroutine("waitfortime");
    }
    IEnumerator waitfortime()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("level01");
    }
    public void backbutton()
    {
        mainmenue.SetActive(true);
        loadingpanel.SetActive(false);
        settingpanel.SetActive(false);


    }
}
