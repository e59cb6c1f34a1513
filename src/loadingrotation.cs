/*
 * Spins its object one degree about the z axis each frame and offers a handler that loads the
 * levelselection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loadingrotation : MonoBehaviour
{
    void Awake()
    {
      
    }

    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        transform.Rotate(new Vector3(0, 0, 1));
    }

    public void nextscenee()
    {
        SceneManager.LoadScene("levelselection");

    }


}
