using UnityEngine;
using UnityEngine.UI;

public class audio : MonoBehaviour
{
    public AudioSource music;
    public Slider hello;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame. AudioSource.volume takes values from 0 to 1.
        music.volume = hello.value;
    }
}
