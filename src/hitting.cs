/*
 * Counts remaining hits, starting at 3 and dropping by one for each collision with an object
 * tagged hit, and writes the count to counttext every frame. At 0, the final panel and an
 * interstitial ad follow half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class hitting : MonoBehaviour
{
    public GameObject final;
    public int count;
    public Text counttext;
    levelunlock accessscript;
    /// <summary>
    /// Static, so it stays true across scene loads, and nothing here sets it back to false.
    /// </summary>
    public static bool gamefailedbool = false;
    private bool failedstarted;
    private void Awake()
    {
        Advertisements.Instance.HideBanner();
    }


    // Start is called before the first frame update
    void Start()
    {
        final.SetActive(false);
        count = 3;
   
        counttex();


    }

    // Update is called once per frame
    void Update()
    {
        
         

        counttex();
        
    }

    
    private void OnCollisionEnter(Collision collision)
    {
        
            if (collision.gameObject.tag == "hit")
            {
                count -= 1;
                
                counttex();
            }
        
    }
   


    private void counttex()
    {
        
         counttext.text = count.ToString();

        // counttex runs every frame, so failedstarted lets the failure sequence start only once.
        if (count == 0 && !failedstarted) { failedpanelwait();}
        
       
    }
    public IEnumerator failedwait()
    {
        // Uses scaled time, so it stalls while timeScale is 0.
        yield return new WaitForSeconds(0.5f);
        final.SetActive(true);
        Advertisements.Instance.ShowInterstitial();
        Debug.Log("RUN FAILED AD DONE");

    }

    public void failedpanelwait()
    {

        failedstarted = true;
        gamefailedbool = true;
        StartCoroutine("failedwait");
    }
}
