using UnityEngine;

public class rotatecam : MonoBehaviour
{
    public Transform car;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        // Orbits whatever carries the "Finish" tag; with none found, car stays null.
        car = GameObject.FindGameObjectWithTag("Finish").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Turns speed degrees per second about the world up axis.
        transform.RotateAround(car.transform.position, Vector3.up, Time.deltaTime * speed);
    }
}
