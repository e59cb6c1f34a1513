using UnityEngine;
using UnityEngine.UI;

public class volumescrip : MonoBehaviour
{
    public Slider Volume;
    public AudioSource myaudio;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // AudioSource.volume uses 0 to 1, so the slider should span that range.
        myaudio.volume = Volume.value;
    }
}
