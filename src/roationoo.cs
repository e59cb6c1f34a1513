using UnityEngine;

public class roationoo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spin depends on frame rate: 30 fps turns 30 degrees a second.
        transform.Rotate(new Vector3(0, 0, 1));
    }
}
