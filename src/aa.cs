using UnityEngine;
using UnityEngine.SceneManagement;

public class aa : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs every physics step while the colliders overlap, so the flag is rewritten many times.
    /// Setting 1 again changes nothing.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.CompareTag("aa"))
        {
            Debug.Log(" stay trigger working");
            PlayerPrefs.SetInt("level2",1);
        }

        if (col.CompareTag("aaa"))
        {
            PlayerPrefs.SetInt("level3",1);
            Debug.Log(" 2nd stay trigger working");
        }
    }

}
