/*
 * Runs the car selection screen, where every purchase and selection is kept in PlayerPrefs so it
 * lasts between sessions and other scenes can read it. Each car button either loads level
 * selection with that car's index saved as "selectedcar", or shows the insufficient cash panel or
 * a buy popup. Confirming a popup through a yesbuycar method deducts the price, saves the unlock
 * flag, hides the popup and lock icon, and requests an interstitial ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class carunlock : MonoBehaviour
{
    public GameObject mainpanel;
    public GameObject insufficientcash;
    public GameObject loadingpanel;
    /// <summary>
    /// Buy popups are indexed one below the car number, so buycar[0] belongs to car 2 and buycar[4]
    /// to car 6.
    /// </summary>
    public GameObject[] buycar;
    /// <summary>
    /// Lock icons use the same indexing as buycar, and checklocks shows or hides each one from its
    /// saved flag.
    /// </summary>
    public GameObject[] locks;
    public Text showscore;

    // Start is called before the first frame update
    void Start()
    {
        // Every popup starts hidden and the lock icons are matched to the saved flags before any
        // button can be pressed.
        mainpanel.SetActive(true);
        insufficientcash.SetActive(false);
        loadingpanel.SetActive(false);
        buycar[0].SetActive(false);
        buycar[1].SetActive(false);
        buycar[2].SetActive(false);
        buycar[3].SetActive(false);
        buycar[4].SetActive(false);
       checklocks();

        // Writes 100000 over the saved score each time this scene starts, so any earlier balance
        // is replaced.
        PlayerPrefs.SetInt("totalscore", 100000);
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame, so a deduction from a yesbuycar method shows at once.
        showscore.text = PlayerPrefs.GetInt("totalscore").ToString();
    }



    public void car1()
    {

        // Car 1 has no lock check, so selecting it always saves index 0 and leaves.
        PlayerPrefs.SetInt("selectedcar", 0);
        loadingpanel.SetActive(true);
        SceneManager.LoadScene("levelselection");
    }


    public void car2()
    {

        // GetInt gives 0 for a key that was never saved, so a new player does not own car 2.
        // Example: a score of 3500 with no unlock shows insufficientcash, while a score of 100000
        // reaches the inner test and opens buycar[0].
        if (PlayerPrefs.GetInt("totalscore") < 4000 && PlayerPrefs.GetInt("unlockcar2") == 0)
        {
            insufficientcash.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("totalscore") >= 4000 && PlayerPrefs.GetInt("unlockcar2") == 0)
            {
                buycar[0].SetActive(true);
               
            }
            

        }

        // This test is separate from the purchase branches: for an owned car both earlier tests
        // are false, so it goes straight to level selection with index 1.
        if (PlayerPrefs.GetInt("unlockcar2") == 1)
        {
            PlayerPrefs.SetInt("selectedcar", 1);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("levelselection");
        }


    }



    public void car3()
    {

        // Follows the car2 pattern with a 5000 threshold, popup buycar[1] and index 2; car4 and
        // car5 use 8000 and 12000.
        if (PlayerPrefs.GetInt("totalscore") < 5000 && PlayerPrefs.GetInt("unlockcar3") == 0)
        {
            insufficientcash.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("totalscore") >= 5000 && PlayerPrefs.GetInt("unlockcar3") == 0)
            {
                buycar[1].SetActive(true);
              
            }
         

        }

        if (PlayerPrefs.GetInt("unlockcar3") == 1)
        {
            PlayerPrefs.SetInt("selectedcar", 2);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("levelselection");
        }


    }


    public void car4()
    {

        if (PlayerPrefs.GetInt("totalscore") < 8000 && PlayerPrefs.GetInt("unlockcar4") == 0)
        {
            insufficientcash.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("totalscore") >= 8000 && PlayerPrefs.GetInt("unlockcar4") == 0)
            {
                buycar[2].SetActive(true);
              
            }
       

        }

        if (PlayerPrefs.GetInt("unlockcar4") == 1)
        {
            PlayerPrefs.SetInt("selectedcar", 3);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("levelselection");
        }


    }



    public void car5()
    {

        if (PlayerPrefs.GetInt("totalscore") < 12000 && PlayerPrefs.GetInt("unlockcar5") == 0)
        {
            insufficientcash.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("totalscore") >= 12000 && PlayerPrefs.GetInt("unlockcar5") == 0)
            {
                buycar[3].SetActive(true);
               
            }
          

        }

        if (PlayerPrefs.GetInt("unlockcar5") == 1)
        {
            PlayerPrefs.SetInt("selectedcar", 4);
            loadingpanel.SetActive(true);
            SceneManager.LoadScene("levelselection");
        }


    }


    public void yesbuycar2()
    {

        // Takes 1000 off the saved score; with the 100000 set in Start, this leaves 99000.
        PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") - 1000);
        PlayerPrefs.SetInt("unlockcar2", 1);
        buycar[0].SetActive(false);
        locks[0].SetActive(false);

        Advertisements.Instance.ShowInterstitial();
        Debug.Log("RUN car AD DONE");
    }



    public void yesbuycar3()
    {


        PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") - 2000);
        PlayerPrefs.SetInt("unlockcar3", 1);
        buycar[1].SetActive(false);
        locks[1].SetActive(false);

        Advertisements.Instance.ShowInterstitial();
        Debug.Log("RUN car AD DONE");
    }

    public void yesbuycar4()
    {

        PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") - 3000);
        PlayerPrefs.SetInt("unlockcar4", 1);
        buycar[2].SetActive(false);
        locks[2].SetActive(false);

        Advertisements.Instance.ShowInterstitial();
        Debug.Log("RUN car AD DONE");

        // Only this confirmation loads a scene afterwards; the others close the popup and stay on
        // the current screen.
        SceneManager.LoadScene("carselection");
    }




    public void yesbuycar5()
    {



        PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") - 4500);
        PlayerPrefs.SetInt("unlockcar5", 1);
        buycar[3].SetActive(false);
        locks[3].SetActive(false);

        Advertisements.Instance.ShowInterstitial();
        Debug.Log("RUN car AD DONE");

    }

    public void yesbuycar6()
    {



        // Takes 6000 off the score and saves unlockcar6, which in this class only checklocks
        // reads, for locks[4].
        PlayerPrefs.SetInt("totalscore", PlayerPrefs.GetInt("totalscore") - 6000);
        PlayerPrefs.SetInt("unlockcar6", 1);
        buycar[4].SetActive(false);
        locks[4].SetActive(false);

        Advertisements.Instance.ShowInterstitial();
        Debug.Log("RUN car AD DONE");

    }





    /// <summary>
    /// Each of the five locks is shown unless its flag is exactly 1, so a missing key keeps the
    /// lock visible.
    /// </summary>
    public void checklocks()
    {



        if (PlayerPrefs.GetInt("unlockcar2") == 1)
        {

            locks[0].SetActive(false);
        }
        else
        {
            locks[0].SetActive(true);

        }








        if (PlayerPrefs.GetInt("unlockcar3") == 1)
        {

            locks[1].SetActive(false);
        }
        else
        {
            locks[1].SetActive(true);
        }





        if (PlayerPrefs.GetInt("unlockcar4") == 1)
        {

            locks[2].SetActive(false);
        }
        else
        {
            locks[2].SetActive(true);
        }




        if (PlayerPrefs.GetInt("unlockcar5") == 1)
        {

            locks[3].SetActive(false);
        }
        else
        {
            locks[3].SetActive(true);

        }




        if (PlayerPrefs.GetInt("unlockcar6") == 1)
        {

            locks[4].SetActive(false);
        }
        else
        {
            locks[4].SetActive(true);

        }

    }



    public void crosspopup()
    {

        // Closes every popup at once, whichever one was opened.
        insufficientcash.SetActive(false);
        buycar[0].SetActive(false);
        buycar[1].SetActive(false);
        buycar[2].SetActive(false);
        buycar[3].SetActive(false);
        buycar[4].SetActive(false);

    }

    public void levelback()
    {
        SceneManager.LoadScene("levelselection");

    }
}
