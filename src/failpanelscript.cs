using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class failpanelscript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void changescenee()
    {
        SceneManager.LoadScene("levelselection");
    }
    public void mainmenuscene()
    {
        SceneManager.LoadScene("mainmenu");
    }
    /// <summary>
    /// Reloads the current scene by name, so the same button works from any level.
    /// </summary>
    public void restartscene() => SceneManager.LoadScene(SceneManager.GetActiveScene().name);
}
