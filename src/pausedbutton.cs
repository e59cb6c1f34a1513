using UnityEngine;

public class pausedbutton : MonoBehaviour
{
    public bool pause;
    // Start is called before the first frame update
    void Start()
    {
        pause = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPause()
    {
        // timeScale is global, so pausing also freezes the level timers and coroutine waits.
        pause = !pause;
        if (pause == false)
        {
            Time.timeScale = 1;
        }
        else if (pause == true)
        {
            Time.timeScale = 0;
        }
    }
}
