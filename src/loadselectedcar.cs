using UnityEngine;

/// <summary>
/// Enables only the car model whose index matches the "selectedcar" PlayerPrefs key and disables
/// the rest.
/// </summary>
public class loadselectedcar : MonoBehaviour
{
    public GameObject[] Maincars;

    // Start is called before the first frame update
    void Start()
    {
        selectedcars();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void selectedcars()
    {
        
           for(int i = 0; i< Maincars.Length; i++)
            {
                // A missing key reads as 0, so the first car shows by default. An index at or
                // beyond Maincars.Length leaves every car hidden.
                if (i == PlayerPrefs.GetInt("selectedcar"))
                {
                    Maincars[i].SetActive(true);
                }
                else
                    Maincars[i].SetActive(false);
            }
        
      


    }
}
